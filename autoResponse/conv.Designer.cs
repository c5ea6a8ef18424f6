namespace autoResponse;

public partial class conv
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.DataGridView _DataGridView1;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(conv));
        enqTitle = new System.Windows.Forms.Label();
        Panel1 = new System.Windows.Forms.Panel();
        Label2 = new System.Windows.Forms.Label();
        GroupBox2 = new System.Windows.Forms.GroupBox();
        DataGridView1 = new System.Windows.Forms.DataGridView();
        isNoBSP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        RcvTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ResTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        responseWaitTime_textbox = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ConvItemBindingSource = new System.Windows.Forms.BindingSource(components);
        Panel2 = new System.Windows.Forms.Panel();
        Label1 = new System.Windows.Forms.Label();
        Button1 = new System.Windows.Forms.Button();
        covnenable = new System.Windows.Forms.CheckBox();
        Panel1.SuspendLayout();
        GroupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)DataGridView1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ConvItemBindingSource).BeginInit();
        Panel2.SuspendLayout();
        SuspendLayout();
        // 
        // enqTitle
        // 
        enqTitle.AutoSize = true;
        enqTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(128));
        enqTitle.Location = new System.Drawing.Point(7, 3);
        enqTitle.Name = "enqTitle";
        enqTitle.Size = new System.Drawing.Size(0, 31);
        enqTitle.TabIndex = 3;
        // 
        // Panel1
        // 
        Panel1.Controls.Add(Label2);
        Panel1.Controls.Add(enqTitle);
        Panel1.Dock = System.Windows.Forms.DockStyle.Top;
        Panel1.Location = new System.Drawing.Point(0, 0);
        Panel1.Name = "Panel1";
        Panel1.Size = new System.Drawing.Size(579, 42);
        Panel1.TabIndex = 7;
        // 
        // Label2
        // 
        Label2.AutoSize = true;
        Label2.Location = new System.Drawing.Point(10, 9);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(0, 12);
        Label2.TabIndex = 4;
        // 
        // GroupBox2
        // 
        GroupBox2.Controls.Add(DataGridView1);
        GroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
        GroupBox2.Location = new System.Drawing.Point(0, 42);
        GroupBox2.Name = "GroupBox2";
        GroupBox2.Size = new System.Drawing.Size(579, 170);
        GroupBox2.TabIndex = 11;
        GroupBox2.TabStop = false;
        GroupBox2.Text = "設定";
        // 
        // DataGridView1
        // 
        DataGridView1.AutoGenerateColumns = false;
        DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        DataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { isNoBSP, RcvTextDataGridViewTextBoxColumn, ResTextDataGridViewTextBoxColumn, responseWaitTime_textbox });
        DataGridView1.DataSource = ConvItemBindingSource;
        DataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
        DataGridView1.Location = new System.Drawing.Point(3, 15);
        DataGridView1.Name = "DataGridView1";
        DataGridView1.RowTemplate.Height = 21;
        DataGridView1.Size = new System.Drawing.Size(573, 152);
        DataGridView1.TabIndex = 0;
        // 
        // isNoBSP
        // 
        isNoBSP.DataPropertyName = "isNoBSP";
        isNoBSP.HeaderText = "BSPは無視";
        isNoBSP.Name = "isNoBSP";
        isNoBSP.Width = 50;
        // 
        // RcvTextDataGridViewTextBoxColumn
        // 
        RcvTextDataGridViewTextBoxColumn.DataPropertyName = "rcvText";
        RcvTextDataGridViewTextBoxColumn.HeaderText = "応答文字";
        RcvTextDataGridViewTextBoxColumn.Name = "RcvTextDataGridViewTextBoxColumn";
        RcvTextDataGridViewTextBoxColumn.Width = 200;
        // 
        // ResTextDataGridViewTextBoxColumn
        // 
        ResTextDataGridViewTextBoxColumn.DataPropertyName = "resText";
        ResTextDataGridViewTextBoxColumn.HeaderText = "返答文字";
        ResTextDataGridViewTextBoxColumn.Name = "ResTextDataGridViewTextBoxColumn";
        ResTextDataGridViewTextBoxColumn.Width = 200;
        // 
        // responseWaitTime_textbox
        // 
        responseWaitTime_textbox.DataPropertyName = "responseWaitTime";
        responseWaitTime_textbox.HeaderText = "送信待ち時間";
        responseWaitTime_textbox.Name = "responseWaitTime_textbox";
        // 
        // ConvItemBindingSource
        // 
        ConvItemBindingSource.DataSource = typeof(convItem);
        // 
        // Panel2
        // 
        Panel2.Controls.Add(Label1);
        Panel2.Controls.Add(Button1);
        Panel2.Controls.Add(covnenable);
        Panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
        Panel2.Location = new System.Drawing.Point(0, 212);
        Panel2.Name = "Panel2";
        Panel2.Size = new System.Drawing.Size(579, 29);
        Panel2.TabIndex = 21;
        // 
        // Label1
        // 
        Label1.AutoSize = true;
        Label1.Location = new System.Drawing.Point(172, 8);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(38, 12);
        Label1.TabIndex = 23;
        Label1.Text = "Label1";
        // 
        // Button1
        // 
        Button1.Location = new System.Drawing.Point(77, 3);
        Button1.Name = "Button1";
        Button1.Size = new System.Drawing.Size(75, 23);
        Button1.TabIndex = 22;
        Button1.Text = "放送情報取得";
        Button1.UseVisualStyleBackColor = true;
        // 
        // covnenable
        // 
        covnenable.AutoSize = true;
        covnenable.Location = new System.Drawing.Point(12, 7);
        covnenable.Name = "covnenable";
        covnenable.Size = new System.Drawing.Size(48, 16);
        covnenable.TabIndex = 21;
        covnenable.Text = "有効";
        covnenable.UseVisualStyleBackColor = true;
        // 
        // conv
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(579, 241);
        Controls.Add(GroupBox2);
        Controls.Add(Panel2);
        Controls.Add(Panel1);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "conv";
        Text = "自動応答";
        Panel1.ResumeLayout(false);
        Panel1.PerformLayout();
        GroupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)DataGridView1).EndInit();
        ((System.ComponentModel.ISupportInitialize)ConvItemBindingSource).EndInit();
        Panel2.ResumeLayout(false);
        Panel2.PerformLayout();
        ResumeLayout(false);

    }

    internal virtual System.Windows.Forms.Label enqTitle { get; set; }

    internal virtual System.Windows.Forms.Panel Panel1 { get; set; }

    internal virtual System.Windows.Forms.GroupBox GroupBox2 { get; set; }

    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn TitleDataGridViewTextBoxColumn { get; set; }

    internal virtual System.Windows.Forms.Panel Panel2 { get; set; }

    internal virtual System.Windows.Forms.CheckBox covnenable { get; set; }

    internal virtual System.Windows.Forms.DataGridView DataGridView1
    {
        get
        {
            return _DataGridView1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            var convitemEventHandler = new System.Windows.Forms.DataGridViewCellEventHandler(DataGridView1_CellValueChanged);
            if (_DataGridView1 is object)
            {
                _DataGridView1.CellValueChanged -= convitemEventHandler;
            }

            _DataGridView1 = value;
            if (_DataGridView1 is object)
            {
                _DataGridView1.CellValueChanged += convitemEventHandler;
            }
        }
    }

    internal virtual System.Windows.Forms.BindingSource ConvItemBindingSource { get; set; }

    internal virtual System.Windows.Forms.DataGridViewCheckBoxColumn isNoBSP { get; set; }

    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn RcvTextDataGridViewTextBoxColumn { get; set; }

    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn ResTextDataGridViewTextBoxColumn { get; set; }

    internal virtual System.Windows.Forms.Button Button1 { get; set; }

    internal virtual System.Windows.Forms.Label Label1 { get; set; }

    internal virtual System.Windows.Forms.Label Label2 { get; set; }

    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn responseWaitTime_textbox { get; set; }
}
