/*
 * Shows a movable clock window: with no current broadcast it shows the wall-clock time, and
 * otherwise it shows the elapsed or remaining time, switching to a warning colour in the last five
 * minutes. A 500 ms timer reads the host's current broadcast on each tick. Host chat and
 * content-status events, subscribed in Load, drive a poll panel under the time and the window
 * title. Chat work runs on the thread pool and hands UI changes back through Utility.DoInvoke.
 * Layout changes end in fitLocSize, which sizes the time label to the height the poll leaves free
 * and writes the form's size and place into the shared AppSetting, which the menu handlers also
 * update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using valrodexPlugin2;
using GartaRex;

namespace nicoView2.sub
{
    /// <summary>
    /// 時計表示フォーム
    /// </summary>
    public partial class FormClock : Form
    {
        /// <summary>
        /// Supplies the current broadcast and the chat and status events, and is where poll answers
        /// are reported back as chat.
        /// </summary>
        private IPluginHost _host;
        /// <summary>
        /// Holds every persisted appearance and layout value; handlers write to it as soon as the
        /// user changes something.
        /// </summary>
        private AppSetting _setting;

        public FormClock(IPluginHost host, AppSetting setting)
        {
            this._host = host;
            this._setting = setting;
            // Mono scales the new form to its font, which refits it and saves a place it never had.
            Point loc = setting.timeLoc;
            Size size = setting.timeSize;
            InitializeComponent();
            setting.timeLoc = loc;
            setting.timeSize = size;
            // The poll's rows follow its font, which the poll sets (Mono keeps the designer's height).
            this.enqlist.FontChanged += (s, e) => this.enqlist.ItemHeight = this.enqlist.Font.Height;
            // The check mark is the inverse of NoUseEnqViewer, and the click handler keeps the two
            // in step.
            this.アンケートビュアーToolStripMenuItem.Checked = !this._setting.NoUseEnqViewer;
        }

        /// <summary>
        /// アンケート初期化とかをせにゃあかん
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _host_ReceiveChat(object sender, ReceiveChatEventArgs e)
        {
            // The flag is read when each chat arrives, so toggling the viewer only affects later
            // chats; the event args travel to the work item as its state.
            if (!this._setting.NoUseEnqViewer) ThreadPool.QueueUserWorkItem((state) =>
            {
                ReceiveChatEventArgs args = (ReceiveChatEventArgs)state;
                //アンケート開始
                if (args.Chat.Message.StartsWith("/vote start"))
                {
                    Utility.DoInvoke(new MethodInvoker(() =>
                    {
                        // Half the client height is split between the title and each choice; for
                        // example, a height of 179 with 3 choices gives 89 / 4 = 22 px, and
                        // Math.Max keeps the size at least 1.
                        int size = Math.Max(1, (ClientSize.Height / 2) / (args.Chat.cast.enqStr.Length + 1));
                        this.enqTitle.Font = new Font(this.Font.FontFamily, size, GraphicsUnit.Pixel);
                        this.enqlist.Font = this.enqTitle.Font;
                        this.enqlist.BackColor = this.BackColor;
                        this.enqlist.ForeColor = this.ForeColor;
                        this.enqpanel.Visible = true;

                        this.enqTitle.Text = args.Chat.cast.enqTitle;

                        this.enqlist.Items.Clear();
                        for (int i = 0; i < args.Chat.cast.enqStr.Length; i++)
                        {
                            this.enqlist.Items.Add(string.Format("{0} {1}"
                                , i + 1
                                , args.Chat.cast.enqStr[i]
                                ));
                        }
                        // The title is AutoSize, so its height already follows the new font, and
                        // each row adds ItemHeight, which the constructor's FontChanged handler
                        // has updated.
                        this.enqpanel.Height = this.enqTitle.Height + this.enqlist.Items.Count * this.enqlist.ItemHeight;
                        this.enqpanel.Visible = true;
                        // Refits the time label into the height the panel leaves above it.
                        this.fitLocSize();
                    }), this);
                }
                //集計してみるか？
                else if (args.Chat.Message.StartsWith("/vote show") && args.Chat.cast.enqStr != null)
                {
                    // Reached only when enqStr is set; the panel is rebuilt from scratch, exactly
                    // as at vote start, but each line also carries enqResult at the same index as
                    // its choice.
                    Utility.DoInvoke(new MethodInvoker(() =>
                    {
                        int size = Math.Max(1, (ClientSize.Height / 2) / (args.Chat.cast.enqStr.Length + 1));
                        this.enqTitle.Font = new Font(this.Font.FontFamily, size, GraphicsUnit.Pixel);
                        this.enqlist.Font = this.enqTitle.Font;
                        this.enqlist.BackColor = this.BackColor;
                        this.enqlist.ForeColor = this.ForeColor;
                        this.enqpanel.Visible = true;

                        this.enqTitle.Text = args.Chat.cast.enqTitle;

                        this.enqlist.Items.Clear();
                        for (int i = 0; i < args.Chat.cast.enqStr.Length; i++)
                        {
                            this.enqlist.Items.Add(string.Format("{0} {1} {2}"
                                , i + 1
                                , args.Chat.cast.enqStr[i]
                                , args.Chat.cast.enqResult[i]
                                ));
                        }
                        this.enqpanel.Height = this.enqTitle.Height + this.enqlist.Items.Count * this.enqlist.ItemHeight;
                        this.enqpanel.Visible = true;
                        this.fitLocSize();
                    }), this);
                }
                //アンケ終了
                else if (args.Chat.Message.StartsWith("/vote stop"))
                {
                    Utility.DoInvoke(new MethodInvoker(() =>
                    {
                        // Hiding the panel before fitting gives the whole client height back to
                        // the time label.
                        this.enqpanel.Visible = false;
                        this.fitLocSize();
                    }), this);
                }
            }, e);
        }

        /// <summary>
        /// フォーム移動用
        /// </summary>
        private Point _grabPoint;
        /// <summary>
        /// Stores where, inside the control that got the press, the left button went down; the form
        /// and label1 share these two handlers.
        /// </summary>
        private void FormClock_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) > 0)
            {
                this._grabPoint = new Point(e.X, e.Y);
            }
        }
        private void FormClock_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) > 0)
            {
                // Moving the form by the pointer's offset from the grab point keeps the grabbed
                // spot under the cursor while dragging.
                this.Left += e.X - this._grabPoint.X;
                this.Top += e.Y - this._grabPoint.Y;
            }
        }

        /// <summary>
        /// 時間表示を更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            broadcast cast = this._host.CurrentCast;
            if (cast == null)
            {
                // Without a broadcast, only the text changes; the colour stays whatever it last
                // was.
                this.label1.Text = DateTime.Now.ToShortTimeString();
                return;
            }
            // Both values are Unix seconds, shifted by cast.timefix and scaled by 100; for
            // example, 90 s after start_time with timefix 0 gives elapsed = 9000.
            int elapsed = (Utility.DateTimeToUnixTime(DateTime.Now) - cast.start_time + cast.timefix) * 100;
            int remaining = (cast.end_time - Utility.DateTimeToUnixTime(DateTime.Now) + cast.timefix) * 100;
            // 30000 is 300 s × 100, i.e. five minutes left. For example, 299 s remaining gives remaining
            // = 29900, so the warning colour is used.
            if (remaining <= 30000)
            {
                this.label1.ForeColor = this.分前文字色5ToolStripMenuItem.ForeColor;
            }
            else
            {
                // The normal text colour is the form's own (the menu item that sets it has none
                // of its own until its menu has been shown once under Mono).
                this.label1.ForeColor = this.ForeColor;
            }
            // timeType is the menu combo box index: 0 shows elapsed time and 1 shows remaining
            // time; any other value leaves the text as it is.
            switch (this._setting.timeType)
            {
                case 0:
                    // Before the start time, elapsed is not positive, so in both modes the label
                    // keeps its previous text.
                    if (elapsed > 0) this.label1.Text = Utility.VposToTimeString(elapsed);
                    break;
                case 1:
                    if (elapsed > 0) this.label1.Text = Utility.VposToTimeString(remaining);
                    break;
            }
        }

        /// <summary>
        /// フォームの初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormClock_Load(object sender, EventArgs e)
        {
            // The context menu takes the same colours as the form, so the menu matches the clock.
            this.BackColor = this._setting.timeBackColor;
            this.contextMenuStrip1.BackColor = this._setting.timeBackColor;
            this.ForeColor = this._setting.timeForeColor;
            this.contextMenuStrip1.ForeColor = this._setting.timeForeColor;
            this.Font = this._setting.timeFont;
            // The warning colour is kept on the menu item itself, and timer1_Tick reads it back
            // from there.
            this.分前文字色5ToolStripMenuItem.ForeColor = this._setting.time5MinColor;
            // Size.Empty and Point.Empty mean nothing was saved, so a saved location of exactly
            // (0,0) is not restored. The place comes first: a new size refits and saves the place.
            if (this._setting.timeLoc != Point.Empty)
            {
                this.Location = this._setting.timeLoc;
            }
            if (this._setting.timeSize != Size.Empty)
            {
                this.Size = this._setting.timeSize;
            }
            // Changing SelectedIndex raises SelectedIndexChanged, which writes the value back to
            // timeType and refreshes the title if a broadcast is current.
            this.toolStripComboBox1.SelectedIndex = this._setting.timeType;
            this.fitLocSize();


            // These subscriptions are removed again in FormClosing. The status handler is also
            // called once directly, so the title is right without waiting for the next status
            // event.
            this._host.ReceiveContentStatus += new EventHandler<ReceiveContentStatusEventArgs>(_host_ReceiveContentStatus);
            this._host.ReceiveChat += new EventHandler<ReceiveChatEventArgs>(_host_ReceiveChat);

            broadcast cast = this._host.CurrentCast;
            if (cast == null)
            {
                return;
            }
            this._host_ReceiveContentStatus(this, new ReceiveContentStatusEventArgs(cast));
        }

        /// <summary>
        /// ラベルが隠れないようにサイズと位置を調整
        /// </summary>
        private void fitLocSize()
        {
            // Font throws for a size that is not positive, for example when the poll panel is
            // taller than the client area; the label then keeps its previous font.
            try
            {
                this.label1.Font = new Font(this.Font.FontFamily
                        , ClientSize.Height - (this.enqpanel.Visible ? this.enqpanel.Height : 0)
                        , GraphicsUnit.Pixel);
            }
            catch
            {

            }
            // AutoSize has already resized the label to its new font, so this centres it
            // horizontally.
            this.label1.Left = (ClientSize.Width - this.label1.Width) / 2;
            // Saving here means every resize, font change and poll change also updates the stored
            // size and place.
            this._setting.timeSize = Size;
            this._setting.timeLoc = Location;
        }

        /// <summary>
        /// ウィンドウタイトルをステータスに合わせて更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _host_ReceiveContentStatus(object sender, ReceiveContentStatusEventArgs e)
        {
            string text = "";
            // The title prefix depends on timeType, so the combo box handler calls this method
            // again after a mode change.
            switch (this._setting.timeType)
            {
                case 0:
                    text = "経過時間：";
                    break;
                case 1:
                    text = "残り時間";
                    break;
            }
            text += e.Status.ToString();
            // Status may arrive off the UI thread, so the title is then set through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.Text = text; }));
                return;
            }
            this.Text = text;
        }

        private void FormClock_Resize(object sender, EventArgs e)
        {
            // Minimized and maximized windows are neither fitted nor saved, so the stored size
            // stays the one from the normal window.
            if (this.WindowState == FormWindowState.Normal)
            {
                this.fitLocSize();
            }
        }

        /// <summary>
        /// Returns def on Cancel, so callers can assign the result and save it without checking.
        /// </summary>
        private Color SelectColor(Color def, string title)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.FullOpen = true;
            if (dialog.ShowDialog(this) == DialogResult.Cancel)
            {
                return def;
            }
            return dialog.Color;
        }

        #region --- コンテキストメニュー関係 ---

        private void フォントFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog fontd = new FontDialog();
            fontd.Font = this.Font;
            fontd.ShowColor = false;
            fontd.AllowVerticalFonts = false;
            fontd.ShowEffects = false;
            if (fontd.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            // fitLocSize rebuilds the label font from this font's family at a fitted pixel height,
            // so for the time itself only the family of the chosen font matters.
            this.Font = fontd.Font;
            this._setting.timeFont = fontd.Font;
            this.fitLocSize();
        }

        private void 通常文字色NToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On Cancel the current colour comes back, so the setting is rewritten with an
            // unchanged value.
            this.ForeColor = this.SelectColor(this.ForeColor, ((ToolStripItem)sender).Text);
            this._setting.timeForeColor = this.ForeColor;
            this.contextMenuStrip1.ForeColor = this.ForeColor;
        }
        private void 分前文字色5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the setting and the menu item change here; the label picks up the new colour on
            // the next tick that falls inside the last five minutes.
            this.分前文字色5ToolStripMenuItem.ForeColor = this.SelectColor(this.分前文字色5ToolStripMenuItem.ForeColor, ((ToolStripItem)sender).Text);
            this._setting.time5MinColor = this.分前文字色5ToolStripMenuItem.ForeColor;
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the mode and rebuilds the title; the label's text switches on the next timer
            // tick.
            this._setting.timeType = this.toolStripComboBox1.SelectedIndex;
            broadcast cast = this._host.CurrentCast;
            if (cast == null) return;
            this._host_ReceiveContentStatus(this, new ReceiveContentStatusEventArgs(cast));
        }

        /// <summary>
        /// 背景色選択してれ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            //有効な背景色
            Color[] colors = new Color[] {
                    Color.DeepPink,
                    Color.HotPink,
                    Color.Pink,
                    Color.LightPink,
                    Color.Magenta,
                    Color.Violet,
                    Color.Orchid
                };


            // The submenu is rebuilt on every opening, and clearing it first stops the seven
            // colours from piling up.
            this.背景色BToolStripMenuItem.DropDownItems.Clear();
            foreach (Color c in colors)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = c.Name;
                item.Click += new EventHandler((object obj, EventArgs ev) =>
                {
                    // item.BackColor is read at click time; it is set to c just after the handler
                    // is attached.
                    this.BackColor = item.BackColor;
                    this._setting.timeBackColor = this.BackColor;
                    this.contextMenuStrip1.BackColor = this.BackColor;
                });
                item.BackColor = c;
                this.背景色BToolStripMenuItem.DropDownItems.Add(item);
            }
        }
        #endregion


        private void アンケートビュアーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check is toggled by hand here; the stored flag is its negation, so a checked
            // item means the viewer is used.
            this.アンケートビュアーToolStripMenuItem.Checked = !this.アンケートビュアーToolStripMenuItem.Checked;
            this._setting.NoUseEnqViewer = !this.アンケートビュアーToolStripMenuItem.Checked;
        }

        private void enqlist_DoubleClick(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected.
            if (this.enqlist.SelectedIndex < 0)
            {
                return;
            }
            int i = this.enqlist.SelectedIndex;
            broadcast bc = this._host.CurrentCast;
            if (bc == null) return;
            // The row position i is sent as the answer and also picks the choice text from
            // bc.enqStr, which relies on the rows still being in enqStr order as built when the
            // poll was shown.
            Utility.answerVote(bc.liveid, i);
            this._host.AddChat(new chat(ChatType.Personal, string.Format("アンケートの{0}番目の「{1}」を回答しました", i + 1, bc.enqStr[i]), bc));
        }

        private void FormClock_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closed clock must not go on receiving the host's events.
            this._host.ReceiveContentStatus -= new EventHandler<ReceiveContentStatusEventArgs>(_host_ReceiveContentStatus);
            this._host.ReceiveChat -= new EventHandler<ReceiveChatEventArgs>(_host_ReceiveChat);
            // Size and place are saved only from a normal window, which matches the Resize
            // handler.
            if (this.WindowState == FormWindowState.Normal)
            {
                this._setting.timeLoc = this.Location;
                this._setting.timeSize = this.Size;
            }
        }
    }


}
