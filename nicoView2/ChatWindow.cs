/*
 * Builds the input pane in the constructor: a multi-line text box fills a panel, with a bar of
 * option controls docked under it. Send does nothing until host is set. It trims the message,
 * merges the 184 checkbox into the command text and maps the drop-down index to a posting call.
 * setColor is safe to call before styleSetting is assigned, because it returns early until then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GartaRex;
using valrodexPlugin2;

namespace nicoView2
{
    /// <summary>
    /// The comment input pane of the main window (chatwindow1). It sits under the comment grid or in
    /// a window of its own (the in/out button raises OnInOut and the host moves it). Enter or the
    /// send button posts the text through the host: as a normal comment, an owner comment or a BSP
    /// comment, chosen by AutoSelect; "自動" posts as owner when the host allows it. A normal
    /// comment's box is cleared by the host when the server accepts it.
    /// </summary>
    public class ChatWindow : UserControl
    {
        public event EventHandler OnInOut;

        public IPluginHost host { get; set; }
        public StyleSetting styleSetting { get; set; }

        public readonly Panel _chatpanel;
        public readonly TextBox FrmSendMessage;
        public readonly TextBox FrmCommand;
        public readonly CheckBox chatmode;
        public readonly TextBox chatname;
        public readonly ComboBox AutoSelect;
        public readonly Button fontChanger;
        private readonly Button sendButton;
        private readonly Button inOutButton;

        public ChatWindow()
        {
            _chatpanel = new Panel { Dock = DockStyle.Fill };
            FrmSendMessage = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = false, ScrollBars = ScrollBars.Vertical };
            FrmSendMessage.KeyDown += FrmSendMessage_KeyDown;

            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, WrapContents = false };
            chatmode = new CheckBox { Text = "184", AutoSize = true };
            FrmCommand = new TextBox { Width = 90 };
            chatname = new TextBox { Width = 90 };
            AutoSelect = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            AutoSelect.Items.AddRange(new object[] { "自動", "通常", "運営", "BSP" });
            AutoSelect.SelectedIndex = 0;
            fontChanger = new Button { Text = "A", Width = 28 };
            sendButton = new Button { Text = "送信", AutoSize = true };
            sendButton.Click += (s, e) => Send();
            inOutButton = new Button { Text = "↕", Width = 28 };
            inOutButton.Click += (s, e) => OnInOut?.Invoke(this, EventArgs.Empty);
            var tip = new ToolTip();
            tip.SetToolTip(FrmCommand, "コマンド");
            tip.SetToolTip(chatname, "名前(運営コメント/BSP)");
            tip.SetToolTip(AutoSelect, "送信方法");
            tip.SetToolTip(fontChanger, "フォント");
            tip.SetToolTip(inOutButton, "別窓/内蔵の切替");
            bar.Controls.AddRange(new Control[] { chatmode, FrmCommand, chatname, AutoSelect, fontChanger, sendButton, inOutButton });

            _chatpanel.Controls.Add(FrmSendMessage);
            // The text box is added before the bar because docking lays out the last-added control
            // first, so the bar takes the bottom and the box fills what remains.
            _chatpanel.Controls.Add(bar);
            Controls.Add(_chatpanel);
            // The pane starts at its minimum size of 420 by 64 and can only grow from there.
            MinimumSize = new Size(420, 64);
            Size = MinimumSize;
        }

        public int MaxLength
        {
            get { return FrmSendMessage.MaxLength; }
            set { FrmSendMessage.MaxLength = value; }
        }

        public Font comment_font
        {
            get { return FrmSendMessage.Font; }
            // A null font is ignored, so the box keeps its current font.
            set { if (value != null) FrmSendMessage.Font = value; }
        }

        public void setColor()
        {
            if (styleSetting == null) return;
            BackColor = Utility.TryColor(styleSetting.Color_chat_back);
            ForeColor = Utility.TryColor(styleSetting.Color_chat_fore);
            FrmSendMessage.BackColor = Utility.TryColor(styleSetting.Color_chattext_back);
            // The text box has no fore colour setting of its own, so it uses the pane's.
            FrmSendMessage.ForeColor = ForeColor;
        }

        private void FrmSendMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends; Shift+Enter starts a new line.
            if (e.KeyCode == Keys.Return && !e.Shift)
            {
                e.Handled = true;
                // SuppressKeyPress keeps the Return key from reaching the box, so no line break is
                // typed into the message.
                e.SuppressKeyPress = true;
                Send();
            }
        }

        private void Send()
        {
            // Text that is empty or only whitespace is not sent.
            if (host == null || string.IsNullOrWhiteSpace(FrmSendMessage.Text)) return;
            // Only trailing line breaks are cut, and line breaks inside the text stay:
            // "a\r\nb\r\n" becomes "a\r\nb".
            string msg = FrmSendMessage.Text.TrimEnd('\r', '\n');
            string cmd = FrmCommand.Text.Trim();
            if (chatmode.Checked && !cmd.Contains("184"))
            {
                // With the box checked, command "red big" becomes "184 red big", and an empty
                // command becomes "184" once the trailing space is trimmed.
                cmd = ("184 " + cmd).Trim();
            }
            // The drop-down index selects the mode: 0 is automatic, 1 normal, 2 owner and 3 BSP.
            // Any other value falls through to a normal post.
            int mode = AutoSelect.SelectedIndex;
            if (mode == 0)
            {
                mode = host.CanPostOwnerComment ? 2 : 1;
            }
            try
            {
                switch (mode)
                {
                    case 2:
                        if (host.PostOwnerComment(msg, cmd, chatname.Text))
                        {
                            FrmSendMessage.Text = "";
                        }
                        break;
                    case 3:
                        // A BSP post clears the box whatever the call does, while an owner post
                        // clears it only when the host returns true.
                        host.PostBspComment(msg, cmd, chatname.Text);
                        FrmSendMessage.Text = "";
                        break;
                    default:
                        host.PostComment(msg, cmd, FrmSendMessage);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from a post is shown by the host, and the typed text stays in the
                // box.
                host.ShowFaitalMessage(ex.Message);
            }
        }
    }
}
