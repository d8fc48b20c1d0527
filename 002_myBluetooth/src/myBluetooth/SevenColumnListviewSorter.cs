using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace myBluetooth;

internal class SevenColumnListviewSorter : AListviewSorter, IComparer
{
	public SevenColumnListviewSorter(
		int t,
		[MarshalAs(   UnmanagedType.U1)]  bool   @as)
		: base(t, @as)
	{
	}

	public SevenColumnListviewSorter()
	{
	}

	/// <summary>
	/// Reports seven columns, matching the seven-column list view this sorter serves.
	/// </summary>
	protected override int ColCount()
	{
		return 7;
	}
}
