/*
 * Declares a binding to the user32 SendMessageW function that takes the window handle as a raw
 * pointer, with last-error capture.
 */
using System.Runtime.InteropServices;
using System.Security;

internal static class Module1
{
	[DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SendMessageW", SetLastError = true), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SendMessageW(void* wHnd, uint Msg, uint wParam, int lParam);
}
