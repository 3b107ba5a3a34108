using System.Windows.Forms;

namespace Belderen.ListViewEx
{
    /// <summary>
    /// A row of a PrintableListView: its cell texts and the index of its image.
    /// </summary>
    public class XPListViewItem : ListViewItem
    {
        public XPListViewItem(string[] items, int imageIndex) : base(items, imageIndex)
        {
        }
    }
}
