using System;
using System.Windows.Forms;

namespace nicoView2.sub
{
    /// <summary>
    /// カラムの見出しと寄せを変えるダイアログ (コメント欄の見出しクリック)
    /// </summary>
    public class colHeaderForm : Form
    {
        public TextBox TextBox1;
        public RadioButton RadioButton1;
        public RadioButton RadioButton4;
        public RadioButton RadioButton2;
        public RadioButton RadioButton3;
        public RadioButton header_left;
        public RadioButton header_center;
        public RadioButton header_right;
        public RadioButton header_notset;
        private Label label1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button button_ok;
        private Button button_cancel;

        public colHeaderForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RadioButton1 = new System.Windows.Forms.RadioButton();
            this.RadioButton4 = new System.Windows.Forms.RadioButton();
            this.RadioButton2 = new System.Windows.Forms.RadioButton();
            this.RadioButton3 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.header_left = new System.Windows.Forms.RadioButton();
            this.header_center = new System.Windows.Forms.RadioButton();
            this.header_right = new System.Windows.Forms.RadioButton();
            this.header_notset = new System.Windows.Forms.RadioButton();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "見出し";
            // 
            // TextBox1
            // 
            this.TextBox1.Location = new System.Drawing.Point(60, 12);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(190, 19);
            this.TextBox1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RadioButton1);
            this.groupBox1.Controls.Add(this.RadioButton4);
            this.groupBox1.Controls.Add(this.RadioButton2);
            this.groupBox1.Controls.Add(this.RadioButton3);
            this.groupBox1.Location = new System.Drawing.Point(12, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(238, 44);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "セルの寄せ";
            // 
            // RadioButton1
            // 
            this.RadioButton1.AutoSize = true;
            this.RadioButton1.Location = new System.Drawing.Point(6, 18);
            this.RadioButton1.Name = "RadioButton1";
            this.RadioButton1.Size = new System.Drawing.Size(32, 16);
            this.RadioButton1.TabIndex = 0;
            this.RadioButton1.Text = "左";
            this.RadioButton1.UseVisualStyleBackColor = true;
            // 
            // RadioButton4
            // 
            this.RadioButton4.AutoSize = true;
            this.RadioButton4.Location = new System.Drawing.Point(60, 18);
            this.RadioButton4.Name = "RadioButton4";
            this.RadioButton4.Size = new System.Drawing.Size(44, 16);
            this.RadioButton4.TabIndex = 1;
            this.RadioButton4.Text = "中央";
            this.RadioButton4.UseVisualStyleBackColor = true;
            // 
            // RadioButton2
            // 
            this.RadioButton2.AutoSize = true;
            this.RadioButton2.Location = new System.Drawing.Point(126, 18);
            this.RadioButton2.Name = "RadioButton2";
            this.RadioButton2.Size = new System.Drawing.Size(32, 16);
            this.RadioButton2.TabIndex = 2;
            this.RadioButton2.Text = "右";
            this.RadioButton2.UseVisualStyleBackColor = true;
            // 
            // RadioButton3
            // 
            this.RadioButton3.AutoSize = true;
            this.RadioButton3.Location = new System.Drawing.Point(170, 18);
            this.RadioButton3.Name = "RadioButton3";
            this.RadioButton3.Size = new System.Drawing.Size(68, 16);
            this.RadioButton3.TabIndex = 3;
            this.RadioButton3.Text = "指定なし";
            this.RadioButton3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.header_left);
            this.groupBox2.Controls.Add(this.header_center);
            this.groupBox2.Controls.Add(this.header_right);
            this.groupBox2.Controls.Add(this.header_notset);
            this.groupBox2.Location = new System.Drawing.Point(12, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(238, 44);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "見出しの寄せ";
            // 
            // header_left
            // 
            this.header_left.AutoSize = true;
            this.header_left.Location = new System.Drawing.Point(6, 18);
            this.header_left.Name = "header_left";
            this.header_left.Size = new System.Drawing.Size(32, 16);
            this.header_left.TabIndex = 0;
            this.header_left.Text = "左";
            this.header_left.UseVisualStyleBackColor = true;
            // 
            // header_center
            // 
            this.header_center.AutoSize = true;
            this.header_center.Location = new System.Drawing.Point(60, 18);
            this.header_center.Name = "header_center";
            this.header_center.Size = new System.Drawing.Size(44, 16);
            this.header_center.TabIndex = 1;
            this.header_center.Text = "中央";
            this.header_center.UseVisualStyleBackColor = true;
            // 
            // header_right
            // 
            this.header_right.AutoSize = true;
            this.header_right.Location = new System.Drawing.Point(126, 18);
            this.header_right.Name = "header_right";
            this.header_right.Size = new System.Drawing.Size(32, 16);
            this.header_right.TabIndex = 2;
            this.header_right.Text = "右";
            this.header_right.UseVisualStyleBackColor = true;
            // 
            // header_notset
            // 
            this.header_notset.AutoSize = true;
            this.header_notset.Location = new System.Drawing.Point(170, 18);
            this.header_notset.Name = "header_notset";
            this.header_notset.Size = new System.Drawing.Size(68, 16);
            this.header_notset.TabIndex = 3;
            this.header_notset.Text = "指定なし";
            this.header_notset.UseVisualStyleBackColor = true;
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_ok.Location = new System.Drawing.Point(94, 142);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 4;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(175, 142);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 5;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // colHeaderForm
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(262, 177);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.TextBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "colHeaderForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "カラムの設定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
