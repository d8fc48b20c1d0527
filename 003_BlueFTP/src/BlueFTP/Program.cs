/*
 * Defines status codes and a delegate pair for jobs: one runs given a parameter, and one reports
 * whether it succeeded.
 */
using std;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;

namespace BlueFTP
{
	public enum EStatus
	{
		FOLDER = 4,
		DISCONNECT = 3,
		CONNECT = 2,
		NOT_BUSY = 1,
		BUSY = 0
	}

	/// <summary>
	/// The bool result is marshalled as a single unsigned byte, not as a four-byte value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool JobRun(object Parameter);

	public delegate void JobEnd([MarshalAs(UnmanagedType.U1)] bool Success);
}
