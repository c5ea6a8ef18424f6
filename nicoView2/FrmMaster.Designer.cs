using nicoView2.sub;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace nicoView2
{
    public partial class FrmMaster : Form
    {

        // Form は dispose をオーバーライドしてコンポーネント一覧を消去します。
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Windows フォーム デザイナで必要です。
        private IContainer components;

        // ========== 残したいので使わないけど、再作成されるので削除禁止 ==========
        internal CheckBox is_charity;

        // NOTE: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更できます。  
        // コード エディタを使って変更しないでください。
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.is_charity = new System.Windows.Forms.CheckBox();
            this.GroupBox17 = new System.Windows.Forms.GroupBox();
            this.optionalCategories = new System.Windows.Forms.ListBox();
            this.max_quality = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.community_only = new nicoView2.sub.ToggleSwitch();
            this.ad_enable = new nicoView2.sub.ToggleSwitch();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.autocast_kupa = new nicoView2.sub.ToggleSwitch();
            this.timeshift_enabled = new nicoView2.sub.ToggleSwitch();
            this.isQuotable = new nicoView2.sub.ToggleSwitch();
            this.isAutoCommentFilterEnabled = new nicoView2.sub.ToggleSwitch();
            this.Label88 = new System.Windows.Forms.Label();
            this.tags6_lock = new System.Windows.Forms.CheckBox();
            this.tags3_lock = new System.Windows.Forms.CheckBox();
            this.tags5_lock = new System.Windows.Forms.CheckBox();
            this.tags2_lock = new System.Windows.Forms.CheckBox();
            this.tags4_lock = new System.Windows.Forms.CheckBox();
            this.tags1_lock = new System.Windows.Forms.CheckBox();
            this.tags6 = new System.Windows.Forms.TextBox();
            this.tags5 = new System.Windows.Forms.TextBox();
            this.tags3 = new System.Windows.Forms.TextBox();
            this.tags4 = new System.Windows.Forms.TextBox();
            this.tags2 = new System.Windows.Forms.TextBox();
            this.tags1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.count = new System.Windows.Forms.NumericUpDown();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.waku_Delay = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.Cast_label = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.NoReUse = new System.Windows.Forms.CheckBox();
            this.livetaglockall = new System.Windows.Forms.CheckBox();
            this.Button56 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.default_community = new System.Windows.Forms.ComboBox();
            this.Button11 = new System.Windows.Forms.Button();
            this.Label111 = new System.Windows.Forms.Label();
            this.Label23 = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.TextBox();
            this.Label40 = new System.Windows.Forms.Label();
            this.cast_title = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Label19 = new System.Windows.Forms.Label();
            this.tags_main = new System.Windows.Forms.ComboBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.AutonextCast = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.selectedAccount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.wikiLinkLabel1 = new nicoView2.sub.WikiLinkLabel();
            this.button2 = new System.Windows.Forms.Button();
            this.castList = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.GroupBox17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.count)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waku_Delay)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // is_charity
            // 
            this.is_charity.AutoSize = true;
            this.is_charity.Location = new System.Drawing.Point(314, 40);
            this.is_charity.Name = "is_charity";
            this.is_charity.Size = new System.Drawing.Size(82, 16);
            this.is_charity.TabIndex = 40;
            this.is_charity.Text = "ニコニコ募金";
            this.is_charity.UseVisualStyleBackColor = true;
            this.is_charity.Visible = false;
            // 
            // GroupBox17
            // 
            this.GroupBox17.Controls.Add(this.optionalCategories);
            this.GroupBox17.Controls.Add(this.max_quality);
            this.GroupBox17.Controls.Add(this.label18);
            this.GroupBox17.Controls.Add(this.community_only);
            this.GroupBox17.Controls.Add(this.ad_enable);
            this.GroupBox17.Controls.Add(this.label13);
            this.GroupBox17.Controls.Add(this.label10);
            this.GroupBox17.Controls.Add(this.label12);
            this.GroupBox17.Controls.Add(this.label17);
            this.GroupBox17.Controls.Add(this.label9);
            this.GroupBox17.Controls.Add(this.autocast_kupa);
            this.GroupBox17.Controls.Add(this.timeshift_enabled);
            this.GroupBox17.Controls.Add(this.isQuotable);
            this.GroupBox17.Controls.Add(this.isAutoCommentFilterEnabled);
            this.GroupBox17.Controls.Add(this.Label88);
            this.GroupBox17.Controls.Add(this.tags6_lock);
            this.GroupBox17.Controls.Add(this.tags3_lock);
            this.GroupBox17.Controls.Add(this.tags5_lock);
            this.GroupBox17.Controls.Add(this.tags2_lock);
            this.GroupBox17.Controls.Add(this.tags4_lock);
            this.GroupBox17.Controls.Add(this.tags1_lock);
            this.GroupBox17.Controls.Add(this.tags6);
            this.GroupBox17.Controls.Add(this.tags5);
            this.GroupBox17.Controls.Add(this.tags3);
            this.GroupBox17.Controls.Add(this.tags4);
            this.GroupBox17.Controls.Add(this.tags2);
            this.GroupBox17.Controls.Add(this.tags1);
            this.GroupBox17.Controls.Add(this.label8);
            this.GroupBox17.Controls.Add(this.count);
            this.GroupBox17.Controls.Add(this.button5);
            this.GroupBox17.Controls.Add(this.button4);
            this.GroupBox17.Controls.Add(this.button3);
            this.GroupBox17.Controls.Add(this.waku_Delay);
            this.GroupBox17.Controls.Add(this.label6);
            this.GroupBox17.Controls.Add(this.Cast_label);
            this.GroupBox17.Controls.Add(this.label4);
            this.GroupBox17.Controls.Add(this.label3);
            this.GroupBox17.Controls.Add(this.NoReUse);
            this.GroupBox17.Controls.Add(this.livetaglockall);
            this.GroupBox17.Controls.Add(this.Button56);
            this.GroupBox17.Controls.Add(this.label7);
            this.GroupBox17.Controls.Add(this.label2);
            this.GroupBox17.Controls.Add(this.Label14);
            this.GroupBox17.Controls.Add(this.is_charity);
            this.GroupBox17.Controls.Add(this.default_community);
            this.GroupBox17.Controls.Add(this.Button11);
            this.GroupBox17.Controls.Add(this.Label111);
            this.GroupBox17.Controls.Add(this.Label23);
            this.GroupBox17.Controls.Add(this.description);
            this.GroupBox17.Controls.Add(this.Label40);
            this.GroupBox17.Controls.Add(this.cast_title);
            this.GroupBox17.Controls.Add(this.label11);
            this.GroupBox17.Controls.Add(this.Label19);
            this.GroupBox17.Controls.Add(this.tags_main);
            this.GroupBox17.Controls.Add(this.Label5);
            this.GroupBox17.Controls.Add(this.AutonextCast);
            this.GroupBox17.Dock = System.Windows.Forms.DockStyle.Right;
            this.GroupBox17.Location = new System.Drawing.Point(117, 0);
            this.GroupBox17.Name = "GroupBox17";
            this.GroupBox17.Size = new System.Drawing.Size(548, 352);
            this.GroupBox17.TabIndex = 39;
            this.GroupBox17.TabStop = false;
            this.GroupBox17.Text = "自動枠取り";
            // 
            // optionalCategories
            // 
            this.optionalCategories.FormattingEnabled = true;
            this.optionalCategories.ItemHeight = 12;
            this.optionalCategories.Location = new System.Drawing.Point(352, 91);
            this.optionalCategories.Name = "optionalCategories";
            this.optionalCategories.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.optionalCategories.Size = new System.Drawing.Size(189, 52);
            this.optionalCategories.TabIndex = 60;
            // 
            // max_quality
            // 
            this.max_quality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.max_quality.FormattingEnabled = true;
            this.max_quality.Items.AddRange(new object[] {
            "6Mbps/720p",
            "2Mbps/450p",
            "1Mbps/450p",
            "384kbps/288p"});
            this.max_quality.Location = new System.Drawing.Point(78, 38);
            this.max_quality.Name = "max_quality";
            this.max_quality.Size = new System.Drawing.Size(158, 20);
            this.max_quality.TabIndex = 57;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(9, 41);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 55;
            this.label18.Text = "配信画質";
            // 
            // community_only
            // 
            this.community_only.BackColor = System.Drawing.Color.LightGray;
            this.community_only.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.community_only.ButtonBackColor = System.Drawing.Color.Navy;
            this.community_only.ButtonFont = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.community_only.Checked = false;
            this.community_only.Location = new System.Drawing.Point(489, 152);
            this.community_only.Margin = new System.Windows.Forms.Padding(0);
            this.community_only.Name = "community_only";
            this.community_only.OffColor = System.Drawing.Color.LightGray;
            this.community_only.OffText = "";
            this.community_only.OnColor = System.Drawing.Color.LightGreen;
            this.community_only.OnText = "";
            this.community_only.Size = new System.Drawing.Size(48, 24);
            this.community_only.TabIndex = 54;
            // 
            // ad_enable
            // 
            this.ad_enable.BackColor = System.Drawing.Color.LightGray;
            this.ad_enable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ad_enable.ButtonBackColor = System.Drawing.Color.Navy;
            this.ad_enable.ButtonFont = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ad_enable.Checked = false;
            this.ad_enable.Location = new System.Drawing.Point(489, 177);
            this.ad_enable.Margin = new System.Windows.Forms.Padding(0);
            this.ad_enable.Name = "ad_enable";
            this.ad_enable.OffColor = System.Drawing.Color.LightGray;
            this.ad_enable.OffText = "";
            this.ad_enable.OnColor = System.Drawing.Color.LightGreen;
            this.ad_enable.OnText = "";
            this.ad_enable.Size = new System.Drawing.Size(48, 24);
            this.ad_enable.TabIndex = 54;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(411, 159);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(76, 12);
            this.label13.TabIndex = 53;
            this.label13.Text = "コミュ限定";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(411, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 53;
            this.label10.Text = "広告";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label12.Location = new System.Drawing.Point(415, 261);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 24);
            this.label12.TabIndex = 53;
            this.label12.Text = "タイムシフト\r\n     を残す";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(409, 292);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 12);
            this.label17.TabIndex = 53;
            this.label17.Text = "スタートまでする\r\n";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(411, 209);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 12);
            this.label9.TabIndex = 53;
            this.label9.Text = "自動フィルター";
            // 
            // autocast_kupa
            // 
            this.autocast_kupa.BackColor = System.Drawing.Color.LightGray;
            this.autocast_kupa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.autocast_kupa.ButtonBackColor = System.Drawing.Color.Navy;
            this.autocast_kupa.ButtonFont = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.autocast_kupa.Checked = false;
            this.autocast_kupa.Location = new System.Drawing.Point(489, 283);
            this.autocast_kupa.Margin = new System.Windows.Forms.Padding(0);
            this.autocast_kupa.Name = "autocast_kupa";
            this.autocast_kupa.OffColor = System.Drawing.Color.LightGray;
            this.autocast_kupa.OffText = "";
            this.autocast_kupa.OnColor = System.Drawing.Color.LightGreen;
            this.autocast_kupa.OnText = "";
            this.autocast_kupa.Size = new System.Drawing.Size(48, 24);
            this.autocast_kupa.TabIndex = 52;
            // 
            // timeshift_enabled
            // 
            this.timeshift_enabled.BackColor = System.Drawing.Color.LightGray;
            this.timeshift_enabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.timeshift_enabled.ButtonBackColor = System.Drawing.Color.Navy;
            this.timeshift_enabled.ButtonFont = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.timeshift_enabled.Checked = false;
            this.timeshift_enabled.Location = new System.Drawing.Point(489, 258);
            this.timeshift_enabled.Margin = new System.Windows.Forms.Padding(0);
            this.timeshift_enabled.Name = "timeshift_enabled";
            this.timeshift_enabled.OffColor = System.Drawing.Color.LightGray;
            this.timeshift_enabled.OffText = "";
            this.timeshift_enabled.OnColor = System.Drawing.Color.LightGreen;
            this.timeshift_enabled.OnText = "";
            this.timeshift_enabled.Size = new System.Drawing.Size(48, 24);
            this.timeshift_enabled.TabIndex = 52;
            // 
            // isQuotable
            // 
            this.isQuotable.BackColor = System.Drawing.Color.LightGray;
            this.isQuotable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.isQuotable.ButtonBackColor = System.Drawing.Color.Navy;
            this.isQuotable.ButtonFont = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.isQuotable.Checked = false;
            this.isQuotable.Location = new System.Drawing.Point(489, 227);
            this.isQuotable.Margin = new System.Windows.Forms.Padding(0);
            this.isQuotable.Name = "isQuotable";
            this.isQuotable.OffColor = System.Drawing.Color.LightGray;
            this.isQuotable.OffText = "";
            this.isQuotable.OnColor = System.Drawing.Color.LightGreen;
            this.isQuotable.OnText = "";
            this.isQuotable.Size = new System.Drawing.Size(48, 24);
            this.isQuotable.TabIndex = 52;
            // 
            // isAutoCommentFilterEnabled
            // 
            this.isAutoCommentFilterEnabled.BackColor = System.Drawing.Color.LightGray;
            this.isAutoCommentFilterEnabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.isAutoCommentFilterEnabled.ButtonBackColor = System.Drawing.Color.Navy;
            this.isAutoCommentFilterEnabled.ButtonFont = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.isAutoCommentFilterEnabled.Checked = false;
            this.isAutoCommentFilterEnabled.Location = new System.Drawing.Point(489, 202);
            this.isAutoCommentFilterEnabled.Margin = new System.Windows.Forms.Padding(0);
            this.isAutoCommentFilterEnabled.Name = "isAutoCommentFilterEnabled";
            this.isAutoCommentFilterEnabled.OffColor = System.Drawing.Color.LightGray;
            this.isAutoCommentFilterEnabled.OffText = "";
            this.isAutoCommentFilterEnabled.OnColor = System.Drawing.Color.LightGreen;
            this.isAutoCommentFilterEnabled.OnText = "";
            this.isAutoCommentFilterEnabled.Size = new System.Drawing.Size(48, 24);
            this.isAutoCommentFilterEnabled.TabIndex = 52;
            // 
            // Label88
            // 
            this.Label88.AutoSize = true;
            this.Label88.Location = new System.Drawing.Point(9, 298);
            this.Label88.Name = "Label88";
            this.Label88.Size = new System.Drawing.Size(51, 12);
            this.Label88.TabIndex = 18;
            this.Label88.Text = "<br>不要";
            // 
            // tags6_lock
            // 
            this.tags6_lock.AutoSize = true;
            this.tags6_lock.Location = new System.Drawing.Point(356, 215);
            this.tags6_lock.Name = "tags6_lock";
            this.tags6_lock.Size = new System.Drawing.Size(15, 14);
            this.tags6_lock.TabIndex = 51;
            this.tags6_lock.UseVisualStyleBackColor = true;
            // 
            // tags3_lock
            // 
            this.tags3_lock.AutoSize = true;
            this.tags3_lock.Location = new System.Drawing.Point(356, 192);
            this.tags3_lock.Name = "tags3_lock";
            this.tags3_lock.Size = new System.Drawing.Size(15, 14);
            this.tags3_lock.TabIndex = 51;
            this.tags3_lock.UseVisualStyleBackColor = true;
            // 
            // tags5_lock
            // 
            this.tags5_lock.AutoSize = true;
            this.tags5_lock.Location = new System.Drawing.Point(253, 215);
            this.tags5_lock.Name = "tags5_lock";
            this.tags5_lock.Size = new System.Drawing.Size(15, 14);
            this.tags5_lock.TabIndex = 51;
            this.tags5_lock.UseVisualStyleBackColor = true;
            // 
            // tags2_lock
            // 
            this.tags2_lock.AutoSize = true;
            this.tags2_lock.Location = new System.Drawing.Point(253, 192);
            this.tags2_lock.Name = "tags2_lock";
            this.tags2_lock.Size = new System.Drawing.Size(15, 14);
            this.tags2_lock.TabIndex = 51;
            this.tags2_lock.UseVisualStyleBackColor = true;
            // 
            // tags4_lock
            // 
            this.tags4_lock.AutoSize = true;
            this.tags4_lock.Location = new System.Drawing.Point(148, 214);
            this.tags4_lock.Name = "tags4_lock";
            this.tags4_lock.Size = new System.Drawing.Size(15, 14);
            this.tags4_lock.TabIndex = 51;
            this.tags4_lock.UseVisualStyleBackColor = true;
            // 
            // tags1_lock
            // 
            this.tags1_lock.AutoSize = true;
            this.tags1_lock.Location = new System.Drawing.Point(148, 192);
            this.tags1_lock.Name = "tags1_lock";
            this.tags1_lock.Size = new System.Drawing.Size(15, 14);
            this.tags1_lock.TabIndex = 51;
            this.tags1_lock.UseVisualStyleBackColor = true;
            // 
            // tags6
            // 
            this.tags6.Location = new System.Drawing.Point(284, 211);
            this.tags6.Name = "tags6";
            this.tags6.Size = new System.Drawing.Size(66, 19);
            this.tags6.TabIndex = 50;
            // 
            // tags5
            // 
            this.tags5.Location = new System.Drawing.Point(181, 211);
            this.tags5.Name = "tags5";
            this.tags5.Size = new System.Drawing.Size(66, 19);
            this.tags5.TabIndex = 50;
            // 
            // tags3
            // 
            this.tags3.Location = new System.Drawing.Point(284, 189);
            this.tags3.Name = "tags3";
            this.tags3.Size = new System.Drawing.Size(66, 19);
            this.tags3.TabIndex = 50;
            // 
            // tags4
            // 
            this.tags4.Location = new System.Drawing.Point(76, 212);
            this.tags4.Name = "tags4";
            this.tags4.Size = new System.Drawing.Size(66, 19);
            this.tags4.TabIndex = 50;
            // 
            // tags2
            // 
            this.tags2.Location = new System.Drawing.Point(180, 189);
            this.tags2.Name = "tags2";
            this.tags2.Size = new System.Drawing.Size(66, 19);
            this.tags2.TabIndex = 50;
            // 
            // tags1
            // 
            this.tags1.Location = new System.Drawing.Point(76, 189);
            this.tags1.Name = "tags1";
            this.tags1.Size = new System.Drawing.Size(66, 19);
            this.tags1.TabIndex = 50;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "タグの指定";
            // 
            // count
            // 
            this.count.Location = new System.Drawing.Point(337, 237);
            this.count.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.count.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.count.Name = "count";
            this.count.Size = new System.Drawing.Size(65, 19);
            this.count.TabIndex = 48;
            this.count.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.count.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(447, 11);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(64, 23);
            this.button5.TabIndex = 47;
            this.button5.Text = "削除";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(383, 11);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(65, 23);
            this.button4.TabIndex = 46;
            this.button4.Text = "更新";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button3_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(319, 11);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(65, 23);
            this.button3.TabIndex = 46;
            this.button3.Text = "追加";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // waku_Delay
            // 
            this.waku_Delay.Location = new System.Drawing.Point(284, 317);
            this.waku_Delay.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.waku_Delay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.waku_Delay.Name = "waku_Delay";
            this.waku_Delay.Size = new System.Drawing.Size(60, 19);
            this.waku_Delay.TabIndex = 44;
            this.waku_Delay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 12);
            this.label6.TabIndex = 44;
            this.label6.Text = "ラベル";
            // 
            // Cast_label
            // 
            this.Cast_label.Location = new System.Drawing.Point(78, 13);
            this.Cast_label.Name = "Cast_label";
            this.Cast_label.Size = new System.Drawing.Size(235, 19);
            this.Cast_label.TabIndex = 45;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(350, 320);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 12);
            this.label4.TabIndex = 44;
            this.label4.Text = "秒(1～60)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(138, 321);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 12);
            this.label3.TabIndex = 44;
            this.label3.Text = "次枠の取得開始までの秒数";
            // 
            // NoReUse
            // 
            this.NoReUse.AutoSize = true;
            this.NoReUse.Checked = true;
            this.NoReUse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NoReUse.Location = new System.Drawing.Point(78, 167);
            this.NoReUse.Name = "NoReUse";
            this.NoReUse.Size = new System.Drawing.Size(158, 16);
            this.NoReUse.TabIndex = 41;
            this.NoReUse.Text = "初回のみタグを引き継がない";
            this.NoReUse.UseVisualStyleBackColor = true;
            this.NoReUse.CheckedChanged += new System.EventHandler(this.reuse_CheckedChanged);
            // 
            // livetaglockall
            // 
            this.livetaglockall.AutoSize = true;
            this.livetaglockall.Location = new System.Drawing.Point(242, 164);
            this.livetaglockall.Name = "livetaglockall";
            this.livetaglockall.Size = new System.Drawing.Size(166, 16);
            this.livetaglockall.TabIndex = 41;
            this.livetaglockall.Text = "リスナーにタグ編集をさせません";
            this.livetaglockall.UseVisualStyleBackColor = true;
            // 
            // Button56
            // 
            this.Button56.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Button56.Image = global::nicoView2.Properties.Resources.nico_on;
            this.Button56.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Button56.Location = new System.Drawing.Point(439, 312);
            this.Button56.Name = "Button56";
            this.Button56.Size = new System.Drawing.Size(106, 30);
            this.Button56.TabIndex = 31;
            this.Button56.Text = "枠取り開始";
            this.Button56.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Button56.UseVisualStyleBackColor = true;
            this.Button56.Click += new System.EventHandler(this.Button56_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(317, 239);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 39;
            this.label7.Text = "回";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 12);
            this.label2.TabIndex = 39;
            this.label2.Text = "タグ";
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.Location = new System.Drawing.Point(411, 232);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(53, 12);
            this.Label14.TabIndex = 39;
            this.Label14.Text = "引用許可";
            // 
            // default_community
            // 
            this.default_community.DisplayMember = "comuName";
            this.default_community.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.default_community.FormattingEnabled = true;
            this.default_community.Location = new System.Drawing.Point(77, 65);
            this.default_community.Name = "default_community";
            this.default_community.Size = new System.Drawing.Size(273, 20);
            this.default_community.TabIndex = 37;
            this.default_community.ValueMember = "name";
            this.default_community.SelectedIndexChanged += new System.EventHandler(this.default_community_SelectedIndexChanged);
            // 
            // Button11
            // 
            this.Button11.Location = new System.Drawing.Point(445, 62);
            this.Button11.Name = "Button11";
            this.Button11.Size = new System.Drawing.Size(96, 23);
            this.Button11.TabIndex = 36;
            this.Button11.Text = "コミュ一覧取得";
            this.Button11.UseVisualStyleBackColor = true;
            this.Button11.Click += new System.EventHandler(this.Button11_Click);
            // 
            // Label111
            // 
            this.Label111.AutoSize = true;
            this.Label111.Location = new System.Drawing.Point(517, 107);
            this.Label111.Name = "Label111";
            this.Label111.Size = new System.Drawing.Size(0, 12);
            this.Label111.TabIndex = 34;
            // 
            // Label23
            // 
            this.Label23.Location = new System.Drawing.Point(8, 264);
            this.Label23.Name = "Label23";
            this.Label23.Size = new System.Drawing.Size(63, 34);
            this.Label23.TabIndex = 19;
            this.Label23.Text = "詳細(最大1000文字)";
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(76, 263);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.description.Size = new System.Drawing.Size(327, 49);
            this.description.TabIndex = 22;
            // 
            // Label40
            // 
            this.Label40.AutoSize = true;
            this.Label40.Location = new System.Drawing.Point(7, 239);
            this.Label40.Name = "Label40";
            this.Label40.Size = new System.Drawing.Size(40, 12);
            this.Label40.TabIndex = 18;
            this.Label40.Text = "タイトル";
            // 
            // cast_title
            // 
            this.cast_title.Location = new System.Drawing.Point(76, 237);
            this.cast_title.Name = "cast_title";
            this.cast_title.Size = new System.Drawing.Size(232, 19);
            this.cast_title.TabIndex = 21;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(282, 95);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 12);
            this.label11.TabIndex = 6;
            this.label11.Text = "サブカテゴリ";
            // 
            // Label19
            // 
            this.Label19.AutoSize = true;
            this.Label19.Location = new System.Drawing.Point(8, 95);
            this.Label19.Name = "Label19";
            this.Label19.Size = new System.Drawing.Size(39, 12);
            this.Label19.TabIndex = 6;
            this.Label19.Text = "カテゴリ";
            // 
            // tags_main
            // 
            this.tags_main.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tags_main.FormattingEnabled = true;
            this.tags_main.Items.AddRange(new object[] {
            "一般(その他)",
            "政治",
            "動物",
            "料理",
            "演奏してみた",
            "歌ってみた",
            "踊ってみた",
            "描いてみた",
            "講座",
            "ゲーム",
            "動画紹介",
            "R18"});
            this.tags_main.Location = new System.Drawing.Point(78, 92);
            this.tags_main.Name = "tags_main";
            this.tags_main.Size = new System.Drawing.Size(190, 20);
            this.tags_main.TabIndex = 23;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(8, 68);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(63, 12);
            this.Label5.TabIndex = 5;
            this.Label5.Text = "コミュニティー";
            // 
            // AutonextCast
            // 
            this.AutonextCast.AutoSize = true;
            this.AutonextCast.Location = new System.Drawing.Point(9, 320);
            this.AutonextCast.Name = "AutonextCast";
            this.AutonextCast.Size = new System.Drawing.Size(123, 16);
            this.AutonextCast.TabIndex = 33;
            this.AutonextCast.Text = "次枠予約(保存なし)";
            this.AutonextCast.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(563, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 23);
            this.button1.TabIndex = 41;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.selectedAccount);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.wikiLinkLabel1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 352);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(665, 31);
            this.panel1.TabIndex = 43;
            // 
            // selectedAccount
            // 
            this.selectedAccount.AutoSize = true;
            this.selectedAccount.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selectedAccount.ForeColor = System.Drawing.Color.MediumBlue;
            this.selectedAccount.Location = new System.Drawing.Point(140, 10);
            this.selectedAccount.Name = "selectedAccount";
            this.selectedAccount.Size = new System.Drawing.Size(91, 12);
            this.selectedAccount.TabIndex = 45;
            this.selectedAccount.Text = "現在のアカウント";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 45;
            this.label1.Text = "現在のアカウント";
            // 
            // wikiLinkLabel1
            // 
            this.wikiLinkLabel1.AutoSize = true;
            this.wikiLinkLabel1.ContentTitle = "自動枠取り";
            this.wikiLinkLabel1.Location = new System.Drawing.Point(10, 10);
            this.wikiLinkLabel1.Name = "wikiLinkLabel1";
            this.wikiLinkLabel1.Size = new System.Drawing.Size(17, 12);
            this.wikiLinkLabel1.TabIndex = 44;
            this.wikiLinkLabel1.TabStop = true;
            this.wikiLinkLabel1.Text = "？";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new System.Drawing.Point(464, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(93, 23);
            this.button2.TabIndex = 42;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // castList
            // 
            this.castList.DisplayMember = "DisplayMember";
            this.castList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.castList.FormattingEnabled = true;
            this.castList.ItemHeight = 12;
            this.castList.Location = new System.Drawing.Point(0, 21);
            this.castList.Name = "castList";
            this.castList.Size = new System.Drawing.Size(117, 331);
            this.castList.TabIndex = 46;
            this.castList.SelectedIndexChanged += new System.EventHandler(this.castList_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.castList);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(117, 352);
            this.panel2.TabIndex = 47;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button8);
            this.panel3.Controls.Add(this.button7);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(117, 21);
            this.panel3.TabIndex = 47;
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.Location = new System.Drawing.Point(94, 0);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(22, 21);
            this.button8.TabIndex = 0;
            this.button8.Text = "↓";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button7.Location = new System.Drawing.Point(74, 0);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(22, 21);
            this.button7.TabIndex = 0;
            this.button7.Text = "↑";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // FrmMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(665, 383);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.GroupBox17);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMaster";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自動枠取り";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMaster_FormClosing);
            this.GroupBox17.ResumeLayout(false);
            this.GroupBox17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.count)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waku_Delay)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal GroupBox GroupBox17;
        internal Label Label14;
        internal ComboBox default_community;
        internal Button Button11;
        internal Label Label111;
        internal Label Label23;
        internal TextBox description;
        internal Label Label88;
        internal Label Label40;
        internal TextBox cast_title;
        internal Label Label19;
        internal ComboBox tags_main;
        internal Label Label5;
        internal Button Button56;
        private Button button1;
        private Panel panel1;
        private Button button2;
        internal CheckBox AutonextCast;
        private CheckBox livetaglockall;
        private CheckBox NoReUse;
        internal Label label2;
        private WikiLinkLabel wikiLinkLabel1;
        private NumericUpDown waku_Delay;
        private Label label4;
        private Label label3;
        private Button button5;
        private Button button4;
        private Button button3;
        private Label label6;
        private TextBox Cast_label;
        private ListBox castList;
        private NumericUpDown count;
        internal Label label7;
        private CheckBox tags3_lock;
        private CheckBox tags2_lock;
        private CheckBox tags1_lock;
        private TextBox tags3;
        private TextBox tags2;
        private TextBox tags1;
        private Label label8;
        private CheckBox tags6_lock;
        private CheckBox tags5_lock;
        private CheckBox tags4_lock;
        private TextBox tags6;
        private TextBox tags5;
        private TextBox tags4;
        private ToggleSwitch isAutoCommentFilterEnabled;
        private Label label9;
        private ToggleSwitch ad_enable;
        private ToggleSwitch community_only;
        private Label label13;
        private Label label10;
        private Label label12;
        private ToggleSwitch timeshift_enabled;
        private Label label17;
        private ToggleSwitch autocast_kupa;
        private Panel panel2;
        private Panel panel3;
        private Button button8;
        private Button button7;
        internal Label label18;
        private ComboBox max_quality;
        private ToggleSwitch isQuotable;
        private Label selectedAccount;
        private Label label1;
        private ListBox optionalCategories;
        internal Label label11;
    }
}
