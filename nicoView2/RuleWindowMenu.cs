using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace nicoView2
{
    /// <summary>
    /// Items of a form's window (system) menu: each has a command id, a position in the menu and a
    /// handler run when it is chosen, and can carry a check mark. The items are kept and put into
    /// the menu again whenever the form's window is created anew (ShowInTaskbar, for one, recreates
    /// it). The window menu is a Windows feature; on other systems Alt+Space, the window menu's
    /// key, shows the items as a context menu at the form's top left.
    /// </summary>
    public class RuleWindowMenu : NativeWindow, IMessageFilter
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool InsertMenu(IntPtr hMenu, int uPosition, int uFlags, int uIDNewItem, string lpNewItem);

        [DllImport("user32.dll")]
        private static extern int CheckMenuItem(IntPtr hMenu, int uIDCheckItem, int uCheck);

        private const int MF_STRING = 0x0;
        private const int MF_CHECKED = 0x8;
        private const int MF_BYPOSITION = 0x400;
        private const int MF_SEPARATOR = 0x800;
        private const int WM_SYSCOMMAND = 0x112;
        private const int WM_SYSKEYDOWN = 0x104;

        private class MenuEntry
        {
            public string text;
            /// <summary>The command id; -1 for a separator.</summary>
            public int id;
            public int pos;
            public EventHandler handler;
            public bool check;
        }

        private readonly Form _form;
        private readonly List<MenuEntry> _entries = new List<MenuEntry>();
        /// <summary>The items as a context menu, where there is no window menu.</summary>
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();

        public RuleWindowMenu(Form form)
        {
            _form = form;
            form.HandleCreated += (s, e) => Attach();
            form.HandleDestroyed += (s, e) => ReleaseHandle();
            if (form.IsHandleCreated)
            {
                Attach();
            }
            if (!IsWindows)
            {
                Application.AddMessageFilter(this);
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_SYSKEYDOWN || (Keys)(int)m.WParam.ToInt64() != Keys.Space)
            {
                return false;
            }
            Control c = Control.FromHandle(m.HWnd);
            if (c == null || (c.TopLevelControl ?? c) != _form)
            {
                return false;
            }
            _menu.Items.Clear();
            foreach (var entry in _entries.OrderBy(x => x.pos))
            {
                var e = entry;
                _menu.Items.Add(e.id < 0 ? (ToolStripItem)new ToolStripSeparator()
                    : new ToolStripMenuItem(e.text, null, (s, ev) => e.handler(_form, EventArgs.Empty)) { Checked = e.check });
            }
            _menu.Show(_form, System.Drawing.Point.Empty);
            return true;
        }

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private IntPtr SystemMenu
        {
            get { return !IsWindows || Handle == IntPtr.Zero ? IntPtr.Zero : GetSystemMenu(Handle, false); }
        }

        public void Add(string text, int id, int pos, EventHandler handler)
        {
            var entry = new MenuEntry { text = text, id = id, pos = pos, handler = handler };
            _entries.Add(entry);
            Insert(entry);
        }

        public void AddSeparator(int pos)
        {
            var entry = new MenuEntry { id = -1, pos = pos };
            _entries.Add(entry);
            Insert(entry);
        }

        /// <summary>Sets or clears the check mark of the item at that position.</summary>
        public void ModifyCheck(int pos, bool check)
        {
            foreach (var entry in _entries)
            {
                if (entry.pos == pos && entry.id >= 0)
                {
                    entry.check = check;
                }
            }
            IntPtr menu = SystemMenu;
            if (menu != IntPtr.Zero)
            {
                CheckMenuItem(menu, pos, MF_BYPOSITION | (check ? MF_CHECKED : 0));
            }
        }

        private void Attach()
        {
            if (!IsWindows)
            {
                return;
            }
            AssignHandle(_form.Handle);
            foreach (var entry in _entries)
            {
                Insert(entry);
            }
        }

        private void Insert(MenuEntry entry)
        {
            IntPtr menu = SystemMenu;
            if (menu == IntPtr.Zero)
            {
                return;
            }
            if (entry.id < 0)
            {
                InsertMenu(menu, entry.pos, MF_BYPOSITION | MF_SEPARATOR, 0, null);
            }
            else
            {
                InsertMenu(menu, entry.pos, MF_BYPOSITION | MF_STRING | (entry.check ? MF_CHECKED : 0), entry.id, entry.text);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SYSCOMMAND)
            {
                int id = (int)m.WParam.ToInt64();
                foreach (var entry in _entries)
                {
                    if (entry.id >= 0 && entry.id == id)
                    {
                        entry.handler(_form, EventArgs.Empty);
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }
    }
}
