namespace nicoView2
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.liveTabpanel = new System.Windows.Forms.Panel();
            this.live_tabControl = new System.Windows.Forms.TabControl();
            this.Main_splitContainer = new System.Windows.Forms.SplitContainer();
            this.chatGridView1 = new nicoView2.ChatGridView();
            this.ChatRightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.表示フォントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.選んでコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uRLをコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.ユーザ編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コテハン手動登録ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.iDをNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コマンドをNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.単語をNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chatwindow1 = new nicoView2.ChatWindow();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Url_ComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.アカウントselect = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.切断ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.freeextendBtn = new System.Windows.Forms.ToolStripButton();
            this.reservedStatusBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.UrlcontextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.切り取りTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けして接続OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.iDをコピーIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uRLをコピーUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.全て選択AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.PluginToolStripMenuItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.プラグイン管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.プラグイン管理情報をリセットRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.テキスト形式で保存TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xML形式で保存XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ログに保存LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コメントCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ユーザ情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ログ表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.過去一週間ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.データ管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.設定フォルダーを開くFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.プラグインフォルダーを開くPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.放送BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.番組ページを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コミュニティーページを開くLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.配信中の放送に接続NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.枠取りToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.枠取り自動延長WToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.配信終了BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コメントは表示しないAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.すべてを終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.常に手前に表示toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最小化時にタスクバーに表示しないToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.HTMLタグは表示しないtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.複数行コメントをすべて表示toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.統計情報エリア全表示AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.放送切り替えタブToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ビューの項目設定VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.コメント入力CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.リスナーリストLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.検索FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.時計TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ツールTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を取得NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.サムネイルTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.プロフィールから取得しないToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.NG共有ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.なしToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.弱ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.強ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最強ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.表示設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.プラグイン設定PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.エラーレポート送信しないで自動的に再起動するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.プラグインPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.公式Wikiを開くWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.不具合報告をするRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.プラグインを入手ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.プラグイン導入方法ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ウインドウを非表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginLoader = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.liveTabpanel.SuspendLayout();
            this.Main_splitContainer.Panel1.SuspendLayout();
            this.Main_splitContainer.Panel2.SuspendLayout();
            this.Main_splitContainer.SuspendLayout();
            this.ChatRightClickMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.UrlcontextMenu.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.PluginToolStripMenuItem.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.toolStripContainer1_BottomToolStripPanel_ControlAdded);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.Main_splitContainer);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.liveTabpanel);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(584, 474);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(584, 499);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.toolStripContainer1_TopToolStripPanel_ControlAdded);
            // 
            // liveTabpanel
            // 
            this.liveTabpanel.Controls.Add(this.live_tabControl);
            this.liveTabpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.liveTabpanel.Location = new System.Drawing.Point(0, 0);
            this.liveTabpanel.Name = "liveTabpanel";
            this.liveTabpanel.Size = new System.Drawing.Size(584, 18);
            this.liveTabpanel.TabIndex = 1;
            // 
            // live_tabControl
            // 
            this.live_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.live_tabControl.ItemSize = new System.Drawing.Size(80, 18);
            this.live_tabControl.Location = new System.Drawing.Point(0, 0);
            this.live_tabControl.Name = "live_tabControl";
            this.live_tabControl.SelectedIndex = 0;
            this.live_tabControl.ShowToolTips = true;
            this.live_tabControl.Size = new System.Drawing.Size(584, 18);
            this.live_tabControl.TabIndex = 0;
            // 
            // Main_splitContainer
            // 
            this.Main_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Main_splitContainer.Location = new System.Drawing.Point(0, 18);
            this.Main_splitContainer.Name = "Main_splitContainer";
            this.Main_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // Main_splitContainer.Panel1
            // 
            this.Main_splitContainer.Panel1.Controls.Add(this.chatGridView1);
            // 
            // Main_splitContainer.Panel2
            // 
            this.Main_splitContainer.Panel2.Controls.Add(this.chatwindow1);
            this.Main_splitContainer.Panel2Collapsed = true;
            this.Main_splitContainer.Size = new System.Drawing.Size(584, 456);
            this.Main_splitContainer.SplitterDistance = 380;
            this.Main_splitContainer.TabIndex = 0;
            this.Main_splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.Main_splitContainer_SplitterMoved);
            // 
            // chatGridView1
            // 
            this.chatGridView1.ContextMenuStrip = this.ChatRightClickMenu;
            this.chatGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatGridView1.Location = new System.Drawing.Point(0, 0);
            this.chatGridView1.Name = "chatGridView1";
            this.chatGridView1.Size = new System.Drawing.Size(584, 456);
            this.chatGridView1.TabIndex = 0;
            this.chatGridView1.DoubleClick += new nicoView2.DoubleClickUserEventHandler(this.chatGridView1_DoubleClick);
            // 
            // ChatRightClickMenu
            // 
            this.ChatRightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.表示フォントToolStripMenuItem,
            this.toolStripSeparator14,
            this.コピーToolStripMenuItem,
            this.選んでコピーToolStripMenuItem,
            this.uRLをコピーToolStripMenuItem,
            this.toolStripSeparator15,
            this.ユーザ編集ToolStripMenuItem,
            this.コテハン手動登録ToolStripMenuItem,
            this.toolStripSeparator16,
            this.iDをNGToolStripMenuItem,
            this.コマンドをNGToolStripMenuItem,
            this.単語をNGToolStripMenuItem});
            this.ChatRightClickMenu.Name = "ChatRightClickMenu";
            this.ChatRightClickMenu.Size = new System.Drawing.Size(211, 220);
            this.ChatRightClickMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ChatRightClickMenu_Opening);
            // 
            // 表示フォントToolStripMenuItem
            // 
            this.表示フォントToolStripMenuItem.Name = "表示フォントToolStripMenuItem";
            this.表示フォントToolStripMenuItem.Text = "表示フォント(&F)...";
            this.表示フォントToolStripMenuItem.Click += new System.EventHandler(this.表示フォントToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Text = "コピー(&C)";
            this.コピーToolStripMenuItem.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 選んでコピーToolStripMenuItem
            // 
            this.選んでコピーToolStripMenuItem.Name = "選んでコピーToolStripMenuItem";
            this.選んでコピーToolStripMenuItem.Text = "選んでコピー(&S)";
            this.選んでコピーToolStripMenuItem.Click += new System.EventHandler(this.選んでコピーToolStripMenuItem_Click);
            // 
            // uRLをコピーToolStripMenuItem
            // 
            this.uRLをコピーToolStripMenuItem.Name = "uRLをコピーToolStripMenuItem";
            this.uRLをコピーToolStripMenuItem.Text = "URLをコピー(&U)";
            this.uRLをコピーToolStripMenuItem.Click += new System.EventHandler(this.uRLをコピーToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // ユーザ編集ToolStripMenuItem
            // 
            this.ユーザ編集ToolStripMenuItem.Name = "ユーザ編集ToolStripMenuItem";
            this.ユーザ編集ToolStripMenuItem.Text = "ユーザ編集(&E)...";
            this.ユーザ編集ToolStripMenuItem.Click += new System.EventHandler(this.ユーザ編集ToolStripMenuItem_Click);
            // 
            // コテハン手動登録ToolStripMenuItem
            // 
            this.コテハン手動登録ToolStripMenuItem.Name = "コテハン手動登録ToolStripMenuItem";
            this.コテハン手動登録ToolStripMenuItem.Text = "コテハン手動登録(&K)...";
            this.コテハン手動登録ToolStripMenuItem.Click += new System.EventHandler(this.コテハン手動登録ToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // iDをNGToolStripMenuItem
            // 
            this.iDをNGToolStripMenuItem.Name = "iDをNGToolStripMenuItem";
            this.iDをNGToolStripMenuItem.Text = "IDをNG(&I)";
            this.iDをNGToolStripMenuItem.Click += new System.EventHandler(this.iDをNGToolStripMenuItem_Click);
            // 
            // コマンドをNGToolStripMenuItem
            // 
            this.コマンドをNGToolStripMenuItem.Name = "コマンドをNGToolStripMenuItem";
            this.コマンドをNGToolStripMenuItem.Text = "コマンドをNG(&M)...";
            this.コマンドをNGToolStripMenuItem.Click += new System.EventHandler(this.コマンドをNGToolStripMenuItem_Click);
            // 
            // 単語をNGToolStripMenuItem
            // 
            this.単語をNGToolStripMenuItem.Name = "単語をNGToolStripMenuItem";
            this.単語をNGToolStripMenuItem.Text = "単語をNG(&W)...";
            this.単語をNGToolStripMenuItem.Click += new System.EventHandler(this.単語をNGToolStripMenuItem_Click);
            // 
            // chatwindow1
            // 
            this.chatwindow1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatwindow1.Location = new System.Drawing.Point(0, 0);
            this.chatwindow1.Name = "chatwindow1";
            this.chatwindow1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.Url_ComboBox,
            this.toolStripButton1,
            this.切断ToolStripButton,
            this.アカウントselect,
            this.toolStripSeparator20,
            this.toolStripButton5,
            this.toolStripButton10,
            this.toolStripSeparator21,
            this.toolStripButton13,
            this.freeextendBtn,
            this.reservedStatusBtn,
            this.toolStripButton12});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(578, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(13, 22);
            this.toolStripLabel1.Text = "◆";
            this.toolStripLabel1.ToolTipText = "ツールバーを別窓にする/戻す";
            this.toolStripLabel1.Click += new System.EventHandler(this.toolStripLabel1_Click);
            // 
            // Url_ComboBox
            // 
            this.Url_ComboBox.AutoSize = false;
            this.Url_ComboBox.Name = "Url_ComboBox";
            this.Url_ComboBox.Size = new System.Drawing.Size(250, 23);
            this.Url_ComboBox.ToolTipText = "放送のURLかID (lv/co/ch)";
            this.Url_ComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Url_ComboBox_KeyPress);
            this.Url_ComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Url_ComboBox_KeyUp);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "接続";
            this.toolStripButton1.ToolTipText = "接続 (URLが空なら配信中の放送)";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // アカウントselect
            // 
            this.アカウントselect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.アカウントselect.Name = "アカウントselect";
            this.アカウントselect.Size = new System.Drawing.Size(100, 25);
            this.アカウントselect.ToolTipText = "アカウント";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            // 
            // 切断ToolStripButton
            // 
            this.切断ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.切断ToolStripButton.Name = "切断ToolStripButton";
            this.切断ToolStripButton.Text = "切断";
            this.切断ToolStripButton.ToolTipText = "選んでいる放送を切断(もう一度で表示から消去)";
            this.切断ToolStripButton.Click += new System.EventHandler(this.切断ToolStripButton_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = "別窓";
            this.toolStripButton5.ToolTipText = "この放送を別窓で表示";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Text = "過去ログ";
            this.toolStripButton10.ToolTipText = "この一週間の放送ログ";
            this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton10_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Text = "枠取り";
            this.toolStripButton13.ToolTipText = "枠取り・自動延長";
            this.toolStripButton13.Click += new System.EventHandler(this.枠取り自動延長WToolStripMenuItem_Click);
            // 
            // freeextendBtn
            // 
            this.freeextendBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.freeextendBtn.Name = "freeextendBtn";
            this.freeextendBtn.Text = "延長";
            this.freeextendBtn.ToolTipText = "無料延長";
            this.freeextendBtn.Click += new System.EventHandler(this.freeextendBtn_Click);
            // 
            // reservedStatusBtn
            // 
            this.reservedStatusBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.reservedStatusBtn.Visible = false;
            this.reservedStatusBtn.Name = "reservedStatusBtn";
            this.reservedStatusBtn.Text = "";
            this.reservedStatusBtn.ToolTipText = "クリックで切り替え";
            this.reservedStatusBtn.Click += new System.EventHandler(this.reservedStatus_Click);
            // 
            // toolStripButton12
            // 
            this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton12.Visible = false;
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Text = "toolStripButton12";
            this.toolStripButton12.ToolTipText = "toolStripButton12";
            this.toolStripButton12.Click += new System.EventHandler(this.toolStripButton12_Click);
            // 
            // UrlcontextMenu
            // 
            this.UrlcontextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.切り取りTToolStripMenuItem,
            this.コピーCToolStripMenuItem,
            this.貼り付けPToolStripMenuItem,
            this.貼り付けして接続OToolStripMenuItem,
            this.toolStripSeparator17,
            this.iDをコピーIToolStripMenuItem,
            this.uRLをコピーUToolStripMenuItem,
            this.toolStripSeparator18,
            this.全て選択AToolStripMenuItem});
            this.UrlcontextMenu.Name = "UrlcontextMenu";
            this.UrlcontextMenu.Size = new System.Drawing.Size(181, 164);
            this.UrlcontextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.UrlcontextMenu_Opening);
            // 
            // 切り取りTToolStripMenuItem
            // 
            this.切り取りTToolStripMenuItem.Name = "切り取りTToolStripMenuItem";
            this.切り取りTToolStripMenuItem.Text = "切り取り(&T)";
            this.切り取りTToolStripMenuItem.Click += new System.EventHandler(this.切り取りTToolStripMenuItem_Click);
            // 
            // コピーCToolStripMenuItem
            // 
            this.コピーCToolStripMenuItem.Name = "コピーCToolStripMenuItem";
            this.コピーCToolStripMenuItem.Text = "コピー(&C)";
            this.コピーCToolStripMenuItem.Click += new System.EventHandler(this.コピーCToolStripMenuItem_Click);
            // 
            // 貼り付けPToolStripMenuItem
            // 
            this.貼り付けPToolStripMenuItem.Name = "貼り付けPToolStripMenuItem";
            this.貼り付けPToolStripMenuItem.Text = "貼り付け(&P)";
            this.貼り付けPToolStripMenuItem.Click += new System.EventHandler(this.貼り付けPToolStripMenuItem_Click);
            // 
            // 貼り付けして接続OToolStripMenuItem
            // 
            this.貼り付けして接続OToolStripMenuItem.Name = "貼り付けして接続OToolStripMenuItem";
            this.貼り付けして接続OToolStripMenuItem.Text = "貼り付けして接続(&O)";
            this.貼り付けして接続OToolStripMenuItem.Click += new System.EventHandler(this.貼り付けして接続OToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // iDをコピーIToolStripMenuItem
            // 
            this.iDをコピーIToolStripMenuItem.Name = "iDをコピーIToolStripMenuItem";
            this.iDをコピーIToolStripMenuItem.Text = "IDをコピー(&I)";
            this.iDをコピーIToolStripMenuItem.Click += new System.EventHandler(this.iDをコピーIToolStripMenuItem_Click);
            // 
            // uRLをコピーUToolStripMenuItem
            // 
            this.uRLをコピーUToolStripMenuItem.Name = "uRLをコピーUToolStripMenuItem";
            this.uRLをコピーUToolStripMenuItem.Text = "URLをコピー(&U)";
            this.uRLをコピーUToolStripMenuItem.Click += new System.EventHandler(this.uRLをコピーUToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // 全て選択AToolStripMenuItem
            // 
            this.全て選択AToolStripMenuItem.Name = "全て選択AToolStripMenuItem";
            this.全て選択AToolStripMenuItem.Text = "すべて選択(&A)";
            this.全て選択AToolStripMenuItem.Click += new System.EventHandler(this.全て選択AToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.放送BToolStripMenuItem,
            this.表示VToolStripMenuItem,
            this.ツールTToolStripMenuItem,
            this.プラグインPToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(584, 24);
            this.menuStrip1.TabIndex = 1;
            // 
            // PluginToolStripMenuItem
            // 
            this.PluginToolStripMenuItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.プラグイン管理ToolStripMenuItem,
            this.プラグイン管理情報をリセットRToolStripMenuItem,
            this.toolStripSeparator13});
            this.PluginToolStripMenuItem.Name = "PluginToolStripMenuItem";
            this.PluginToolStripMenuItem.OwnerItem = this.プラグインPToolStripMenuItem;
            this.PluginToolStripMenuItem.Size = new System.Drawing.Size(241, 54);
            this.PluginToolStripMenuItem.Opening += new System.ComponentModel.CancelEventHandler(this.PluginToolStripMenuItem_Opening);
            // 
            // プラグイン管理ToolStripMenuItem
            // 
            this.プラグイン管理ToolStripMenuItem.Name = "プラグイン管理ToolStripMenuItem";
            this.プラグイン管理ToolStripMenuItem.Text = "プラグイン管理(&M)...";
            this.プラグイン管理ToolStripMenuItem.Click += new System.EventHandler(this.プラグイン管理ToolStripMenuItem_Click);
            // 
            // プラグイン管理情報をリセットRToolStripMenuItem
            // 
            this.プラグイン管理情報をリセットRToolStripMenuItem.Name = "プラグイン管理情報をリセットRToolStripMenuItem";
            this.プラグイン管理情報をリセットRToolStripMenuItem.Text = "プラグイン管理情報をリセット(&R)";
            this.プラグイン管理情報をリセットRToolStripMenuItem.Click += new System.EventHandler(this.プラグイン管理情報をリセットRToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.保存SToolStripMenuItem,
            this.テキスト形式で保存TToolStripMenuItem,
            this.xML形式で保存XToolStripMenuItem,
            this.ログに保存LToolStripMenuItem,
            this.toolStripSeparator1,
            this.ログ表示ToolStripMenuItem,
            this.過去一週間ToolStripMenuItem,
            this.データ管理ToolStripMenuItem,
            this.toolStripSeparator2,
            this.設定フォルダーを開くFToolStripMenuItem,
            this.プラグインフォルダーを開くPToolStripMenuItem,
            this.toolStripSeparator3,
            this.終了XToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // 保存SToolStripMenuItem
            // 
            this.保存SToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.保存SToolStripMenuItem.Name = "保存SToolStripMenuItem";
            this.保存SToolStripMenuItem.Text = "保存(&S)";
            this.保存SToolStripMenuItem.Click += new System.EventHandler(this.保存SToolStripMenuItem_Click);
            // 
            // テキスト形式で保存TToolStripMenuItem
            // 
            this.テキスト形式で保存TToolStripMenuItem.Name = "テキスト形式で保存TToolStripMenuItem";
            this.テキスト形式で保存TToolStripMenuItem.Text = "テキスト形式で保存(&T)";
            this.テキスト形式で保存TToolStripMenuItem.Click += new System.EventHandler(this.テキスト形式で保存TToolStripMenuItem_Click);
            // 
            // xML形式で保存XToolStripMenuItem
            // 
            this.xML形式で保存XToolStripMenuItem.Name = "xML形式で保存XToolStripMenuItem";
            this.xML形式で保存XToolStripMenuItem.Text = "XML形式で保存(&X)";
            this.xML形式で保存XToolStripMenuItem.Click += new System.EventHandler(this.xML形式で保存XToolStripMenuItem_Click);
            // 
            // ログに保存LToolStripMenuItem
            // 
            this.ログに保存LToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.コメントCToolStripMenuItem,
            this.ユーザ情報ToolStripMenuItem});
            this.ログに保存LToolStripMenuItem.Name = "ログに保存LToolStripMenuItem";
            this.ログに保存LToolStripMenuItem.Text = "ログに保存(&L)";
            // 
            // コメントCToolStripMenuItem
            // 
            this.コメントCToolStripMenuItem.Checked = true;
            this.コメントCToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.コメントCToolStripMenuItem.Name = "コメントCToolStripMenuItem";
            this.コメントCToolStripMenuItem.Text = "コメント(&C)";
            this.コメントCToolStripMenuItem.Click += new System.EventHandler(this.コメントCToolStripMenuItem_Click);
            // 
            // ユーザ情報ToolStripMenuItem
            // 
            this.ユーザ情報ToolStripMenuItem.Checked = true;
            this.ユーザ情報ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ユーザ情報ToolStripMenuItem.Name = "ユーザ情報ToolStripMenuItem";
            this.ユーザ情報ToolStripMenuItem.Text = "ユーザ情報(&U)";
            this.ユーザ情報ToolStripMenuItem.Click += new System.EventHandler(this.ユーザ情報ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // ログ表示ToolStripMenuItem
            // 
            this.ログ表示ToolStripMenuItem.Name = "ログ表示ToolStripMenuItem";
            this.ログ表示ToolStripMenuItem.Text = "ログ表示(&O)";
            this.ログ表示ToolStripMenuItem.Click += new System.EventHandler(this.ログ表示ToolStripMenuItem_Click);
            // 
            // 過去一週間ToolStripMenuItem
            // 
            this.過去一週間ToolStripMenuItem.Name = "過去一週間ToolStripMenuItem";
            this.過去一週間ToolStripMenuItem.Text = "過去一週間(&W)";
            // 
            // データ管理ToolStripMenuItem
            // 
            this.データ管理ToolStripMenuItem.Name = "データ管理ToolStripMenuItem";
            this.データ管理ToolStripMenuItem.Text = "データ管理(&D)";
            this.データ管理ToolStripMenuItem.Click += new System.EventHandler(this.データ管理ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // 設定フォルダーを開くFToolStripMenuItem
            // 
            this.設定フォルダーを開くFToolStripMenuItem.Name = "設定フォルダーを開くFToolStripMenuItem";
            this.設定フォルダーを開くFToolStripMenuItem.Text = "設定フォルダーを開く(&F)";
            this.設定フォルダーを開くFToolStripMenuItem.Click += new System.EventHandler(this.設定フォルダーを開くFToolStripMenuItem_Click);
            // 
            // プラグインフォルダーを開くPToolStripMenuItem
            // 
            this.プラグインフォルダーを開くPToolStripMenuItem.Name = "プラグインフォルダーを開くPToolStripMenuItem";
            this.プラグインフォルダーを開くPToolStripMenuItem.Text = "プラグインフォルダーを開く(&P)";
            this.プラグインフォルダーを開くPToolStripMenuItem.Click += new System.EventHandler(this.プラグインフォルダーを開くPToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // 放送BToolStripMenuItem
            // 
            this.放送BToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.番組ページを開くToolStripMenuItem,
            this.コミュニティーページを開くLToolStripMenuItem,
            this.toolStripSeparator4,
            this.配信中の放送に接続NToolStripMenuItem,
            this.autoconnectToolStripMenuItem,
            this.枠取りToolStripMenuItem,
            this.コメントは表示しないAToolStripMenuItem,
            this.toolStripSeparator5,
            this.すべてを終了ToolStripMenuItem});
            this.放送BToolStripMenuItem.Name = "放送BToolStripMenuItem";
            this.放送BToolStripMenuItem.Text = "放送(&B)";
            // 
            // 番組ページを開くToolStripMenuItem
            // 
            this.番組ページを開くToolStripMenuItem.Name = "番組ページを開くToolStripMenuItem";
            this.番組ページを開くToolStripMenuItem.Text = "番組ページを開く(&P)";
            this.番組ページを開くToolStripMenuItem.Click += new System.EventHandler(this.番組ページを開くToolStripMenuItem_Click);
            // 
            // コミュニティーページを開くLToolStripMenuItem
            // 
            this.コミュニティーページを開くLToolStripMenuItem.Name = "コミュニティーページを開くLToolStripMenuItem";
            this.コミュニティーページを開くLToolStripMenuItem.Text = "コミュニティーページを開く(&L)";
            this.コミュニティーページを開くLToolStripMenuItem.Click += new System.EventHandler(this.コミュニティーページを開くLToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // 配信中の放送に接続NToolStripMenuItem
            // 
            this.配信中の放送に接続NToolStripMenuItem.Name = "配信中の放送に接続NToolStripMenuItem";
            this.配信中の放送に接続NToolStripMenuItem.Text = "配信中の放送に接続(&N)";
            this.配信中の放送に接続NToolStripMenuItem.Click += new System.EventHandler(this.配信中の放送に接続NToolStripMenuItem_Click);
            // 
            // autoconnectToolStripMenuItem
            // 
            this.autoconnectToolStripMenuItem.Name = "autoconnectToolStripMenuItem";
            this.autoconnectToolStripMenuItem.Text = "自動接続(&U)";
            this.autoconnectToolStripMenuItem.Click += new System.EventHandler(this.autoconnectToolStripMenuItem_Click);
            // 
            // 枠取りToolStripMenuItem
            // 
            this.枠取りToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.枠取り自動延長WToolStripMenuItem,
            this.配信終了BToolStripMenuItem});
            this.枠取りToolStripMenuItem.Name = "枠取りToolStripMenuItem";
            this.枠取りToolStripMenuItem.Text = "枠取り(&W)";
            // 
            // 枠取り自動延長WToolStripMenuItem
            // 
            this.枠取り自動延長WToolStripMenuItem.Name = "枠取り自動延長WToolStripMenuItem";
            this.枠取り自動延長WToolStripMenuItem.Text = "枠取り・自動延長(&W)...";
            this.枠取り自動延長WToolStripMenuItem.Click += new System.EventHandler(this.枠取り自動延長WToolStripMenuItem_Click);
            // 
            // 配信終了BToolStripMenuItem
            // 
            this.配信終了BToolStripMenuItem.Name = "配信終了BToolStripMenuItem";
            this.配信終了BToolStripMenuItem.Text = "配信終了(&B)";
            this.配信終了BToolStripMenuItem.Click += new System.EventHandler(this.配信終了BToolStripMenuItem_Click_1);
            // 
            // コメントは表示しないAToolStripMenuItem
            // 
            this.コメントは表示しないAToolStripMenuItem.Name = "コメントは表示しないAToolStripMenuItem";
            this.コメントは表示しないAToolStripMenuItem.Text = "コメントは表示しない(&A)";
            this.コメントは表示しないAToolStripMenuItem.Click += new System.EventHandler(this.コメントは表示しないAToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // すべてを終了ToolStripMenuItem
            // 
            this.すべてを終了ToolStripMenuItem.Name = "すべてを終了ToolStripMenuItem";
            this.すべてを終了ToolStripMenuItem.Text = "すべての放送を終了(&E)";
            this.すべてを終了ToolStripMenuItem.Click += new System.EventHandler(this.すべてを終了ToolStripMenuItem_Click);
            // 
            // 表示VToolStripMenuItem
            // 
            this.表示VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.常に手前に表示toolStripMenuItem,
            this.最小化時にタスクバーに表示しないToolStripMenuItem,
            this.toolStripSeparator6,
            this.HTMLタグは表示しないtoolStripMenuItem,
            this.複数行コメントをすべて表示toolStripMenuItem,
            this.統計情報エリア全表示AToolStripMenuItem,
            this.放送切り替えタブToolStripMenuItem,
            this.ビューの項目設定VToolStripMenuItem,
            this.toolStripSeparator7,
            this.コメント入力CToolStripMenuItem,
            this.リスナーリストLToolStripMenuItem,
            this.検索FToolStripMenuItem,
            this.時計TToolStripMenuItem});
            this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
            this.表示VToolStripMenuItem.Text = "表示(&V)";
            // 
            // 常に手前に表示toolStripMenuItem
            // 
            this.常に手前に表示toolStripMenuItem.Name = "常に手前に表示toolStripMenuItem";
            this.常に手前に表示toolStripMenuItem.Text = "常に手前に表示(&O)";
            this.常に手前に表示toolStripMenuItem.Click += new System.EventHandler(this.常に手前に表示toolStripMenuItem_Click);
            // 
            // 最小化時にタスクバーに表示しないToolStripMenuItem
            // 
            this.最小化時にタスクバーに表示しないToolStripMenuItem.Name = "最小化時にタスクバーに表示しないToolStripMenuItem";
            this.最小化時にタスクバーに表示しないToolStripMenuItem.Text = "最小化時にタスクバーに表示しない(&K)";
            this.最小化時にタスクバーに表示しないToolStripMenuItem.Click += new System.EventHandler(this.最小化時にタスクバーに表示しないToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // HTMLタグは表示しないtoolStripMenuItem
            // 
            this.HTMLタグは表示しないtoolStripMenuItem.Name = "HTMLタグは表示しないtoolStripMenuItem";
            this.HTMLタグは表示しないtoolStripMenuItem.Text = "HTMLタグは表示しない(&H)";
            this.HTMLタグは表示しないtoolStripMenuItem.Click += new System.EventHandler(this.HTMLタグは表示しないtoolStripMenuItem_Click);
            // 
            // 複数行コメントをすべて表示toolStripMenuItem
            // 
            this.複数行コメントをすべて表示toolStripMenuItem.Name = "複数行コメントをすべて表示toolStripMenuItem";
            this.複数行コメントをすべて表示toolStripMenuItem.Text = "複数行コメントをすべて表示(&M)";
            this.複数行コメントをすべて表示toolStripMenuItem.Click += new System.EventHandler(this.複数行コメントをすべて表示toolStripMenuItem_Click);
            // 
            // 統計情報エリア全表示AToolStripMenuItem
            // 
            this.統計情報エリア全表示AToolStripMenuItem.Name = "統計情報エリア全表示AToolStripMenuItem";
            this.統計情報エリア全表示AToolStripMenuItem.Text = "統計情報エリア全表示(&A)";
            this.統計情報エリア全表示AToolStripMenuItem.Click += new System.EventHandler(this.統計情報エリア全表示AToolStripMenuItem_Click);
            // 
            // 放送切り替えタブToolStripMenuItem
            // 
            this.放送切り替えタブToolStripMenuItem.Name = "放送切り替えタブToolStripMenuItem";
            this.放送切り替えタブToolStripMenuItem.Text = "放送切り替えタブ(&B)";
            this.放送切り替えタブToolStripMenuItem.Click += new System.EventHandler(this.放送切り替えタブToolStripMenuItem_Click);
            // 
            // ビューの項目設定VToolStripMenuItem
            // 
            this.ビューの項目設定VToolStripMenuItem.Name = "ビューの項目設定VToolStripMenuItem";
            this.ビューの項目設定VToolStripMenuItem.Text = "ビューの項目設定(&V)";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // コメント入力CToolStripMenuItem
            // 
            this.コメント入力CToolStripMenuItem.Name = "コメント入力CToolStripMenuItem";
            this.コメント入力CToolStripMenuItem.Text = "コメント入力(&C)";
            this.コメント入力CToolStripMenuItem.Click += new System.EventHandler(this.コメント入力CToolStripMenuItem_Click);
            // 
            // リスナーリストLToolStripMenuItem
            // 
            this.リスナーリストLToolStripMenuItem.Name = "リスナーリストLToolStripMenuItem";
            this.リスナーリストLToolStripMenuItem.Text = "リスナーリスト(&L)";
            this.リスナーリストLToolStripMenuItem.Click += new System.EventHandler(this.リスナーリストLToolStripMenuItem_Click);
            // 
            // 検索FToolStripMenuItem
            // 
            this.検索FToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.検索FToolStripMenuItem.Name = "検索FToolStripMenuItem";
            this.検索FToolStripMenuItem.Text = "検索(&F)";
            this.検索FToolStripMenuItem.Click += new System.EventHandler(this.検索FToolStripMenuItem_Click);
            // 
            // 時計TToolStripMenuItem
            // 
            this.時計TToolStripMenuItem.Name = "時計TToolStripMenuItem";
            this.時計TToolStripMenuItem.Text = "時計(&T)";
            this.時計TToolStripMenuItem.Click += new System.EventHandler(this.時計TToolStripMenuItem_Click);
            // 
            // ツールTToolStripMenuItem
            // 
            this.ツールTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.名前を取得NToolStripMenuItem,
            this.サムネイルTToolStripMenuItem,
            this.プロフィールから取得しないToolStripMenuItem,
            this.toolStripSeparator8,
            this.NG共有ToolStripMenuItem,
            this.toolStripSeparator9,
            this.表示設定ToolStripMenuItem,
            this.プラグイン設定PToolStripMenuItem,
            this.エラーレポート送信しないで自動的に再起動するToolStripMenuItem,
            this.toolStripSeparator10});
            this.ツールTToolStripMenuItem.Name = "ツールTToolStripMenuItem";
            this.ツールTToolStripMenuItem.Text = "ツール(&T)";
            // 
            // 名前を取得NToolStripMenuItem
            // 
            this.名前を取得NToolStripMenuItem.Name = "名前を取得NToolStripMenuItem";
            this.名前を取得NToolStripMenuItem.Text = "名前を取得(&N)";
            this.名前を取得NToolStripMenuItem.Click += new System.EventHandler(this.名前を取得NToolStripMenuItem_Click);
            // 
            // サムネイルTToolStripMenuItem
            // 
            this.サムネイルTToolStripMenuItem.Name = "サムネイルTToolStripMenuItem";
            this.サムネイルTToolStripMenuItem.Text = "サムネイル(&T)";
            this.サムネイルTToolStripMenuItem.Click += new System.EventHandler(this.サムネイルToolStripMenuItem_Click);
            // 
            // プロフィールから取得しないToolStripMenuItem
            // 
            this.プロフィールから取得しないToolStripMenuItem.Name = "プロフィールから取得しないToolStripMenuItem";
            this.プロフィールから取得しないToolStripMenuItem.Text = "プロフィールから取得しない(&X)";
            this.プロフィールから取得しないToolStripMenuItem.Click += new System.EventHandler(this.プロフィールから取得しないToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // NG共有ToolStripMenuItem
            // 
            this.NG共有ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.なしToolStripMenuItem,
            this.弱ToolStripMenuItem,
            this.中ToolStripMenuItem,
            this.強ToolStripMenuItem,
            this.最強ToolStripMenuItem});
            this.NG共有ToolStripMenuItem.Name = "NG共有ToolStripMenuItem";
            this.NG共有ToolStripMenuItem.Text = "NG共有(&G)";
            // 
            // なしToolStripMenuItem
            // 
            this.なしToolStripMenuItem.Name = "なしToolStripMenuItem";
            this.なしToolStripMenuItem.Text = "なし";
            // 
            // 弱ToolStripMenuItem
            // 
            this.弱ToolStripMenuItem.Name = "弱ToolStripMenuItem";
            this.弱ToolStripMenuItem.Text = "弱";
            // 
            // 中ToolStripMenuItem
            // 
            this.中ToolStripMenuItem.Name = "中ToolStripMenuItem";
            this.中ToolStripMenuItem.Text = "中";
            // 
            // 強ToolStripMenuItem
            // 
            this.強ToolStripMenuItem.Name = "強ToolStripMenuItem";
            this.強ToolStripMenuItem.Text = "強";
            // 
            // 最強ToolStripMenuItem
            // 
            this.最強ToolStripMenuItem.Name = "最強ToolStripMenuItem";
            this.最強ToolStripMenuItem.Text = "最強";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // 表示設定ToolStripMenuItem
            // 
            this.表示設定ToolStripMenuItem.Name = "表示設定ToolStripMenuItem";
            this.表示設定ToolStripMenuItem.Text = "表示設定(&S)...";
            this.表示設定ToolStripMenuItem.Click += new System.EventHandler(this.表示設定ToolStripMenuItem_Click);
            // 
            // プラグイン設定PToolStripMenuItem
            // 
            this.プラグイン設定PToolStripMenuItem.Name = "プラグイン設定PToolStripMenuItem";
            this.プラグイン設定PToolStripMenuItem.Text = "プラグイン設定(&P)";
            // 
            // エラーレポート送信しないで自動的に再起動するToolStripMenuItem
            // 
            this.エラーレポート送信しないで自動的に再起動するToolStripMenuItem.Name = "エラーレポート送信しないで自動的に再起動するToolStripMenuItem";
            this.エラーレポート送信しないで自動的に再起動するToolStripMenuItem.Text = "エラーレポート送信しないで自動的に再起動する(&R)";
            this.エラーレポート送信しないで自動的に再起動するToolStripMenuItem.Click += new System.EventHandler(this.エラーレポート送信しないで自動的に再起動するToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // プラグインPToolStripMenuItem
            // 
            this.プラグインPToolStripMenuItem.DropDown = this.PluginToolStripMenuItem;
            this.プラグインPToolStripMenuItem.Name = "プラグインPToolStripMenuItem";
            this.プラグインPToolStripMenuItem.Text = "プラグイン(&P)";
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.公式Wikiを開くWToolStripMenuItem,
            this.不具合報告をするRToolStripMenuItem,
            this.toolStripSeparator11,
            this.プラグインを入手ToolStripMenuItem,
            this.プラグイン導入方法ToolStripMenuItem,
            this.toolStripSeparator12,
            this.バージョン情報AToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // 公式Wikiを開くWToolStripMenuItem
            // 
            this.公式Wikiを開くWToolStripMenuItem.Name = "公式Wikiを開くWToolStripMenuItem";
            this.公式Wikiを開くWToolStripMenuItem.Text = "公式Wikiを開く(&W)";
            this.公式Wikiを開くWToolStripMenuItem.Click += new System.EventHandler(this.公式Wikiを開くWToolStripMenuItem_Click);
            // 
            // 不具合報告をするRToolStripMenuItem
            // 
            this.不具合報告をするRToolStripMenuItem.Name = "不具合報告をするRToolStripMenuItem";
            this.不具合報告をするRToolStripMenuItem.Text = "不具合報告をする(&R)";
            this.不具合報告をするRToolStripMenuItem.Click += new System.EventHandler(this.不具合報告をするRToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // プラグインを入手ToolStripMenuItem
            // 
            this.プラグインを入手ToolStripMenuItem.Name = "プラグインを入手ToolStripMenuItem";
            this.プラグインを入手ToolStripMenuItem.Text = "プラグインを入手(&G)";
            this.プラグインを入手ToolStripMenuItem.Click += new System.EventHandler(this.プラグインを入手ToolStripMenuItem_Click);
            // 
            // プラグイン導入方法ToolStripMenuItem
            // 
            this.プラグイン導入方法ToolStripMenuItem.Name = "プラグイン導入方法ToolStripMenuItem";
            this.プラグイン導入方法ToolStripMenuItem.Text = "プラグイン導入方法(&I)";
            this.プラグイン導入方法ToolStripMenuItem.Click += new System.EventHandler(this.プラグイン導入方法ToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // バージョン情報AToolStripMenuItem
            // 
            this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
            this.バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)";
            this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 523);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(584, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(569, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ウインドウを非表示ToolStripMenuItem,
            this.toolStripSeparator19,
            this.終了ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 54);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // ウインドウを非表示ToolStripMenuItem
            // 
            this.ウインドウを非表示ToolStripMenuItem.Name = "ウインドウを非表示ToolStripMenuItem";
            this.ウインドウを非表示ToolStripMenuItem.Text = "ウインドウを非表示";
            this.ウインドウを非表示ToolStripMenuItem.Click += new System.EventHandler(this.ウインドウを非表示ToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Text = "終了(&X)";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.アンコちゃんを終了ToolStripMenuItem_Click);
            // 
            // pluginLoader
            // 
            this.pluginLoader.Interval = 500;
            this.pluginLoader.Tick += new System.EventHandler(this.pluginLoader_Tick);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 545);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ClientSizeChanged += new System.EventHandler(this.Form1_ClientSizeChanged);
            this.ResizeBegin += new System.EventHandler(this.Form1_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.liveTabpanel.ResumeLayout(false);
            this.Main_splitContainer.Panel1.ResumeLayout(false);
            this.Main_splitContainer.Panel2.ResumeLayout(false);
            this.Main_splitContainer.ResumeLayout(false);
            this.ChatRightClickMenu.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.UrlcontextMenu.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.PluginToolStripMenuItem.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Panel liveTabpanel;
        private System.Windows.Forms.TabControl live_tabControl;
        private System.Windows.Forms.SplitContainer Main_splitContainer;
        private nicoView2.ChatGridView chatGridView1;
        private System.Windows.Forms.ContextMenuStrip ChatRightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem 表示フォントToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 選んでコピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uRLをコピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem ユーザ編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コテハン手動登録ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem iDをNGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コマンドをNGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 単語をNGToolStripMenuItem;
        private nicoView2.ChatWindow chatwindow1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Url_ComboBox;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripComboBox アカウントselect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton 切断ToolStripButton;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.ToolStripButton freeextendBtn;
        private System.Windows.Forms.ToolStripButton reservedStatusBtn;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.ContextMenuStrip UrlcontextMenu;
        private System.Windows.Forms.ToolStripMenuItem 切り取りTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コピーCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けして接続OToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem iDをコピーIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uRLをコピーUToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem 全て選択AToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ContextMenuStrip PluginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem プラグイン管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem プラグイン管理情報をリセットRToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem テキスト形式で保存TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xML形式で保存XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ログに保存LToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コメントCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ユーザ情報ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ログ表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 過去一週間ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem データ管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 設定フォルダーを開くFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem プラグインフォルダーを開くPToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 放送BToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 番組ページを開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コミュニティーページを開くLToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 配信中の放送に接続NToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 枠取りToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 枠取り自動延長WToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 配信終了BToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コメントは表示しないAToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem すべてを終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 表示VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 常に手前に表示toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 最小化時にタスクバーに表示しないToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem HTMLタグは表示しないtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 複数行コメントをすべて表示toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 統計情報エリア全表示AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 放送切り替えタブToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ビューの項目設定VToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem コメント入力CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem リスナーリストLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 検索FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 時計TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ツールTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前を取得NToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem サムネイルTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem プロフィールから取得しないToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem NG共有ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem なしToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 弱ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 強ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 最強ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem 表示設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem プラグイン設定PToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem エラーレポート送信しないで自動的に再起動するToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem プラグインPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 公式Wikiを開くWToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 不具合報告をするRToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem プラグインを入手ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem プラグイン導入方法ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ウインドウを非表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.Timer pluginLoader;
    }
}
