using System.Windows.Forms;

namespace nicoView2.cls
{
    /// <summary>
    /// A ListBox whose items are reordered with the mouse: press the left button on an item and
    /// release it over another place to move the item there.
    /// </summary>
    public class dragListBox : ListBox
    {
        private int _dragIndex = -1;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _dragIndex = e.Button == MouseButtons.Left ? IndexFromPoint(e.Location) : -1;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || _dragIndex < 0) return;
            int from = _dragIndex;
            _dragIndex = -1;
            int to = IndexFromPoint(e.Location);
            // Released below the last item: the item goes to the end.
            if (to == ListBox.NoMatches) to = Items.Count - 1;
            if (to == from || to < 0) return;
            object item = Items[from];
            Items.RemoveAt(from);
            Items.Insert(to, item);
            SelectedIndex = to;
        }
    }
}
