/*
 * Animates the cast information panel of the chat grid open and closed and handles a grid data
 * error and disposal. Each timer2_Tick moves the panel one 5-pixel step according to the shared
 * _state. When the panel reaches its final height, the tick snaps the height and layout to exact
 * values, sets the final state and calls replyUi. The collapsed layout depends on
 * _setting.MinCastInfoLines. castinfo_ActiveUser is moved between castInfoPanel.Panel1 and panel11
 * depending on the layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GartaRex;

using nicoView2.cls;

namespace nicoView2 {
    public partial class ChatGridView : UserControl {

        #region statusMenu

        /// <summary>
        /// Moves castinfo_ActiveUser out of Panel1 into panel11 and hides Label20. It does nothing
        /// if the control is not in Panel1, so calling it again is harmless.
        /// </summary>
        private void moveActiveUser() {
            if (this.castInfoPanel.Panel1.Contains(this.castinfo_ActiveUser)) {
                this.castInfoPanel.Panel1.Controls.Remove(this.castinfo_ActiveUser);
                this.panel11.Controls.Add(this.castinfo_ActiveUser);
                this.castinfo_ActiveUser.Location = new System.Drawing.Point(55, 0);
                Label20.Visible = false;
            }
        }

        /// <summary>
        /// Disables statusPanelTimer, then passes the menu update to Utility.DoInvoke with this
        /// control. The update ticks at most one of the three line-count items, and a
        /// MinCastInfoLines of 0 ticks none of them.
        /// </summary>
        private void replyUi() {
            statusPanelTimer.Enabled = false;
            Utility.DoInvoke(new MethodInvoker(() => {
                if (this.統計情報ToolStripMenuItem != null) {
                    this.統計情報ToolStripMenuItem.Checked = this._setting.window_info;
                }
                this.toolStripMenuItem2.Checked = (_setting.MinCastInfoLines == 1);
                this.toolStripMenuItem3.Checked = (_setting.MinCastInfoLines == 2);
                this.toolStripMenuItem4.Checked = (_setting.MinCastInfoLines == 3);
            }), this);
            GotoNewMessage();
        }

        /// <summary>
        /// The height is compared before each 5-pixel step, so the last step can overshoot. For
        /// example, a panel 3 pixels short of iconsize + 57 grows to 2 pixels past it, and the next
        /// tick snaps it back.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e) {
            switch (_state) {
                case ChatGridView.PanelState.Showing:
                    if (this.castInfoPanel.Height >= ChatGridView.iconsize + 57) {
                        _state = ChatGridView.PanelState.Show;
                        this.castInfoPanel.Height = ChatGridView.iconsize + 57;
                        this.castinfo_icon.Size = new Size(70, 70);
                        chikuran.Location = new Point(5, 56);
                        moveActiveUser();
                        this.statusPanelIcon.ImageIndex = 1;
                        // If an attach was requested while the panel was opening, the request is
                        // cleared and Attach runs once the panel is fully shown.
                        if (this.showAfterAttch) {
                            this.showAfterAttch = false;
                            this.Attach();
                        }
                        replyUi();
                    } else {
                        castInfoPanel.Height += 5;
                    }
                    break;
                case ChatGridView.PanelState.Hiding:
                    // Each line count has its own collapsed height. While the panel is taller than
                    // that height, the case jumps to default and shrinks it by 5.
                    switch (_setting.MinCastInfoLines) {
                        case 0:
                        case 1:
                            if (ChatGridView.iconsize >= castInfoPanel.Height) {
                                this.statusPanelIcon.ImageIndex = 0;
                                // moveActiveUser first puts the label into panel11, and the lines
                                // below move it back into Panel1 beside the small icon.
                                moveActiveUser();
                                Label20.Location = new System.Drawing.Point(20, 1);
                                Label20.Visible = true;

                                panel11.Controls.Remove(this.castinfo_ActiveUser);
                                this.castInfoPanel.Panel1.Controls.Add(this.castinfo_ActiveUser);
                                this.castinfo_ActiveUser.Location = new System.Drawing.Point(ChatGridView.iconsize + 12, 1);

                                castInfoPanel.Height = ChatGridView.iconsize;
                                castinfo_icon.Size = new Size(ChatGridView.iconsize + 2, ChatGridView.iconsize + 2);
                                _state = ChatGridView.PanelState.Hide;
                                replyUi();
                            } else {
                                goto default;
                            }
                            break;
                        case 2:
                            // The threshold iconsize + 16 = 34 equals the height snapped to below,
                            // so the two-line layout ends at 34 pixels.
                            if (ChatGridView.iconsize + 16 >= castInfoPanel.Height) {
                                this.statusPanelIcon.ImageIndex = 0;
                                moveActiveUser();
                                Label20.Location = new System.Drawing.Point(ChatGridView.iconsize + 12, 1);
                                Label20.Visible = true;

                                panel11.Controls.Remove(this.castinfo_ActiveUser);
                                this.castInfoPanel.Panel1.Controls.Add(this.castinfo_ActiveUser);
                                this.castinfo_ActiveUser.Location = new System.Drawing.Point(ChatGridView.iconsize + 12, 10);

                                castInfoPanel.Height = 34;
                                castinfo_icon.Size = new Size(26 + 2, 26 + 2);
                                _state = ChatGridView.PanelState.Hide;
                                replyUi();
                            } else {
                                goto default;
                            }
                            break;
                        // In the three-line layout, castinfo_ActiveUser stays in panel11 and is
                        // not moved back into Panel1.
                        case 3:
                            if (ChatGridView.iconsize + 36 >= castInfoPanel.Height) {
                                this.statusPanelIcon.ImageIndex = 0;
                                moveActiveUser();
                                chikuran.Location = new Point(5, 40);

                                castInfoPanel.Height = 54;
                                castinfo_icon.Size = new Size(46, 46);
                                _state = ChatGridView.PanelState.Hide;
                                replyUi();
                            } else {
                                goto default;
                            }
                            break;
                        default:
                            castInfoPanel.Height -= 5;
                            break;
                    }
                    break;
                // AutoHide hands over to HidePanel on each tick, and Attach does nothing.
                case ChatGridView.PanelState.AutoHide:
                    HidePanel();
                    break;
                case ChatGridView.PanelState.Attach:
                    break;

            }
        }

        #endregion statusMenu
        /// <summary>
        /// Handling this event stops the grid from showing its default error dialog. The exception
        /// message is only written to debug output.
        /// </summary>
        private void bufferedDataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            Utility.printDebug("chatgrid: {0}", e.Exception.Message);
        }

        /// <summary>
        /// getImageTimer is disposed whenever Dispose runs, even when disposing is false.
        /// components is disposed only on an explicit dispose. The base class is disposed last.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (getImageTimer != null) {
                getImageTimer.Dispose();
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
