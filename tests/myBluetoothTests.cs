/*
 * Checks the list view sorters: a column number picks the subitem that is compared, choosing the
 * same column again flips the direction, and a new column starts ascending.
 */
using System.Linq;
using System.Windows.Forms;
using myBluetooth;
using Xunit;

namespace Tests
{
    public class myBluetoothTests
    {
        [Fact]
        public void SorterOrdersByColumnAndFlipsOnSameColumn()
        {
            ListView list = new ListView();
            // A list view sorts once its window exists.
            list.CreateControl();
            list.Items.Add(new ListViewItem(new[] { "a", "2", "", "" }));
            list.Items.Add(new ListViewItem(new[] { "b", "3", "", "" }));
            list.Items.Add(new ListViewItem(new[] { "c", "1", "", "" }));
            FourColumnListviewSorter sorter = new FourColumnListviewSorter();
            // The cab result, ascending by the numbers 1, 2, 3 in the second subitem, shows that
            // column 1 still decides after the call with 4.
            sorter.SortColumn(1);
            sorter.SortColumn(4);
            list.ListViewItemSorter = sorter;
            list.Sort();
            Assert.Equal("cab", string.Concat(list.Items.Cast<ListViewItem>().Select(i => i.Text)));

            // Choosing column 1 again flips to descending, and 3, 2, 1 gives bac.
            sorter.SortColumn(1);
            list.Sort();
            Assert.False(sorter.isAsc);
            Assert.Equal("bac", string.Concat(list.Items.Cast<ListViewItem>().Select(i => i.Text)));

            SevenColumnListviewSorter seven = new SevenColumnListviewSorter(1, false);
            // A new column resets the order to ascending, even though this sorter was built
            // descending.
            seven.SortColumn(6);
            Assert.True(seven.isAsc);
            Assert.Equal(6, seven.ColNo);
        }
    }
}
