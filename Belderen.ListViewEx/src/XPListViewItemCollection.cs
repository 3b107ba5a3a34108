using System.Collections;
using System.Windows.Forms;

namespace Belderen.ListViewEx
{
    /// <summary>
    /// The rows of a list view as handed to the exports.
    /// </summary>
    public class XPListViewItemCollection : IEnumerable
    {
        private readonly ListView.ListViewItemCollection _items;

        public XPListViewItemCollection(ListView.ListViewItemCollection items)
        {
            _items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
