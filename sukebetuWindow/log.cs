/*
 * Shows chat messages in a form that the user can drag around, newest first, with each row drawn
 * by the code itself: an optional thumbnail, an outlined text mode and a two-line layout. Add can
 * be called from any thread. It inserts each row at the top and trims the oldest row so the list
 * stays about one screen long. When DrawItem finds a row with no icon, it pushes the row onto a
 * stack. getImage then empties that stack on a thread-pool thread under a named mutex, fills in
 * each icon and repaints the list. Once a second, Timer2 writes the elapsed broadcast time into
 * the title, but only while a double-click has left the title bar showing.
 */
using valrodexPlugin2;
using GartaRex;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace sukebetuWindow
{
    public partial class log : Form
    {
        /// <summary>
        /// Timer2 is switched on in InitializeComponent, and its handler reads CurrentCast from
        /// this host, so the host needs a value before the first one-second tick. getImage also
        /// reads IconFolder from it.
        /// </summary>
        internal IPluginHost _host;
        /// <summary>
        /// Rows waiting for an icon. AppendImageQue pushes rows on the UI thread and getImage pops
        /// them on a worker thread. Because this is a stack, the most recently queued row is loaded
        /// first.
        /// </summary>
        private Stack<msglistcnf> _iconQueue = new Stack<msglistcnf>();

        /// <summary>
        /// Timer2_Tick puts cast_title and cast_start after the elapsed time in the form title.
        /// </summary>
        internal string cast_title;
        internal DateTime cast_start;
        internal bool cast_pasttime=false;

        /// <summary>
        /// ListForeColor1 fills the text. ListForeColor2 is only used for the outline copies drawn
        /// when 縁取り is checked.
        /// </summary>
        public System.Drawing.Color ListForeColor1;
        public System.Drawing.Color ListForeColor2;

        /// <summary>
        /// Cursor position inside the list, taken when the left button goes down. MouseMove moves
        /// the form by the distance from this point.
        /// </summary>
        private System.Drawing.Point _grabPoint;

        public log()
        {
            InitializeComponent();
        }

        private delegate void AddDelegate(msglistcnf msg);
        /// <summary>
        /// Invoke blocks until the UI thread has run Add. The list is therefore changed only on the
        /// UI thread, and the item is present when the call returns.
        /// </summary>
        public void Add(msglistcnf msg)
        {
            if (InvokeRequired)
            {
                Invoke(new AddDelegate(Add), msg);
                return;
            }
            ListBox1.SuspendLayout();
            // Inserting at index 0 keeps the newest message at the top.
            ListBox1.Items.Insert(0,msg);

            //古いアイテムを削除
            int showitemcount = this.Height / ListBox1.ItemHeight + 5;
            // At most one row is removed per call. With the designer's 263-pixel height and
            // ItemHeight 19, the limit is 263/19 + 5 = 18 rows. The extra five allow for rows
            // taller than ItemHeight.
            if (ListBox1.Items.Count > showitemcount)
            {
                // The removed row's icon is disposed here because nothing draws that row again.
                if (((msglistcnf)ListBox1.Items[ListBox1.Items.Count - 1]).icon != null)
                {
                    ((msglistcnf)ListBox1.Items[ListBox1.Items.Count - 1]).icon.Dispose();
                }
                ListBox1.Items.RemoveAt(ListBox1.Items.Count - 1);
            }
            ListBox1.ResumeLayout();
        }

        /// <summary>
        /// The row height is the larger of the thumbnail size and the measured text height. The
        /// text is measured in the width left beside the thumbnail.
        /// </summary>
        private void ListBox1_MeasureItem(object sender, MeasureItemEventArgs e)
        {

            System.Drawing.SizeF mojiwaku;
            //ピクセル単位の数値をでもって、グラフィックス処理する。
            int ThumbSize = 0;
            // Pixels are used so the measured height can be compared with ThumbSize, which is also
            // in pixels.
            e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            msglistcnf row = (msglistcnf)ListBox1.Items[e.Index];
            string itemstr = row.DisplayName;
            if (ツイッター風ToolStripMenuItem.Checked)
            {
                // The extra line stands in for the header drawn in the Twitter-style layout, so
                // the row gets one more line of height.
                itemstr = "日付\n"  + itemstr;
            }
            if (サムネイルToolStripMenuItem.Checked)
            {
                System.Drawing.Graphics graphics = this.CreateGraphics();
                // Converts the font size from points to pixels and doubles it. For example, 24 pt
                // at 96 dpi gives 32 px, so ThumbSize is 64.
                float f = ListBox1.Font.Size / 72 * graphics.DpiX;
                graphics.Dispose();

                ThumbSize = ((int)(f)) * 2;

                if (row.chat.userinfo != null)
                {
                    if (!string.IsNullOrEmpty(row.chat.userinfo.IconUrl))
                    {
                        string urimage = row.chat.userinfo.IconUrl;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(row.chat.IconPath))
                    {
                        string urimage = row.chat.IconPath;
                    }
                }
            }
            mojiwaku = e.Graphics.MeasureString(itemstr, ListBox1.Font, ListBox1.ClientSize.Width- ((サムネイルToolStripMenuItem.Checked ? ThumbSize : 0)));
            //項目の高さ
            e.ItemHeight = ThumbSize > mojiwaku.Height ? ThumbSize : Convert.ToInt32(mojiwaku.Height);
        }

        private void ListBox1_DrawItem(object sender, DrawItemEventArgs e)
        {

            // A negative index can arrive when there is no item to draw, so the method stops here.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();

            msglistcnf item = (msglistcnf)ListBox1.Items[e.Index];

            try
            {
                System.Drawing.Brush br_ListBck = new System.Drawing.SolidBrush(e.BackColor);
                System.Drawing.Brush br_ListStrBck = new System.Drawing.SolidBrush(ListForeColor2);
                System.Drawing.Brush br_ListStr = new System.Drawing.SolidBrush(ListForeColor1);
                string value = item.DisplayName;

                int tsize = 0;
                // tsize is one font height. Text starts tsize*2 pixels from the left, leaving room
                // for the icon.
                if (サムネイルToolStripMenuItem.Checked || ツイッター風ToolStripMenuItem.Checked)
                {
                    tsize = e.Font.Height;


                    try
                    {
                        if (item.icon != null)
                        {
                            e.Graphics.DrawImage(item.icon, e.Bounds.X, e.Bounds.Y);
                        }
                        else
                        {
                            // A row without an icon is queued, and this item is drawn without one
                            // for now. getImage repaints the list once the icon is loaded.
                            AppendImageQue(item);
                        }
                    }
                    catch
                    {
                    }
                }
                //項目の範囲　（Rectangle:四角形）を取得
                e.Graphics.DrawRectangle(System.Drawing.Pens.Pink, e.Bounds);

                // Twitter-style layout: the first line holds the character name or nickname with
                // the number and date, and the message goes one font height lower.
                if (ツイッター風ToolStripMenuItem.Checked)
                {
                    string charaName = "";
                    if (item.chat.userinfo != null)
                    {
                        charaName = item.chat.userinfo.CharaName;
                    }
                    else
                    {
                        charaName = item.chat.NickName;
                    }
                    string name = string.Format("{0} No.{1} {2}", charaName, item.chat.No, item.chat.Date);
                    e.Graphics.DrawString(name, ListBox1.Font, br_ListStr, e.Bounds.Location.X + tsize * 2, e.Bounds.Location.Y);
                    // The message is drawn four times in ListForeColor2, moved one pixel up, down,
                    // left and right. The normal draw then goes on top, which makes an outline.
                    if (縁取りToolStripMenuItem.Checked)
                    {
                        //縁
                        e.Graphics.DrawString(item.chat.Message, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2, e.Bounds.Location.Y - 1 + e.Font.Height, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                        e.Graphics.DrawString(item.chat.Message, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2, e.Bounds.Location.Y + 1 + e.Font.Height, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                        e.Graphics.DrawString(item.chat.Message, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2 - 1, e.Bounds.Location.Y + e.Font.Height, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                        e.Graphics.DrawString(item.chat.Message, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2 + 1, e.Bounds.Location.Y + e.Font.Height, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                    }
                    e.Graphics.DrawString(item.chat.Message, ListBox1.Font, br_ListStr, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2, e.Bounds.Location.Y + e.Font.Height, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                }
                else
                {
                    // Same four-offset outline as above, this time around the single-line
                    // DisplayName.
                    if (縁取りToolStripMenuItem.Checked)
                    {
                        //縁
                        e.Graphics.DrawString(value, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2, e.Bounds.Location.Y - 1, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                        e.Graphics.DrawString(value, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2, e.Bounds.Location.Y + 1, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                        e.Graphics.DrawString(value, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2 - 1, e.Bounds.Location.Y, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                        e.Graphics.DrawString(value, ListBox1.Font, br_ListStrBck, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2 + 1, e.Bounds.Location.Y, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                    }
                    e.Graphics.DrawString(value, ListBox1.Font, br_ListStr, new System.Drawing.Rectangle(e.Bounds.Location.X + tsize * 2, e.Bounds.Location.Y, e.Bounds.Width - tsize * 2, e.Bounds.Height));
                }

                br_ListStrBck.Dispose();
                br_ListBck.Dispose();
                br_ListStr.Dispose();
            }
            catch
            {
            }
            e.DrawFocusRectangle();
        }


        /// <summary>
        /// Only non-anonymous rows with userinfo are queued, and a row already on the stack is not
        /// pushed again. Every push starts a worker, but getImage lets just one run.
        /// </summary>
        private void AppendImageQue(msglistcnf row)
        {
            if (row.chat.userinfo != null && !row.chat.Anonymity && !_iconQueue.Contains(row))
            {
                _iconQueue.Push(row);
                //スレッドプールを使用する
                System.Threading.ThreadPool.QueueUserWorkItem(getImage);
            }
        }

        private void getImage(object state)
        {
            // A worker that cannot take the mutex at once returns. The worker already holding it
            // keeps popping until the stack is empty, so it picks up the new row too.
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "skebeImage");
            if (!mutex.WaitOne(0, false))
            {
                return;
            }
            // Computed the same way as in MeasureItem, so the icon size matches the row height
            // reserved for it.
            int ThumbSize;
            {
                System.Drawing.Graphics graphics = this.CreateGraphics();
                float f = ListBox1.Font.Size / 72 * graphics.DpiX;
                graphics.Dispose();

                ThumbSize = ((int)(f)) * 2;
            }

            try
            {
                while (_iconQueue.Count > 0)
                {
                    msglistcnf row;
                    row = _iconQueue.Pop();

                    if (row.icon == null)
                    {
                        row.icon = Utility.createThumbnailSmooth(Utility.checkCache(row.chat.UserId, row.chat.userinfo.IconUrl, _host.IconFolder, false), ThumbSize, ThumbSize, this.ListBox1.BackColor);

                        // Waits one second after each icon it builds, so icons are fetched one at
                        // a time at a steady rate.
                        System.Threading.Thread.Sleep(1000);
                    }
                    if (row.icon != null)
                    {
                        Utility.DoInvoke(new MethodInvoker(delegate
                        {
                            this.ListBox1.Refresh();
                        }), this);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Released in finally so a failed icon load does not stop later workers from
                // getting the mutex.
                mutex.ReleaseMutex();
            }
        }


        private void Timer2_Tick(object sender, EventArgs e)
        {
            if (_host.CurrentCast == null)
            {
                return;
            }
            // An empty title means the title bar is hidden, so the update is skipped until a
            // double-click shows it again.
            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }
            // Whole seconds since the cast started, plus timefix, times 100. For example, 90
            // seconds becomes 9000 before it is formatted.
            int lastvpos = (GartaRex.Utility.DateTimeToUnixTime(System.DateTime.Now) - _host.CurrentCast.start_time + _host.CurrentCast.timefix) * 100;
            string timeStr = GartaRex.Utility.VposToTimeString(lastvpos);

            this.Text = timeStr + " " + cast_title + " 開始時間:" + cast_start.ToString();

        }

        private void ListBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) > 0)
            {
                _grabPoint = new System.Drawing.Point(e.X, e.Y);
            }
        }


        private void ListBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) > 0)
            {
                // e.X is measured relative to the list, which moves with the form. So each move
                // adds only the new offset, and the grab point stays under the cursor.
                this.Left += (e.X - _grabPoint.X);
                this.Top += (e.Y - _grabPoint.Y);

            }
        }

        private void ListBox1_MouseUp(object sender, MouseEventArgs e)
        {
            ListBox1.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Double-click toggles the title bar. ":" gives the title a non-empty value so Timer2
        /// starts rewriting it again.
        /// </summary>
        private void ListBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //タイトルバー表示
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = ":";
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                return;
            }

            this.Text = "";
            this.FormBorderStyle = FormBorderStyle.None;
        }

    }
}
