/*
 * Helpers that send user32 messages to a list view's window handle, plus conversion of a
 * null-terminated char pointer to a managed string.
 */
using System;
using System.Windows.Forms;

public sealed class @base
{
	public static unsafe string toStr(char* s)
	{
		return new String(s);
	}

	public static unsafe void Listview_DoubleBuffer(ListView AListView)
	{
		// Read-modify-write: the value the first message returns gets bit 65536 set and is sent
		// back, so other bits are kept.
		int iStyle = Module1.SendMessageW(AListView.Handle.ToPointer(), 4151, 0, 0) | 65536;
		Module1.SendMessageW(AListView.Handle.ToPointer(), 4150, 0, iStyle);
	}

	public static unsafe void Listview_SetColumnWidth(ListView AListView, int columnIndex, int Width)
	{
		// The cast keeps only the low 16 bits, so a width of -1 is sent as 65535.
		Module1.SendMessageW(AListView.Handle.ToPointer(), 4126, (uint) columnIndex, (ushort) Width);
	}
}
