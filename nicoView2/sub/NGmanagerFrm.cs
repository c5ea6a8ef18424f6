using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GartaRex;

namespace nicoView2.sub
{
    /// <summary>
    /// NG管理: the NG list of the current community (bufferedDataGridView1, hidden when no
    /// broadcast is open) and the NG list used for every broadcast (nglist.xml), one row per rule
    /// (kind and text); rows are added, edited and deleted in the grids. OK hands the lists back.
    /// </summary>
    public class NGmanagerFrm : Form
    {
        public BufferedDataGridView bufferedDataGridView1;
        private BufferedDataGridView commentCheckGridView;
        private Label castLabel;
        private CheckBox useNG;
        /// <summary>
        /// Row to select once the form is shown; -1 means none.
        /// </summary>
        private int _newIndex = -1;

        public NGmanagerFrm()
        {
            castLabel = new Label { Text = "この放送(コミュニティ)のNG", Location = new Point(8, 8), AutoSize = true };
            bufferedDataGridView1 = NewGrid(new Point(8, 26));
            Label allLabel = new Label { Text = "すべての放送のNG", Location = new Point(8, 214), AutoSize = true };
            commentCheckGridView = NewGrid(new Point(8, 232));
            useNG = new CheckBox { Text = "コミュニティ毎のNGを使う", Location = new Point(8, 418), AutoSize = true };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(246, 444), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(327, 444), Size = new Size(75, 23) };
            // The caption follows the grid, so hiding the community grid hides its label too.
            bufferedDataGridView1.VisibleChanged += (s, e) => castLabel.Visible = bufferedDataGridView1.Visible;
            Controls.AddRange(new Control[] { castLabel, bufferedDataGridView1, allLabel, commentCheckGridView, useNG, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "NG管理";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(410, 475);
        }

        private static BufferedDataGridView NewGrid(Point location)
        {
            BufferedDataGridView grid = new BufferedDataGridView
            {
                Location = location,
                Size = new Size(394, 180),
                RowHeadersVisible = false,
                AllowUserToAddRows = true,
                AllowUserToDeleteRows = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            };
            DataGridViewComboBoxColumn type = new DataGridViewComboBoxColumn { HeaderText = "種類", Width = 90 };
            // The kinds offered are the enum names, so GetRows can parse them back with
            // Enum.Parse.
            type.Items.AddRange(Enum.GetNames(typeof(NGClient.TYPE)));
            grid.Columns.Add(type);
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "内容", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            return grid;
        }

        private static void SetRows(DataGridView grid, IEnumerable<NGClient> list)
        {
            grid.Rows.Clear();
            foreach (NGClient c in list)
            {
                // The option has no column; it rides in the row's Tag so it survives editing.
                grid.Rows[grid.Rows.Add(c.type.ToString(), c.source)].Tag = c.option;
            }
        }

        /// <summary>
        /// The rules in the grid; rows without a kind or a text are left out.
        /// </summary>
        private static NGClient[] GetRows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow && r.Cells[0].Value != null && !string.IsNullOrEmpty(r.Cells[1].Value as string))
                .Select(r => new NGClient(
                    (NGClient.TYPE)Enum.Parse(typeof(NGClient.TYPE), (string)r.Cells[0].Value),
                    r.Tag is NGClient.OPTION ? (NGClient.OPTION)r.Tag : NGClient.OPTION.部分一致,
                    (string)r.Cells[1].Value))
                .ToArray();
        }

        public void setCommentCheckListData(CommentCheck checker)
        {
            SetRows(commentCheckGridView, checker.list);
        }

        public void updateCommentCheckListData(CommentCheck checker)
        {
            // Replaces the whole list with the grid's rows.
            checker.list = new List<NGClient>(GetRows(commentCheckGridView));
        }

        /// <summary>
        /// Shows the community's rules and adds the one being registered (source of kind typ),
        /// selected, unless the list has it already.
        /// </summary>
        public void setListData(NGClient[] list, string source, NGClient.TYPE typ)
        {
            SetRows(bufferedDataGridView1, list);
            int index = bufferedDataGridView1.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow && (string)r.Cells[0].Value == typ.ToString() && (string)r.Cells[1].Value == source)
                .Select(r => r.Index).DefaultIfEmpty(-1).First();
            if (index < 0)
            {
                index = bufferedDataGridView1.Rows.Add(typ.ToString(), source);
                // A newly added rule gets 部分一致.
                bufferedDataGridView1.Rows[index].Tag = NGClient.OPTION.部分一致;
            }
            // Selection waits for OnShown.
            _newIndex = index;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Skipped when the community grid is hidden, that is, when no broadcast is open.
            if (_newIndex >= 0 && bufferedDataGridView1.Visible)
            {
                // Puts the cursor on the text of the registered rule.
                bufferedDataGridView1.CurrentCell = bufferedDataGridView1.Rows[_newIndex].Cells[1];
            }
        }

        public NGClient[] getListData()
        {
            return GetRows(bufferedDataGridView1);
        }

        public void setSetting(AppSetting setting)
        {
            useNG.Checked = setting.useNG;
        }

        public void getSetting(AppSetting setting)
        {
            setting.useNG = useNG.Checked;
        }
    }
}
