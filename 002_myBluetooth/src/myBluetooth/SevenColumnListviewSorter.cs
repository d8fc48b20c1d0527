/*
 * Works like the four-column sorter but reports seven columns to the base sorter; its constructors
 * only forward the column and ascending flag.
 */
using System.Collections;
using System.Windows.Forms;

namespace myBluetooth;

internal class SevenColumnListviewSorter : AListviewSorter, IComparer
{
	public SevenColumnListviewSorter(int Column, bool Ascending)
		: base(Column, Ascending)
	{
	}

	public SevenColumnListviewSorter()
	{
	}

	protected override int ColCount()
	{
		return 7;
	}
}
