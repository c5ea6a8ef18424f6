/*
 * Draws a live wallpaper preview and keeps the settings form's controls in step with what the user
 * picks. The preview scales the chosen image to panel2 and draws it there with an alpha factor and
 * a layout. The tab change, luminance and layout handlers all call the same preview routine. Most
 * other handlers turn dependent controls on or off when a checkbox changes. Editors for notice
 * messages, external tools, communities, shortcut keys, folders, the update flag file and a
 * name-rule regex follow one pattern: selecting an item copies it into the input fields, and a
 * button writes the fields back.
 */
using GartaRex;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace nicoView2
{
/// <summary>
/// SettingColor
/// </summary>
public partial class SettingColor : Form
{

    # region 壁紙関連
    /// <summary>
    /// Draws straight onto panel2 with a Graphics from CreateGraphics, so each call repaints the
    /// whole preview from the current control values. It is called again whenever the luminance or
    /// layout changes, or when tab 1 is selected.
    /// </summary>
    private void PaintPreView()
    {
        Graphics g = this.panel2.CreateGraphics();
        // The image is scaled by the panel width over the original chat width. For example, a 200
        // px panel and an OrgChatSize width of 800 give 0.25, so a 400x300 image is drawn as
        // 100x75.
        float sizeratio = this.panel2.Width / ((float)this.OrgChatSize.Width);
        // The resource image is used when the path text is empty, and it stays in place when
        // loading the given path fails.
        Image img = global::nicoView2.Properties.Resources.sanko;
        if (!String.IsNullOrEmpty(this.wallImage.Text))
        {
            try
            {
                // Any text starting with "http" (so https too) is downloaded whole into memory
                // with WebClient. Any other text is opened as a local file path.
                if (!String.IsNullOrEmpty(this.wallImage.Text) && this.wallImage.Text.StartsWith("http"))
                {
                    WebClient wc = new WebClient();
                    img = new Bitmap(new MemoryStream(wc.DownloadData(this.wallImage.Text)));
                }
                else
                {
                    img = new Bitmap(this.wallImage.Text);
                }
            }
            catch
            {
                // Any load or download error lands here. The grid's backImage is cleared, and img
                // keeps the resource image, so the preview still draws.
                this.bufferedDataGridView1.backImage = null;
            }

        }
        // Reached only if the resource image is null, because both load branches either assign a
        // new Bitmap or throw.
        if (img == null)
        {
            this.panel2.BackColor = Color.White;
            return;
        }
        // The casts to int truncate, so a 333 px side at ratio 0.25 becomes 83 px.
        img = GartaRex.Utility.createThumbnail(img, (int)(img.Width * sizeratio), (int)(img.Height * sizeratio));
        Color CenterColor = this.wallBackColor.BackColor;
        // When this box is checked, the fill color is the top-left pixel of the scaled image
        // instead of the chosen color. A temporary Bitmap copy is made for GetPixel and is
        // disposed by the using block.
        if (this.wallBackColorFromImage.Checked)
        {
            using (Bitmap imgb = new Bitmap(img))
            {
                CenterColor = imgb.GetPixel(0, 0);
            }
        }
        // The matrix keeps red, green and blue unchanged and multiplies alpha by the luminance
        // control's value. A value of 0.5 draws every pixel at half its opacity, so the fill color
        // shows through. Matrix44 must be 1 for the matrix to act as an identity on the other
        // channels.
        ColorMatrix clrMatrix = new ColorMatrix();
        clrMatrix.Matrix00 = 1.0f;
        clrMatrix.Matrix11 = 1.0f;
        clrMatrix.Matrix22 = 1.0f;
        clrMatrix.Matrix33 = (float)this.wallImageluminance.Value;
        clrMatrix.Matrix44 = 1.0f;


        ImageAttributes imgAttrs = new ImageAttributes();
        imgAttrs.SetColorMatrix(clrMatrix);
        // The fill runs before the layout check, so the panel shows the center color even when no
        // layout is selected.
        g.FillRectangle(new SolidBrush(CenterColor), g.ClipBounds);
        if (this.wallImageImageLayout.SelectedIndex < 0) return;
        // Layouts are matched by the selected item's text. A text that matches no case leaves only
        // the fill.
        switch ((string)this.wallImageImageLayout.SelectedItem)
        {
            case "TopLeft":
                g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "TopRight":
                // Right-aligned layouts place the image at panel width minus image width. If the
                // image is wider than the panel, the offset is negative and the left part is cut
                // off.
                g.DrawImage(img, new Rectangle(this.panel2.Width - img.Width, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "BottomLeft":
                g.DrawImage(img, new Rectangle(0, this.panel2.Height - img.Height, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "BottomRight":
                g.DrawImage(img, new Rectangle(this.panel2.Width - img.Width, this.panel2.Height - img.Height, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "Top":
                // Centering divides the free space by two with integer division. A 300 px panel
                // and a 100 px image give x = 100.
                g.DrawImage(img, new Rectangle((this.panel2.Width - img.Width) / 2, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "Bottom":
                g.DrawImage(img, new Rectangle((this.panel2.Width - img.Width) / 2, this.panel2.Height - img.Height, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "Left":
                g.DrawImage(img, new Rectangle(0, (this.panel2.Height - img.Height) / 2, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "Right":
                g.DrawImage(img, new Rectangle(this.panel2.Width - img.Width, (this.panel2.Height - img.Height) / 2, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "Tile":
                // The tile counts are rounded up so the last row and column cover the edge. A 250
                // px panel and a 100 px image give 3 columns, and the third is clipped at 50 px.
                int tilesX = Convert.ToInt32(Math.Ceiling(((double)this.panel2.Width) / img.Width));
                int tilesY = Convert.ToInt32(Math.Ceiling(((double)this.panel2.Height) / img.Height));
                for (int i = 0; i <= tilesX - 1; i++)
                {
                    for (int j = 0; j <= tilesY - 1; j++)
                    {
                        g.DrawImage(img, new Rectangle(img.Width * i, img.Height * j, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                    }
                }
                break;
            case "Center":
                Rectangle rect = new Rectangle((this.panel2.Width - img.Width) / 2, (this.panel2.Height - img.Height) / 2, img.Width, img.Height);
                g.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "Stretch":
                // Stretch fills the visible clip area, rounded to whole pixels, so the aspect
                // ratio is not kept.
                g.DrawImage(img, Rectangle.Round(g.VisibleClipBounds), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
            case "Zoom":
                // Zoom uses the smaller of the two fit ratios, keeps the aspect ratio and centers
                // the result. Example: a 200x100 panel and a 400x100 image give w 0.5 and h 1, so
                // scale is 0.5, the size becomes 200x50, panelx is 0 and panely is floor(50/2) =
                // 25.
                double w = ((double)this.panel2.Width) / ((double)img.Width);
                double h = ((double)this.panel2.Height) / ((double)img.Height);
                double scale = Math.Min(w, h);
                Size newsize = new Size(Convert.ToInt32(Math.Ceiling(((double)img.Width * scale))), Convert.ToInt32(Math.Ceiling(((double)img.Height * scale))));
                int panelx = 0;
                if (this.panel2.Width > newsize.Width)
                {
                    panelx = (int)Math.Floor((this.panel2.Width - (double)newsize.Width) / 2);
                }
                int panely = 0;
                if (this.panel2.Height > newsize.Height)
                {
                    panely = (int)Math.Floor((this.panel2.Height - (double)newsize.Height) / 2);
                }
                Rectangle rect2 = new Rectangle(panelx, panely, newsize.Width, newsize.Height);
                g.DrawImage(img, rect2, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttrs);
                break;
        }
    }
    /// <summary>
    /// Searches the enum names for an exact, case-sensitive match. Null, empty or unknown text
    /// falls back to Center.
    /// </summary>
    private CustImageLayout String2Layout(string name)
    {
        foreach (CustImageLayout cs in Enum.GetValues(typeof(CustImageLayout)))
        {
            if (cs.ToString() == name) return cs;
        }
        return CustImageLayout.Center;
    }
    /// <summary>
    /// Same lookup as String2Layout, over ProgressPosition, also falling back to Center.
    /// </summary>
    private ProgressPosition String2progressPosition(string name)
    {
        foreach (ProgressPosition cs in Enum.GetValues(typeof(ProgressPosition)))
        {
            if (cs.ToString() == name) return cs;
        }
        return ProgressPosition.Center;
    }
    private void wallImageluminance_ValueChanged(object sender, System.EventArgs e)
    {
        PaintPreView();
    }
    private void wallImageImageLayout_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        PaintPreView();
    }
    private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        int tabIndex = this.tabControl1.SelectedIndex;
        // Only tab index 1 holds the preview panel, so only that tab triggers a repaint.
        if (tabIndex == 1)
        {
            PaintPreView();
        }
        // The help link title is "設定_" plus the tab text with each '/' swapped for '･'. A tab
        // titled "A/B" gives "設定_A･B".
        this.wikiLinkLabel9.ContentTitle = string.Format("設定_{0}", this.tabControl1.TabPages[tabIndex].Text.Replace('/', '･'));
    }
    # endregion
    private void NoDispExtend_CheckedChanged(object sender, EventArgs e)
    {
        // The extended option is enabled only when NoDispExtend is off. Its template also needs
        // Owner_notify_extended checked. The single & evaluates both sides, which makes no
        // difference for these bools.
        this.Owner_notify_extended.Enabled = !NoDispExtend.Checked;
        this.Owner_notify_extended_template.Enabled = !NoDispExtend.Checked & Owner_notify_extended.Checked;
    }
    private void NoticeMessages_index_SelectedIndexChanged(object sender, EventArgs e)
    {
        // With nothing selected (index -1) the fields are left as they are.
        if (this.NoticeMessages_index.SelectedIndex < 0) { return; }
        int index = this.NoticeMessages_index.SelectedIndex;
        // The list box index is used directly as an index into _setting.NoticeMessages, so the two
        // must hold the same entries in the same order.
        NoticeMessage nm = (this._setting.NoticeMessages[index]);
        this.NoticeMessages_name.Text = nm.name;
        this.NoticeMessages_command.Text = nm.command;
        this.NoticeMessages_message.Text = nm.message;
        this.NoticeMessages_enable.Checked = nm.enable;
    }
    /// <summary>
    /// Writes the fields back into the entry at the selected index. Choosing another entry first
    /// reloads the fields from the settings, so unsaved edits are lost.
    /// </summary>
    private void button7_Click(object sender, EventArgs e)
    {
        if (this.NoticeMessages_index.SelectedIndex < 0) { return; }
        int index = this.NoticeMessages_index.SelectedIndex;
        NoticeMessage nm = (this._setting.NoticeMessages[index]);
        nm.name = this.NoticeMessages_name.Text;
        nm.command = this.NoticeMessages_command.Text;
        nm.message = this.NoticeMessages_message.Text;
        nm.enable = this.NoticeMessages_enable.Checked;

    }
    private void addcur_Click(object sender, EventArgs e)
    {
        // Does nothing when there is no current broadcast or when its Coid is already listed, so
        // the list keeps no duplicates.
        broadcast cur= this._host.CurrentCast ;
        if(cur  == null){return;}
        if( comment1_community.Items.Contains(cur.Coid)){return ;}
        comment1_community.Items.Add(cur.Coid);
    }
    private void coid_add_Click(object sender, EventArgs e)
    {
        // Checks run in order: the ID is non-empty, the community lookup returns non-null, and the
        // user confirms the shown name/owner. The duplicate check comes last and skips the add
        // without a message.
        if (string.IsNullOrEmpty(coid.Text))
        {
            MessageBox.Show(this, "コミュニティーIDが入っていません");
            return;
        }
        community co = GartaRex.Utility.getCommnityInfo(coid.Text);
        if (co == null)
        {
            MessageBox.Show(this, "コミュニティーがないです");
            return;
        }
        var result = MessageBox.Show(this, string.Format("{0}/{1}を追加しますか？", co.Name, co.Owner), "確認", MessageBoxButtons.YesNo);
        // Only an explicit No cancels. Any other dialog result goes on to add.
        if (result == DialogResult.No ) { return; }
        if (comment1_community.Items.Contains(coid.Text)) { return; }
        comment1_community.Items.Add(coid.Text);
    }
    /// <summary>
    /// Removal still works when the lookup returns null: the prompt then names the community as
    /// "存在しません".
    /// </summary>
    private void coid_del_Click(object sender, EventArgs e)
    {
        if (comment1_community.SelectedIndex < 0) { return; }
        int index = comment1_community.SelectedIndex;
        string name = "";
        // This local coid hides the coid text box field. That is why the text box is reached
        // through this.coid below.
        string coid = (string)this.comment1_community.Items[index];
        community co = GartaRex.Utility.getCommnityInfo(coid);
        if (co == null)
        {
            name = "存在しません";
        }
        else
        {
            name = string.Format("{0}/{1}",  co.Name, co.Owner);
        }
        
        var result = MessageBox.Show(this, string.Format("{0}を削除しますか？", name), "確認", MessageBoxButtons.YesNo);
        if (result == DialogResult.No ) { return; }
        this.comment1_community.Items.RemoveAt(index);
        // The removed ID is put back into the input box so it can be added again with coid_add.
        this.coid.Text= coid;
    }
    private void listenCastCheck_CheckedChanged(object sender, EventArgs e)
    {
        // The label and the display option beside it follow listenCastCheck.
        this.label20.Enabled = listenCastCheck.Checked;
        this.listenCastCheckDisp.Enabled = this.listenCastCheck.Checked;
    }
    private void AnonymouseAutoName_CheckedChanged(object sender, EventArgs e)
    {
        this.AnonymouseAutoName_template.Enabled = this.AnonymouseAutoName.Checked;
        this.label22.Enabled = this.AnonymouseAutoName.Checked;
    }
    private void fitMaximumHeight_CheckedChanged(object sender, EventArgs e)
    {
        // When fitMaximumHeight is checked, the wrap line count, line spacing and their labels are
        // disabled.
        this.label23.Enabled = !this.fitMaximumHeight.Checked;
        this.label7.Enabled = !this.fitMaximumHeight.Checked;
        this.wrapLineCount.Enabled = !this.fitMaximumHeight.Checked;
        this.label8.Enabled = !this.fitMaximumHeight.Checked;
        this.label9.Enabled = !this.fitMaximumHeight.Checked;
        this.wrapLineSpace.Enabled = !this.fitMaximumHeight.Checked;
    }
    private void AutoExtend_use_CheckedChanged(object sender, EventArgs e)
    {
        this.GroupBox27.Enabled = this.AutoExtend_use.Checked;
    }
    private void Owner_notify_CheckedChanged(object sender, EventArgs e)
    {
        // There are three levels of dependency. The extended option needs Owner_notify on and
        // NoDispExtend off, and its template also needs Owner_notify_extended checked.
        this.GroupBox13.Enabled = this.Owner_notify.Checked;
        this.Owner_notify_extended.Enabled = this.Owner_notify.Checked & !NoDispExtend.Checked;
        this.Owner_notify_extended_template.Enabled = this.Owner_notify.Checked & !NoDispExtend.Checked & Owner_notify_extended.Checked;
    }
    private void DispInfoLast1Min_CheckedChanged(object sender, EventArgs e)
    {
        this.GroupBox30.Enabled = this.DispInfoLast1Min.Checked;
    }
    private void DispInfoLast1Min_rank_CheckedChanged(object sender, EventArgs e)
    {
        // groupBox8 is enabled only while both the rank option and its parent DispInfoLast1Min
        // option are checked.
        this.groupBox8.Enabled = this.DispInfoLast1Min_rank.Checked & this.DispInfoLast1Min.Checked;
    }
    private void use_chikuwa_CheckedChanged(object sender, EventArgs e)
    {
        this.groupBox6.Enabled = this.use_chikuwa.Checked;
        // chikuwa_template needs both use_chikuwa and chikuwa_unei. chikuwa_unei_CheckedChanged
        // repeats the same rule so either box keeps it right.
        this.chikuwa_template.Enabled = this.chikuwa_unei.Checked & this.use_chikuwa.Checked;
    }
    private void comment1_get_CheckedChanged(object sender, EventArgs e)
    {
        this.groupBox17.Enabled = this.comment1_get.Checked;
    }
    private void NoticeMessages_use_CheckedChanged(object sender, EventArgs e)
    {
        this.groupBox7.Enabled = this.NoticeMessages_use.Checked;
    }
    private void NG_listener_CheckedChanged(object sender, EventArgs e)
    {
        // Each NG option turns its message box and label on or off.
        this.label19.Enabled = this.NG_listener.Checked;
        this.NG_listener_msg.Enabled = this.NG_listener.Checked;
    }
    private void NG_caster_CheckedChanged(object sender, EventArgs e)
    {
        this.label18.Enabled = this.NG_caster.Checked;
        this.NG_caster_msg.Enabled = this.NG_caster.Checked;
    }
    private void chikuwa_unei_CheckedChanged(object sender, EventArgs e)
    {
        this.chikuwa_template.Enabled = this.chikuwa_unei.Checked & this.use_chikuwa.Checked;
    }
    private void Owner_notify_extended_CheckedChanged(object sender, EventArgs e)
    {
        // Uses the same rule as NoDispExtend_CheckedChanged for the extended template.
        this.Owner_notify_extended_template.Enabled = !NoDispExtend.Checked & Owner_notify_extended.Checked;
    }
    #region ツール登録
    /// <summary>
    /// Copies the selected ext_tool_item into the editor fields and radio buttons. Nothing happens
    /// when no item is selected.
    /// </summary>
    private void ext_no_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ext_no.SelectedIndex == -1) { return; }
        ext_tool_item i = (ext_tool_item)ext_no.Items[ext_no.SelectedIndex];
        ext_title.Text = i.title;
        ext_description.Text = i.description;
        ext_exePath.Text = i.exePath;
        ext_use_cmd.Checked = i.use_cmd;
        ext_IconPath.Text = i.IconPath;
        ext_ExeParameter.Text = i.ExeParameter;
        ext_disp_icon.Checked = i.disp_icon;
        ext_disp_menu.Checked = i.disp_menu;
        ext_disp_chatmenu.Checked = i.disp_chatmenu;
        ext_OnStart.Checked = i.OnStart;
        ext_OnExtended.Checked = i.OnExtended;
        ext_OnChange.Checked = i.OnChange;
        ext_OnComment.Checked = i.OnComment;
        ext_enabled.Checked = i.enabled;
        // The icon comes from IconSet, which tries the icon path first and then the executable.
        GartaRex.Utility.SwapImage(this.ext_icon, IconSet(ext_IconPath.Text, ext_exePath.Text));
        // The exe radio is checked when the item has neither normCmd nor uneiCmd set.
        this.exe_radio.Checked = (!i.normCmd & !i.uneiCmd);
        this.uneiCmd.Checked =  i.uneiCmd;
        this.normCmd.Checked =  i.normCmd;
        // Only the exact text "POST" selects index 1. Null or any other value shows index 0 (GET).
        if (i.webServiceMethod != null && i.webServiceMethod.Equals("POST"))
        {
            this.webServiceMethod.SelectedIndex = 1;
        }
        else
        {
            this.webServiceMethod.SelectedIndex = 0;
        }
        this.webServiceResponse.Checked = i.webServiceResponse;
    }
    /// <summary>
    /// Tries the image file at iconPath first, then the icon linked with exePath. It returns null
    /// when neither file exists or when loading throws.
    /// </summary>
    private Image IconSet(string iconPath, string exePath)
    {
        try
        {
            if (!String.IsNullOrEmpty(iconPath) && System.IO.File.Exists(iconPath))
            {
                return Image.FromFile(iconPath);
            }
            else if (!String.IsNullOrEmpty(exePath) && System.IO.File.Exists(exePath))
            {
                return System.Drawing.Icon.ExtractAssociatedIcon(exePath).ToBitmap();
            }

        }
        catch
        {
        }
        return null;

    }
    private void ext_enabled_CheckedChanged(object sender, EventArgs e)
    {
        // Turns the tool editor controls on or off together with the enabled box.
        ext_title.Enabled = ext_enabled.Checked;
        ext_description.Enabled = ext_enabled.Checked;
        ext_exePath.Enabled = ext_enabled.Checked;
        this.ext_use_cmd.Enabled = ext_enabled.Checked;
        ext_IconPath.Enabled = ext_enabled.Checked;
        ext_ExeParameter.Enabled = ext_enabled.Checked;
        ext_disp_icon.Enabled = ext_enabled.Checked;
        ext_disp_menu.Enabled = ext_enabled.Checked;
        ext_disp_chatmenu.Enabled = ext_enabled.Checked;
        ext_OnStart.Enabled = ext_enabled.Checked;
        ext_OnExtended.Enabled = ext_enabled.Checked;
        ext_OnChange.Enabled = ext_enabled.Checked;
        this.btnext_exePath.Enabled = ext_enabled.Checked;
        this.btnext_IconPath.Enabled = ext_enabled.Checked;
        this.webServiceMethod.Enabled = ext_enabled.Checked;
        this.webServiceResponse.Enabled = ext_enabled.Checked ;
    }
    /// <summary>
    /// The new tool gets a number one above the highest existing no, or 1 when the list is empty.
    /// With nos 1, 3 and 4 it gets 5, so gaps are not reused.
    /// </summary>
    private void button8_Click(object sender, EventArgs e)
    {
        int max = 0;
        ext_tool_item i = new ext_tool_item();
        if (this.ext_no.Items.Count > 0)
        {
            // OfType skips any entry that is not an ext_tool_item, so only tool numbers count
            // toward the maximum.
            max = this.ext_no.Items.OfType<ext_tool_item>().Select(c => c.no).Max();
        }
        max++;
        i.no =max;
        i.title = "無題";
        i.enabled = true;
        // Add returns the new index. Selecting it raises SelectedIndexChanged, which fills the
        // editor with the new item's defaults.
        this.ext_no.SelectedIndex = this.ext_no.Items.Add(i);
    }
    /// <summary>
    /// Writes every editor field back into the selected item. With nothing selected this does
    /// nothing.
    /// </summary>
    private void button9_Click(object sender, EventArgs e)
    {
        if (ext_no.SelectedIndex == -1) { return; }
        ext_tool_item i = (ext_tool_item)ext_no.Items[ext_no.SelectedIndex];
        i.title = ext_title.Text;
        i.description = ext_description.Text;
        i.exePath = ext_exePath.Text;
        i.use_cmd = ext_use_cmd.Checked;
        i.IconPath = ext_IconPath.Text;
        i.ExeParameter = ext_ExeParameter.Text;
        i.disp_icon = ext_disp_icon.Checked;
        i.disp_menu = ext_disp_menu.Checked;
        i.disp_chatmenu = ext_disp_chatmenu.Checked;
        i.OnStart = ext_OnStart.Checked;
        i.OnExtended = ext_OnExtended.Checked;
        i.OnChange = ext_OnChange.Checked;
        i.OnComment = ext_OnComment.Checked;
        i.enabled = ext_enabled.Checked;
        // The radio buttons map to the two flags: exe clears both, and each command radio sets its
        // own flag and clears the other.
        if (this.exe_radio.Checked) {
            i.normCmd = false;
            i.uneiCmd = false;
        } else if (this.uneiCmd.Checked) {
            i.uneiCmd = true;
            i.normCmd = false;
        } else if (this.normCmd.Checked) {
            i.normCmd = true;
            i.uneiCmd = false;
        }
        // When no method is selected (index -1), the item's existing webServiceMethod is kept.
        if (this.webServiceMethod.SelectedIndex == 0)
        {
            i.webServiceMethod = "GET";
        }
        else if(this.webServiceMethod.SelectedIndex == 1)
        {
            i.webServiceMethod = "POST";
        }
        i.webServiceResponse = this.webServiceResponse.Checked;
        // Putting the item back into its own slot makes the list read its display text again, so
        // changes such as a new title show up.
        ext_no.Items[ext_no.SelectedIndex] = i;
    }
    private void button10_Click(object sender, EventArgs e)
    {
        if (ext_no.SelectedIndex == -1) { return; }
        // Only the list entry is removed. The editor fields keep the deleted item's values until
        // another item is selected.
        ext_no.Items.RemoveAt(ext_no.SelectedIndex);
    }
    private void btnext_exePath_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlg = new OpenFileDialog()
        {
            Title = "ツールの実行ファイルを選択",
            Filter = "実行 ファイル|*.exe|すべてのファイル|*.*",
        };
        // The dialog starts in the current file's folder only when that file exists. Otherwise it
        // opens with its default location.
        if (!string.IsNullOrEmpty(ext_exePath.Text) && System.IO.File.Exists(ext_exePath.Text))
        {
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(ext_exePath.Text);
            dlg.FileName = ext_exePath.Text;
        }
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            this.ext_exePath.Text = dlg.FileName;
        }
    }
    private void btnext_IconPath_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlg = new OpenFileDialog()
        {
            Title = "ツールのアイコンファイルを選択(ICOファイルは使えません)",
            Filter = "アイコンにつかう画像ファイル(*.gif;*.jpeg;*.jpg;*.bmp;*.wmf;*.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.wmf;*.png",
        };
        // Uses the same seeding rule as the executable picker, applied to the icon path.
        if (!string.IsNullOrEmpty(ext_IconPath.Text) && System.IO.File.Exists(ext_IconPath.Text))
        {
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(ext_IconPath.Text);
            dlg.FileName = ext_IconPath.Text;
        }
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            this.ext_IconPath.Text = dlg.FileName;
        }
    }
    #endregion


    private void castInfoList_MenuStrip_Opening(object sender, CancelEventArgs e)
    {
        // Syncs the menu's check mark with the selected panel's visible flag. With nothing
        // selected, the check mark keeps its previous state.
        if (castInfoList.SelectedIndex < 0) { return; }
        CastInfoListItem panelItem = (CastInfoListItem)castInfoList.Items[castInfoList.SelectedIndex];
        this.表示ToolStripMenuItem.Checked = panelItem.visible ;

    }

    private void 表示ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (castInfoList.SelectedIndex < 0) { return; }
        CastInfoListItem panelItem = (CastInfoListItem)castInfoList.Items[castInfoList.SelectedIndex];
        // Flips the check mark, copies it to the item, and stores the item back into its slot so
        // the list holds and shows the new value.
        表示ToolStripMenuItem.Checked = !表示ToolStripMenuItem.Checked;
        panelItem.visible = 表示ToolStripMenuItem.Checked ;
        castInfoList.Items[castInfoList.SelectedIndex] = panelItem ;
    }

    private void button11_Click(object sender, EventArgs e)
    {
        if (allowRelVerup.SelectedIndex < 0) { return; }
        // The setting is kept only as the presence of allowRelVerup.txt in the config folder. This
        // method checks whether the file exists and never reads its content.
        string configfile = Path.Combine( Program.ConfigPath,"allowRelVerup.txt");
        // Index 0 deletes the file, and any other index creates it. When the file is already in
        // the wanted state, nothing happens and no message is shown.
        if (allowRelVerup.SelectedIndex == 0)
        {
            if (File.Exists(configfile))
            {
                try
                {
                    File.Delete(configfile);
                    MessageBox.Show(this,"影響が大きい場合のみアップデートを行う様に設定しました。","お知らせ");
                }
                catch
                {
                    MessageBox.Show(this,"無効に出来ませんでした。" + configfile + "へのアクセス権が無いかもしれません","エラー");

                }
            }

        }
        else
        {
            if (!File.Exists(configfile))
            {
                try
                {
                    // The file holds one explanatory line. Only its existence carries the setting.
                    StreamWriter writer = File.CreateText(configfile);
                    writer.WriteLine("バージョンアップをすべて行う場合、このファイルが必要です");
                    writer.Close();
                    MessageBox.Show(this, "すべてのアップデートを受け入れる様に設定しました。", "お知らせ");
                }
                catch
                {
                    MessageBox.Show(this, "有効に出来ませんでした。", "エラー");

                }
            }
        }
    }


    #region "ショートカットキー"



    /// <summary>
    /// Row columns used here: sub-item 2 is Ctrl, 3 is Shift and 4 is Alt, each marked "✔"; 5 is
    /// the key name or "None"; 6 is "True" for plugin or external-tool rows; 7 is set to "true"
    /// whenever this dialog changes or clears the row.
    /// </summary>
    private void shortcutlist_DoubleClick(object sender, EventArgs e)
    {
        if(shortcutlist.SelectedItems.Count == 0){return;}
        ListViewItem li = shortcutlist.SelectedItems[0] ;
        // Plugin and external-tool shortcuts are refused before the dialog opens.
        if (li.SubItems[6].Text == "True")
        {
            _host.ShowFaitalMessage("プラグイン・外部ツールは本体から設定できません");
            return;
        }
        shortcutSetting ss = new shortcutSetting();
        if (li.SubItems[2].Text == "✔")
        {
            ss.cb_ctrl.Checked = true;
        }
        else
        {
            ss.cb_ctrl.Checked = false;
        }
        if (li.SubItems[3].Text == "✔")
        {
            ss.cb_shift.Checked = true;
        }
        else
        {
            ss.cb_shift.Checked = false;
        }
        if (li.SubItems[4].Text == "✔")
        {
            ss.cb_alt.Checked = true;
        }
        else
        {
            ss.cb_alt.Checked = false;
        }
        // "None" means no key is bound, so the dialog's key box starts empty for such rows.
        if (li.SubItems[5].Text != "None")
        {
            ss.text_key.Text = li.SubItems[5].Text;
        }
        // OK with an empty key clears the binding. OK with a key runs the duplicate check and then
        // the modifier rule. Ignore clears the binding. Cancel and any other result leave the row
        // unchanged.
        switch (ss.ShowDialog(this))
        {
            case DialogResult.OK:
                if (string.IsNullOrEmpty(ss.text_key.Text))
                {
                    li.SubItems[2].Text = "";
                    li.SubItems[3].Text = "";
                    li.SubItems[4].Text = "";
                    li.SubItems[5].Text = "None";
                }
                else
                {
                    // The duplicate check runs before the modifier rule. On a clash the row stays
                    // unchanged and only the duplicate message is shown.
                    if (this.checkShortCut(li, ss.cb_ctrl.Checked, ss.cb_shift.Checked, ss.cb_alt.Checked, ss.text_key.Text))
                    {
                        return;
                    }
                    // At least one of Ctrl or Alt is required. Shift+A is rejected, while
                    // Ctrl+Shift+A is accepted if no other row has the same combination.
                    if (!ss.cb_alt.Checked && !ss.cb_ctrl.Checked)
                    {
                        if (ss.cb_shift.Checked)
                        {
                            _host.ShowFaitalMessage("シフトキーのみはだめです");
                        }
                        else
                        {
                            _host.ShowFaitalMessage("文字キーのみはだめです");
                        }
                        return;
                    }

                    if (ss.cb_ctrl.Checked)
                    {
                        li.SubItems[2].Text = "✔";
                    }
                    else
                    {
                        li.SubItems[2].Text = "";
                    }

                    if (ss.cb_shift.Checked)
                    {
                        li.SubItems[3].Text = "✔";
                    }
                    else
                    {
                        li.SubItems[3].Text = "";
                    }
                    if (ss.cb_alt.Checked)
                    {
                        li.SubItems[4].Text = "✔";
                    }
                    else
                    {
                        li.SubItems[4].Text = "";
                    }
                    li.SubItems[5].Text = ss.text_key.Text;
                }
                li.SubItems[7].Text = "true";
                break;
            case DialogResult.Cancel:
                break;
            case DialogResult.Ignore:
                li.SubItems[2].Text = "";
                li.SubItems[3].Text = "";
                li.SubItems[4].Text = "";
                li.SubItems[5].Text = "None";
                li.SubItems[7].Text = "true";
                break;
            default:
                break;

        }

    }
    /// <summary>
    /// Compares every other row, skipped by Tag equality, on all three modifier flags and the exact
    /// key text. The first match shows a message and returns true. Every row's Tag must be non-null
    /// because Equals is called on it.
    /// </summary>
    private bool checkShortCut(ListViewItem li, bool ctrl, bool shift, bool alt, string keystr)
    {
        foreach (ListViewItem dli in this.shortcutlist.Items)
        {
            if (!dli.Tag.Equals(li.Tag))
            {
                if (
                       ((dli.SubItems[2].Text == "✔") == ctrl)
                    && ((dli.SubItems[3].Text == "✔") == shift)
                    && ((dli.SubItems[4].Text == "✔") == alt)
                    && (dli.SubItems[5].Text == keystr)
                    )
                {
                    MessageBox.Show(this, dli.Text + dli.Tag.ToString() + "と重複しています", "変更はキャンセルされます");
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
    #region "パス設定"

    /// <summary>
    /// フォルダのパスを取得する
    /// </summary>
    public string SelectFolderPath(TextBox txtObj)
    {
        // ダイアログのタイトルをツールチップから取得
        string title = toolTip1.GetToolTip(txtObj);

        //テキストボックスに入力されているパスを取得
        string path = txtObj.Text;

        //フォルダダイアログのインスタンス生成
        FolderBrowserDialog dialog = new FolderBrowserDialog();

        //ダイアログのタイトル指定
        dialog.Description = title;

        //テキストボックスからパスを取得し、フォルダの初期位置に指定
        if (!String.IsNullOrEmpty(path)) dialog.SelectedPath = path;

        //フォルダダイアログを表示
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            return dialog.SelectedPath;
        }
        else
        {
            // Null means the dialog was cancelled. The path button handlers below then leave their
            // text box as it was.
            return null;
        }
    }

    /// <summary>
    /// Each path button updates its text box only when a folder was actually chosen.
    /// </summary>
    private void DataPathBtn_Click(object sender, EventArgs e)
    {
        string ret = SelectFolderPath(DataPath);
        if (ret != null)
        {
            DataPath.Text = ret;
        }
    }

    private void PluginPathbtn_Click(object sender, EventArgs e)
    {
        string ret = SelectFolderPath(PluginPath);
        if (ret != null)
        {
            PluginPath.Text = ret;
        }

    }

    private void label48_Click(object sender, EventArgs e)
    {
        // Each path label opens the folder currently typed in its matching text box.
        GartaRex.Utility.openExploler(DataPath.Text, true);
    }

    private void label49_Click(object sender, EventArgs e)
    {
        GartaRex.Utility.openExploler(PluginPath.Text, true);

    }

    private void label51_Click(object sender, EventArgs e)
    {
        GartaRex.Utility.openExploler(AppDataPath.Text, true);

    }

    private void AppDataPathBtn_Click(object sender, EventArgs e)
    {
        string ret = SelectFolderPath(AppDataPath);
        if (ret != null)
        {
            AppDataPath.Text = ret;
        }

    }

    private void label52_Click(object sender, EventArgs e)
    {
        GartaRex.Utility.openExploler(IconCachePath.Text, true);

    }

    private void IconCachePathBtn_Click(object sender, EventArgs e)
    {
        string ret = SelectFolderPath(IconCachePath);
        if (ret != null)
        {
            IconCachePath.Text = ret;
        }

    }

    private void label53_Click(object sender, EventArgs e)
    {
        GartaRex.Utility.openExploler(skinPath.Text, true);

    }

    private void skinPathBtn_Click(object sender, EventArgs e)
    {
        string ret = SelectFolderPath(skinPath);
        if (ret != null)
        {
            skinPath.Text = ret;
        }

    }
    #endregion “パス設定”

    private void button13_Click(object sender, EventArgs e)
    {
        // The sample text is required. Without it, the rule is not tested.
        if(string.IsNullOrEmpty( textBox7.Text)){
            MessageBox.Show(this, "コテハン認識テスト用にサンプルをいれてください");
            return;
        }
        try
        {
            // Singleline lets '.' match line breaks across a multi-line sample. An invalid pattern
            // throws and ends up in the catch below.
            Match m = Regex.Match(textBox7.Text, nameRegistRule.Text, RegexOptions.Singleline);
            if (m.Success)
            {
                // The name is taken from group 2. If the rule has no group 2, Value is an empty
                // string.
                string kote = m.Groups[2].Value;
                // The NG test is a plain substring check on the NG text. The name "abc" counts as
                // NG when that text contains "xabcx". An empty name always counts as NG, because
                // every string contains "".
                bool ng = this.nameRegistNG.Text.Contains(kote);

                // When the rule does not match, no message is shown at all.
                MessageBox.Show(this, string.Format("「{0}」がコテハンとして認識されました{1}", kote,(ng ? "がNGにかかりました" :"")));
            }
        }
        catch
        {
            MessageBox.Show(this, "ルールにエラーがあります。");
        }
    }
}
}
