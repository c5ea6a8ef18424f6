namespace nicoView2
{
	public partial class SettingColor : System.Windows.Forms.Form
	{
		private void button15_Click(object sender, System.EventArgs e)
		{
			string directoryName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			this.PluginPath.Text = directoryName + "\\plugins";
			System.Windows.Forms.MessageBox.Show("初期化しました。OKをクリックして設定画面を閉じた後にやります！アンコちゃんを再起動させてください。");
		}

		private void BroadCasterMode_CheckedChanged(object sender, System.EventArgs e)
		{
			bool flag = !this._setting.BroadCasterMode && this.BroadCasterMode.Checked;
			if (flag)
			{
				System.Windows.Forms.MessageBox.Show(this, "設定を有効にしました。OKボタンで一度設定画面を閉じてから開きなおしてください");
			}
		}

		private void remoteOffExtend_CheckedChanged(object sender, System.EventArgs e)
		{
			this.remoteOffKeyword.Enabled = this.remoteOffExtend.Checked;
			this.remoteOffPermitUser_unei.Enabled = this.remoteOffExtend.Checked;
		}

		private void useCustomPath_CheckedChanged(object sender, System.EventArgs e)
		{
			this.groupBox19.Enabled = this.useCustomPath.Checked;
		}

		private void useUsrTexColor_CheckedChanged(object sender, System.EventArgs e)
		{
			bool flag = !this._setting.useUsrTexColor && this.useUsrTexColor.Checked;
			if (flag)
			{
				System.Windows.Forms.MessageBox.Show(this, "背景が黒の場合は、この設定を有効にすると文字が標準で黒になりますので見えなくなります。");
			}
		}

		private void useCloudbackup_CheckedChanged(object sender, System.EventArgs e)
		{
			this.Cloudbackup.Enabled = this.useCloudbackup.Checked;
		}

		private void allBackup_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.CheckBox checkBox = (System.Windows.Forms.CheckBox)sender;
			bool flag = checkBox.Name.Equals("allBackup");
			if (flag)
			{
				bool @checked = this.allBackup.Checked;
				if (@checked)
				{
					this.Backup1.Checked = false;
					this.Backup2.Checked = false;
					this.Backup3.Checked = false;
					this.Backup4.Checked = false;
					this.Backup5.Checked = false;
				}
			}
			else
			{
				bool checked2 = checkBox.Checked;
				if (checked2)
				{
					this.allBackup.Checked = false;
				}
			}
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this._host.OpenLink("https://drive.google.com/#my-drive", this._host.CurrentCast.accountList_User.cookieSourceInfo.browserName, this._host.CurrentCast.accountList_User.cookieSourceInfo.profileId);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			bool flag = System.IO.File.Exists(Utility.BACKUPUTIL);
			if (flag)
			{
				System.Diagnostics.Process.Start(Utility.BACKUPUTIL);
			}
		}

		private void フォントToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			bool flag = this.bufferedDataGridView1.SelectedRows.Count == 0;
			if (!flag)
			{
				SettingColor._chattest chat = this.getChat(this.bufferedDataGridView1.SelectedRows[0].Index);
				try
				{
					System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
					fontDialog.Font = chat.font;
					fontDialog.ShowEffects = true;
					fontDialog.ShowColor = false;
					fontDialog.ShowApply = false;
					fontDialog.ScriptsOnly = false;
					bool flag2 = fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel;
					if (!flag2)
					{
						chat.font = fontDialog.Font;
						bool flag3 = chat.font != null;
						if (flag3)
						{
							this.bufferedDataGridView1.SelectedRows[0].DefaultCellStyle.Font = chat.font;
						}
					}
				}
				catch
				{
				}
			}
		}

		private void NoNGShareLevelColor_CheckedChanged(object sender, System.EventArgs e)
		{
			this.label46.Enabled = !this.NoNGShareLevelColor.Checked;
			this.NGShareLineWitdh.Enabled = !this.NoNGShareLevelColor.Checked;
		}

		private void NoticeMessages_multi_CheckedChanged(object sender, System.EventArgs e)
		{
			this.NoticeMessages_enable.Enabled = this.NoticeMessages_multi.Checked;
		}

		private void BroadCasterMode_ToggleChange(object sender, nicoView2.sub.ToggleSwitchEventArgs e)
		{
			bool newValue = e.newValue;
			if (newValue)
			{
				this.BroadCasterMode_Label.ForeColor = this.label74.ForeColor;
				this.BroadCasterMode_Label.Text = "すべての機能がつかえます";
				bool flag = !this._setting.BroadCasterMode && this.BroadCasterMode.Checked;
				if (flag)
				{
					System.Windows.Forms.MessageBox.Show(this, "設定を有効にしました。OKボタンで一度設定画面を閉じてから開きなおしてください");
				}
			}
			else
			{
				this.BroadCasterMode_Label.ForeColor = System.Drawing.Color.Red;
				this.BroadCasterMode_Label.Text = "視聴のみに必要な機能だけが使えます";
			}
		}

		private void DispInfoLast1Min_delay_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			this.DispInfoLast1Min_delay_min.Text = ((this.DispInfoLast1Min_delay.Value == 0) ? "1" : "0");
			this.DispInfoLast1Min_delay_sec.Text = ((this.DispInfoLast1Min_delay.Value == 0) ? "00" : (60 - this.DispInfoLast1Min_delay.Value).ToString("00"));
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
