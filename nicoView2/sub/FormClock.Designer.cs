namespace nicoView2.sub
{
    partial class FormClock
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.背景色BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.通常文字色NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分前文字色5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フォントFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.アンケートビュアーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.enqpanel = new System.Windows.Forms.Panel();
            this.enqlist = new System.Windows.Forms.ListBox();
            this.enqTitle = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.enqpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ContextMenuStrip = this.contextMenuStrip1;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "0：00";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormClock_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormClock_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.背景色BToolStripMenuItem,
            this.通常文字色NToolStripMenuItem,
            this.分前文字色5ToolStripMenuItem,
            this.フォントFToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripComboBox1,
            this.アンケートビュアーToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 150);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 背景色BToolStripMenuItem
            // 
            this.背景色BToolStripMenuItem.Name = "背景色BToolStripMenuItem";
            this.背景色BToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.背景色BToolStripMenuItem.Text = "背景色(&B)";
            // 
            // 通常文字色NToolStripMenuItem
            // 
            this.通常文字色NToolStripMenuItem.Name = "通常文字色NToolStripMenuItem";
            this.通常文字色NToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.通常文字色NToolStripMenuItem.Text = "通常文字色(&N)";
            this.通常文字色NToolStripMenuItem.Click += new System.EventHandler(this.通常文字色NToolStripMenuItem_Click);
            // 
            // 分前文字色5ToolStripMenuItem
            // 
            this.分前文字色5ToolStripMenuItem.Name = "分前文字色5ToolStripMenuItem";
            this.分前文字色5ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.分前文字色5ToolStripMenuItem.Text = "5分前文字色(&5)";
            this.分前文字色5ToolStripMenuItem.Click += new System.EventHandler(this.分前文字色5ToolStripMenuItem_Click);
            // 
            // フォントFToolStripMenuItem
            // 
            this.フォントFToolStripMenuItem.Name = "フォントFToolStripMenuItem";
            this.フォントFToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.フォントFToolStripMenuItem.Text = "フォント(&F)";
            this.フォントFToolStripMenuItem.Click += new System.EventHandler(this.フォントFToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "経過時間",
            "残り時間"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(121, 26);
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // アンケートビュアーToolStripMenuItem
            // 
            this.アンケートビュアーToolStripMenuItem.Name = "アンケートビュアーToolStripMenuItem";
            this.アンケートビュアーToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.アンケートビュアーToolStripMenuItem.Text = "アンケートビュアー";
            this.アンケートビュアーToolStripMenuItem.Click += new System.EventHandler(this.アンケートビュアーToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // enqpanel
            // 
            this.enqpanel.Controls.Add(this.enqlist);
            this.enqpanel.Controls.Add(this.enqTitle);
            this.enqpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.enqpanel.Location = new System.Drawing.Point(0, 53);
            this.enqpanel.Name = "enqpanel";
            this.enqpanel.Size = new System.Drawing.Size(853, 126);
            this.enqpanel.TabIndex = 1;
            this.enqpanel.Visible = false;
            // 
            // enqlist
            // 
            this.enqlist.BackColor = System.Drawing.Color.White;
            this.enqlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.enqlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enqlist.FormattingEnabled = true;
            this.enqlist.ItemHeight = 12;
            this.enqlist.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.enqlist.Location = new System.Drawing.Point(0, 21);
            this.enqlist.Name = "enqlist";
            this.enqlist.Size = new System.Drawing.Size(853, 105);
            this.enqlist.TabIndex = 1;
            this.enqlist.DoubleClick += new System.EventHandler(this.enqlist_DoubleClick);
            // 
            // enqTitle
            // 
            this.enqTitle.AutoSize = true;
            this.enqTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.enqTitle.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.enqTitle.Location = new System.Drawing.Point(0, 0);
            this.enqTitle.Name = "enqTitle";
            this.enqTitle.Size = new System.Drawing.Size(60, 21);
            this.enqTitle.TabIndex = 0;
            this.enqTitle.Text = "label2";
            // 
            // FormClock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(853, 179);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.enqpanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormClock";
            this.Text = "ももいろクロック";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClock_FormClosing);
            this.Load += new System.EventHandler(this.FormClock_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormClock_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormClock_MouseMove);
            this.Resize += new System.EventHandler(this.FormClock_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.enqpanel.ResumeLayout(false);
            this.enqpanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 背景色BToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 通常文字色NToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 分前文字色5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem フォントFToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripMenuItem アンケートビュアーToolStripMenuItem;
        private System.Windows.Forms.Panel enqpanel;
        private System.Windows.Forms.ListBox enqlist;
        private System.Windows.Forms.Label enqTitle;
    }
}
