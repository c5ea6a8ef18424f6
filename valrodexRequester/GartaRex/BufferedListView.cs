/*
 * ListView that always reports double buffering on, which reduces redraw flicker.
 */
using System.Windows.Forms;

namespace GartaRex
{
    public class BufferedListView : ListView
    {
        /// <summary>
        /// The setter is empty, so turning double buffering off has no effect.
        /// </summary>
        protected override bool DoubleBuffered { get { return true; } set { } }
    }
}
