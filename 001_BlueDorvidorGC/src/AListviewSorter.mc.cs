using System;
using System.Windows.Forms;

/// <summary>
/// Tracks which column a list view is sorted on and its direction; subclasses supply the column
/// count.
/// </summary>
public abstract class AListviewSorter
{
	private int sort_column = 0;
	private bool sort_Ascending = true;

	protected abstract int ColCount();

	public AListviewSorter(int Column, bool Ascending)
	{
		sort_column = Column;
		sort_Ascending = Ascending;
	}

	public AListviewSorter()
	{
		sort_column = 0;
		sort_Ascending = true;
	}

	public void SortColumn(int Index)
	{
		if (Index >= 0) {
			if (Index < ColCount()) {
				// Choosing a new column always restarts ascending; clicking the same column flips
				// direction. Negative or out-of-range indexes are ignored.
				if (Index != sort_column) {
					sort_column = Index;
					sort_Ascending = true;
				}
				else {
					sort_Ascending = !sort_Ascending;
				}
			}
		}
	}

	public int ColNo {
		get {
			return sort_column;
		}
	}

	public bool isAsc {
		get {
			return sort_Ascending;
		}
	}

	/// <summary>
	/// Compares two list-view items by the text of their sub-item in the sorted column; a
	/// descending sort reverses the result.
	/// </summary>
	public int Compare(object x, object y)
	{
		int result = String.Compare(((ListViewItem)x).SubItems[sort_column].Text, ((ListViewItem)y).SubItems[sort_column].Text);
		return sort_Ascending ? result : -result;
	}
}
