/*
 * Lists each entry of the settings' ExcludePlugins as a grid row whose Tag is that PluginSelector,
 * so every later step edits the same selector objects. A row is matched to a loaded plug-in when
 * the plug-in's ToString() equals the selector's classname. The caller sets setting and plugins,
 * then calls MakeList before showing the form, and calls SaveList afterwards to keep the edits.
 * The load button raises LoadPlugin for each selected row and then checks plugins again to see
 * whether the load took effect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using valrodexPlugin2;

namespace nicoView2
{
    /// <summary>
    /// The plug-in manager: one row per plug-in class in the settings' list, where the user picks
    /// which are loaded at start and the menu group each is shown in. "読み込む" loads the selected
    /// plug-in now through the LoadPlugin event. The rows go back into the settings only by SaveList.
    /// </summary>
    public class pluginSetting : Form
    {
        /// <summary>
        /// Raised once per selected row that is not yet loaded; the row is marked as loaded only if
        /// plugins holds a matching plug-in once the handlers return.
        /// </summary>
        public event EventHandler<PluginLoadEventArgs> LoadPlugin;

        public List<IPlugin> plugins { get; set; }
        public AppSetting setting { get; set; }

        private readonly DataGridView grid;
        private readonly Button loadButton;

        public pluginSetting()
        {
            Text = "プラグイン管理";
            Size = new Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "use", HeaderText = "起動時に読み込む", FillWeight = 20 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "name", HeaderText = "名前", ReadOnly = true, FillWeight = 30 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "group", HeaderText = "分類", FillWeight = 20 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "state", HeaderText = "状態", ReadOnly = true, FillWeight = 15 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "location", HeaderText = "場所", ReadOnly = true, FillWeight = 40 });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            loadButton = new Button { Text = "読み込む", AutoSize = true };
            loadButton.Click += loadButton_Click;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(loadButton);

            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// A null plugins list or null entries count as nothing loaded.
        /// </summary>
        private bool IsLoaded(PluginSelector ps)
        {
            return plugins != null && plugins.Any(p => p != null && p.ToString() == ps.classname);
        }

        /// <summary>Fills the rows from the settings' plug-in list.</summary>
        public void MakeList()
        {
            grid.Rows.Clear();
            if (setting == null || setting.ExcludePlugins == null) return;
            foreach (var ps in setting.ExcludePlugins)
            {
                var p = plugins?.FirstOrDefault(c => c != null && c.ToString() == ps.classname);
                // The first cell is the inverse of exclude, so a selector with exclude false
                // starts ticked; without a loaded plug-in the name falls back to the selector's
                // own ToString().
                int row = grid.Rows.Add(!ps.exclude, p != null ? p.Name : ps.ToString(), ps.group, IsLoaded(ps) ? "読込済" : "未読込", ps.location);
                // SaveList and the load button cast every row's Tag back to PluginSelector, so
                // rows must only come from this method.
                grid.Rows[row].Tag = ps;
                if (p != null) grid.Rows[row].Cells["name"].ToolTipText = p.Description;
            }
        }

        /// <summary>Writes the choices of the rows back into the settings' plug-in list.</summary>
        public void SaveList()
        {
            // Commits a cell still being edited; without it the last tick or typed group would not
            // be in Value yet and would be lost.
            grid.EndEdit();
            foreach (DataGridViewRow row in grid.Rows)
            {
                var ps = (PluginSelector)row.Tag;
                // An unset tick box counts as unticked, so exclude becomes true; a cleared group
                // cell is stored as an empty string rather than null.
                ps.exclude = !(bool)(row.Cells["use"].Value ?? false);
                ps.group = (string)row.Cells["group"].Value ?? "";
            }
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                var ps = (PluginSelector)row.Tag;
                // Skipping loaded rows keeps a plug-in from being loaded twice.
                if (IsLoaded(ps)) continue;
                LoadPlugin?.Invoke(this, new PluginLoadEventArgs(ps));
                if (IsLoaded(ps))
                {
                    row.Cells["state"].Value = "読込済";
                    // Ticking the box means a later SaveList also loads this plug-in at start.
                    row.Cells["use"].Value = true;
                }
            }
        }
    }
}
