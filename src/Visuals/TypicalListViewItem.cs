using System.Windows.Forms;

namespace MelviDex.Visuals
{
    /// <summary>
    /// A list row that keeps the object it shows; the first column is the item text, the rest are
    /// sub-items.
    /// </summary>
    internal abstract class TypicalListViewItem<T> : ListViewItem
    {
        public T Item { get; }

        protected TypicalListViewItem(T item)
        {
            Item = item;
            Text = GetCol(0);
            for (int col = 1; col < ColumnCount(); col++)
            {
                SubItems.Add(GetCol(col));
            }
        }

        protected abstract int ColumnCount();
        protected abstract string GetCol(int col);
    }
}
