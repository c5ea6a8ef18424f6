namespace sukebetuWindow
{
    partial class log
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文字色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文字色縁ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.背景ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.透過度ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.不透明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.背景透明化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フォントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.縁取りToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.背景色を有効にするToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ニックネームで改行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.表示項目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.サムネイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.座席ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コメント番号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.プロフィール名IDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.メッセージToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PremiumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コマンドToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.放送が切り替わったらクリアToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.経過時間ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.常に前ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.Timer2 = new System.Windows.Forms.Timer(this.components);
            this.ツイッター風ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContextMenuStrip1
            // 
            this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.色ToolStripMenuItem,
            this.透過度ToolStripMenuItem,
            this.フォントToolStripMenuItem,
            this.縁取りToolStripMenuItem,
            this.背景色を有効にするToolStripMenuItem,
            this.ニックネームで改行ToolStripMenuItem,
            this.ToolStripSeparator4,
            this.表示項目ToolStripMenuItem,
            this.ToolStripSeparator2,
            this.ツイッター風ToolStripMenuItem,
            this.放送が切り替わったらクリアToolStripMenuItem,
            this.経過時間ToolStripMenuItem,
            this.常に前ToolStripMenuItem,
            this.ToolStripSeparator1,
            this.閉じるToolStripMenuItem});
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.Size = new System.Drawing.Size(233, 308);
            // 
            // 色ToolStripMenuItem
            // 
            this.色ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文字色ToolStripMenuItem,
            this.文字色縁ToolStripMenuItem,
            this.背景ToolStripMenuItem});
            this.色ToolStripMenuItem.Name = "色ToolStripMenuItem";
            this.色ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.色ToolStripMenuItem.Text = "色";
            // 
            // 文字色ToolStripMenuItem
            // 
            this.文字色ToolStripMenuItem.Name = "文字色ToolStripMenuItem";
            this.文字色ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.文字色ToolStripMenuItem.Text = "文字色";
            // 
            // 文字色縁ToolStripMenuItem
            // 
            this.文字色縁ToolStripMenuItem.Name = "文字色縁ToolStripMenuItem";
            this.文字色縁ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.文字色縁ToolStripMenuItem.Text = "文字色（縁）";
            // 
            // 背景ToolStripMenuItem
            // 
            this.背景ToolStripMenuItem.Name = "背景ToolStripMenuItem";
            this.背景ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.背景ToolStripMenuItem.Text = "背景";
            // 
            // 透過度ToolStripMenuItem
            // 
            this.透過度ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.不透明ToolStripMenuItem,
            this.ToolStripMenuItem2,
            this.ToolStripMenuItem3,
            this.ToolStripMenuItem4,
            this.ToolStripMenuItem5,
            this.ToolStripMenuItem6,
            this.ToolStripMenuItem7,
            this.ToolStripMenuItem8,
            this.ToolStripMenuItem9,
            this.ToolStripMenuItem10,
            this.ToolStripMenuItem11,
            this.ToolStripMenuItem12,
            this.ToolStripMenuItem13,
            this.ToolStripMenuItem14,
            this.背景透明化ToolStripMenuItem});
            this.透過度ToolStripMenuItem.Name = "透過度ToolStripMenuItem";
            this.透過度ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.透過度ToolStripMenuItem.Text = "不透明度";
            // 
            // 不透明ToolStripMenuItem
            // 
            this.不透明ToolStripMenuItem.Name = "不透明ToolStripMenuItem";
            this.不透明ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.不透明ToolStripMenuItem.Text = "100/不透明";
            // 
            // ToolStripMenuItem2
            // 
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            this.ToolStripMenuItem2.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem2.Text = "95";
            // 
            // ToolStripMenuItem3
            // 
            this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            this.ToolStripMenuItem3.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem3.Text = "90";
            // 
            // ToolStripMenuItem4
            // 
            this.ToolStripMenuItem4.Name = "ToolStripMenuItem4";
            this.ToolStripMenuItem4.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem4.Text = "85";
            // 
            // ToolStripMenuItem5
            // 
            this.ToolStripMenuItem5.Name = "ToolStripMenuItem5";
            this.ToolStripMenuItem5.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem5.Text = "80";
            // 
            // ToolStripMenuItem6
            // 
            this.ToolStripMenuItem6.Name = "ToolStripMenuItem6";
            this.ToolStripMenuItem6.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem6.Text = "75";
            // 
            // ToolStripMenuItem7
            // 
            this.ToolStripMenuItem7.Name = "ToolStripMenuItem7";
            this.ToolStripMenuItem7.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem7.Text = "70";
            // 
            // ToolStripMenuItem8
            // 
            this.ToolStripMenuItem8.Name = "ToolStripMenuItem8";
            this.ToolStripMenuItem8.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem8.Text = "65";
            // 
            // ToolStripMenuItem9
            // 
            this.ToolStripMenuItem9.Name = "ToolStripMenuItem9";
            this.ToolStripMenuItem9.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem9.Text = "60";
            // 
            // ToolStripMenuItem10
            // 
            this.ToolStripMenuItem10.Name = "ToolStripMenuItem10";
            this.ToolStripMenuItem10.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem10.Text = "55";
            // 
            // ToolStripMenuItem11
            // 
            this.ToolStripMenuItem11.Name = "ToolStripMenuItem11";
            this.ToolStripMenuItem11.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem11.Text = "50";
            // 
            // ToolStripMenuItem12
            // 
            this.ToolStripMenuItem12.Name = "ToolStripMenuItem12";
            this.ToolStripMenuItem12.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem12.Text = "45";
            // 
            // ToolStripMenuItem13
            // 
            this.ToolStripMenuItem13.Name = "ToolStripMenuItem13";
            this.ToolStripMenuItem13.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem13.Text = "40";
            // 
            // ToolStripMenuItem14
            // 
            this.ToolStripMenuItem14.Name = "ToolStripMenuItem14";
            this.ToolStripMenuItem14.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem14.Text = "35";
            // 
            // 背景透明化ToolStripMenuItem
            // 
            this.背景透明化ToolStripMenuItem.Name = "背景透明化ToolStripMenuItem";
            this.背景透明化ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.背景透明化ToolStripMenuItem.Text = "背景透明化";
            // 
            // フォントToolStripMenuItem
            // 
            this.フォントToolStripMenuItem.Name = "フォントToolStripMenuItem";
            this.フォントToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.フォントToolStripMenuItem.Text = "フォント";
            // 
            // 縁取りToolStripMenuItem
            // 
            this.縁取りToolStripMenuItem.Name = "縁取りToolStripMenuItem";
            this.縁取りToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.縁取りToolStripMenuItem.Text = "縁取り";
            // 
            // 背景色を有効にするToolStripMenuItem
            // 
            this.背景色を有効にするToolStripMenuItem.Name = "背景色を有効にするToolStripMenuItem";
            this.背景色を有効にするToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.背景色を有効にするToolStripMenuItem.Text = "背景色を有効にする";
            // 
            // ニックネームで改行ToolStripMenuItem
            // 
            this.ニックネームで改行ToolStripMenuItem.Name = "ニックネームで改行ToolStripMenuItem";
            this.ニックネームで改行ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.ニックネームで改行ToolStripMenuItem.Text = "ニックネームで改行";
            this.ニックネームで改行ToolStripMenuItem.Visible = false;
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(229, 6);
            // 
            // 表示項目ToolStripMenuItem
            // 
            this.表示項目ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.サムネイルToolStripMenuItem,
            this.座席ToolStripMenuItem,
            this.コメント番号ToolStripMenuItem,
            this.名前ToolStripMenuItem,
            this.プロフィール名IDToolStripMenuItem,
            this.メッセージToolStripMenuItem,
            this.PremiumToolStripMenuItem,
            this.コマンドToolStripMenuItem});
            this.表示項目ToolStripMenuItem.Name = "表示項目ToolStripMenuItem";
            this.表示項目ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.表示項目ToolStripMenuItem.Text = "表示項目";
            // 
            // サムネイルToolStripMenuItem
            // 
            this.サムネイルToolStripMenuItem.Checked = true;
            this.サムネイルToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.サムネイルToolStripMenuItem.Name = "サムネイルToolStripMenuItem";
            this.サムネイルToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.サムネイルToolStripMenuItem.Text = "サムネイル";
            // 
            // 座席ToolStripMenuItem
            // 
            this.座席ToolStripMenuItem.Name = "座席ToolStripMenuItem";
            this.座席ToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.座席ToolStripMenuItem.Text = "座席";
            this.座席ToolStripMenuItem.Visible = false;
            // 
            // コメント番号ToolStripMenuItem
            // 
            this.コメント番号ToolStripMenuItem.Name = "コメント番号ToolStripMenuItem";
            this.コメント番号ToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.コメント番号ToolStripMenuItem.Text = "コメント番号";
            // 
            // 名前ToolStripMenuItem
            // 
            this.名前ToolStripMenuItem.Name = "名前ToolStripMenuItem";
            this.名前ToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.名前ToolStripMenuItem.Text = "名前";
            // 
            // プロフィール名IDToolStripMenuItem
            // 
            this.プロフィール名IDToolStripMenuItem.Name = "プロフィール名IDToolStripMenuItem";
            this.プロフィール名IDToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.プロフィール名IDToolStripMenuItem.Text = "プロフィール名/ID";
            // 
            // メッセージToolStripMenuItem
            // 
            this.メッセージToolStripMenuItem.Checked = true;
            this.メッセージToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.メッセージToolStripMenuItem.Name = "メッセージToolStripMenuItem";
            this.メッセージToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.メッセージToolStripMenuItem.Text = "メッセージ";
            // 
            // PremiumToolStripMenuItem
            // 
            this.PremiumToolStripMenuItem.Name = "PremiumToolStripMenuItem";
            this.PremiumToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.PremiumToolStripMenuItem.Text = "premium";
            // 
            // コマンドToolStripMenuItem
            // 
            this.コマンドToolStripMenuItem.Name = "コマンドToolStripMenuItem";
            this.コマンドToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.コマンドToolStripMenuItem.Text = "コマンド";
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(229, 6);
            // 
            // 放送が切り替わったらクリアToolStripMenuItem
            // 
            this.放送が切り替わったらクリアToolStripMenuItem.Name = "放送が切り替わったらクリアToolStripMenuItem";
            this.放送が切り替わったらクリアToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.放送が切り替わったらクリアToolStripMenuItem.Text = "放送が切り替わったらクリア";
            // 
            // 経過時間ToolStripMenuItem
            // 
            this.経過時間ToolStripMenuItem.Name = "経過時間ToolStripMenuItem";
            this.経過時間ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.経過時間ToolStripMenuItem.Text = "経過時間";
            // 
            // 常に前ToolStripMenuItem
            // 
            this.常に前ToolStripMenuItem.Name = "常に前ToolStripMenuItem";
            this.常に前ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.常に前ToolStripMenuItem.Text = "常に前";
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(229, 6);
            // 
            // 閉じるToolStripMenuItem
            // 
            this.閉じるToolStripMenuItem.Name = "閉じるToolStripMenuItem";
            this.閉じるToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.閉じるToolStripMenuItem.Text = "閉じる";
            // 
            // ListBox1
            // 
            this.ListBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ListBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListBox1.CausesValidation = false;
            this.ListBox1.ContextMenuStrip = this.ContextMenuStrip1;
            this.ListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ListBox1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ListBox1.ForeColor = System.Drawing.Color.Black;
            this.ListBox1.FormattingEnabled = true;
            this.ListBox1.ItemHeight = 19;
            this.ListBox1.Location = new System.Drawing.Point(0, 0);
            this.ListBox1.Margin = new System.Windows.Forms.Padding(0);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.ListBox1.Size = new System.Drawing.Size(284, 263);
            this.ListBox1.TabIndex = 1;
            this.ListBox1.TabStop = false;
            this.ListBox1.UseTabStops = false;
            this.ListBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListBox1_DrawItem);
            this.ListBox1.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ListBox1_MeasureItem);
            this.ListBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseDoubleClick);
            this.ListBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseDown);
            this.ListBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseMove);
            this.ListBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseUp);
            // 
            // Timer1
            // 
            this.Timer1.Interval = 2000;
            // 
            // Timer2
            // 
            this.Timer2.Enabled = true;
            this.Timer2.Interval = 1000;
            this.Timer2.Tick += new System.EventHandler(this.Timer2_Tick);
            // 
            // ツイッター風ToolStripMenuItem
            // 
            this.ツイッター風ToolStripMenuItem.Name = "ツイッター風ToolStripMenuItem";
            this.ツイッター風ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.ツイッター風ToolStripMenuItem.Text = "ツイッター風";
            // 
            // log
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 263);
            this.ControlBox = false;
            this.Controls.Add(this.ListBox1);
            this.Name = "log";
            this.Text = "透ける別ウインドウ";
            this.ContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.ContextMenuStrip ContextMenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem 色ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 文字色ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 文字色縁ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 背景ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 透過度ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 不透明ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem2;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem3;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem4;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem5;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem6;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem7;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem8;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem9;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem10;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem11;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem12;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem13;
        internal System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem14;
        internal System.Windows.Forms.ToolStripMenuItem 背景透明化ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem フォントToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 縁取りToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 背景色を有効にするToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        internal System.Windows.Forms.ToolStripMenuItem 表示項目ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem サムネイルToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 座席ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem コメント番号ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 名前ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem プロフィール名IDToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem メッセージToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem PremiumToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem コマンドToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        internal System.Windows.Forms.ToolStripMenuItem 放送が切り替わったらクリアToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 経過時間ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 常に前ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem 閉じるToolStripMenuItem;
        internal System.Windows.Forms.ListBox ListBox1;
        internal System.Windows.Forms.Timer Timer1;
        internal System.Windows.Forms.Timer Timer2;
        internal System.Windows.Forms.ToolStripMenuItem ニックネームで改行ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ツイッター風ToolStripMenuItem;
    }
}
