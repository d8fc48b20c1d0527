/*
 * List view sorter that reports four columns to its base sorter, passing the column and ascending
 * flag through unchanged.
 */
using System.Collections;
using System.Windows.Forms;

namespace myBluetooth;

internal class FourColumnListviewSorter : AListviewSorter, IComparer
{
	public FourColumnListviewSorter(int Column, bool Ascending)
		: base(Column, Ascending)
	{
	}

	public FourColumnListviewSorter()
	{
	}

	protected override int ColCount()
	{
		return 4;
	}
}
