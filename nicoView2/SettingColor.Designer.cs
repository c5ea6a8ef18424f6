using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using GartaRex;
using Microsoft.Win32;
using nicoView2.cls;
using nicoView2.sub;
using System.Net.Http;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace nicoView2;

public partial class SettingColor : Form
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(new string[] { "にゃああ", "てすう" }, -1);
        GroupBox26 = new System.Windows.Forms.GroupBox();
        autocolor_Brightness_r = new System.Windows.Forms.TrackBar();
        label72 = new System.Windows.Forms.Label();
        Label50 = new System.Windows.Forms.Label();
        Button47 = new System.Windows.Forms.Button();
        Button46 = new System.Windows.Forms.Button();
        PictureBox5 = new System.Windows.Forms.PictureBox();
        TextBox6 = new System.Windows.Forms.TextBox();
        TextBox4 = new System.Windows.Forms.TextBox();
        TextBox2 = new System.Windows.Forms.TextBox();
        TextBox5 = new System.Windows.Forms.TextBox();
        TextBox3 = new System.Windows.Forms.TextBox();
        TextBox1 = new System.Windows.Forms.TextBox();
        Label98 = new System.Windows.Forms.Label();
        Label95 = new System.Windows.Forms.Label();
        Label92 = new System.Windows.Forms.Label();
        Label97 = new System.Windows.Forms.Label();
        Label94 = new System.Windows.Forms.Label();
        Label91 = new System.Windows.Forms.Label();
        Label96 = new System.Windows.Forms.Label();
        Label93 = new System.Windows.Forms.Label();
        Label90 = new System.Windows.Forms.Label();
        autocolor_Chroma_r = new System.Windows.Forms.TrackBar();
        autocolor_HueInc_r = new System.Windows.Forms.TrackBar();
        autocolor_Brightness_const = new System.Windows.Forms.TrackBar();
        autocolor_Chroma_const = new System.Windows.Forms.TrackBar();
        autocolor_HueInc_const = new System.Windows.Forms.TrackBar();
        tabControl1 = new System.Windows.Forms.TabControl();
        tabPage8 = new System.Windows.Forms.TabPage();
        BroadCasterMode = new nicoView2.sub.ToggleSwitch();
        label74 = new System.Windows.Forms.Label();
        dblclickEdit = new System.Windows.Forms.CheckBox();
        NotUseQuickStartup = new System.Windows.Forms.CheckBox();
        ssblock = new System.Windows.Forms.CheckBox();
        DuplicateActive = new System.Windows.Forms.CheckBox();
        button11 = new System.Windows.Forms.Button();
        allowRelVerup = new System.Windows.Forms.ComboBox();
        label44 = new System.Windows.Forms.Label();
        liteMode = new System.Windows.Forms.CheckBox();
        MultiConnectNotUse = new System.Windows.Forms.CheckBox();
        noUseHistry = new System.Windows.Forms.CheckBox();
        nicolive_play = new System.Windows.Forms.CheckBox();
        groupBox3 = new System.Windows.Forms.GroupBox();
        label68 = new System.Windows.Forms.Label();
        groupBox1 = new System.Windows.Forms.GroupBox();
        fontset = new System.Windows.Forms.Label();
        label1 = new System.Windows.Forms.Label();
        button2 = new System.Windows.Forms.Button();
        castInfoList = new cls.dragListBox();
        castInfoList_MenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
        表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        progressPosition = new System.Windows.Forms.ComboBox();
        label25 = new System.Windows.Forms.Label();
        useEndTimeListener = new System.Windows.Forms.CheckBox();
        assistName = new System.Windows.Forms.TextBox();
        BroadCasterMode_Label = new System.Windows.Forms.Label();
        label24 = new System.Windows.Forms.Label();
        tabPage4 = new System.Windows.Forms.TabPage();
        UseWallImage = new System.Windows.Forms.CheckBox();
        groupBox4 = new System.Windows.Forms.GroupBox();
        wallBackColorFromImage = new System.Windows.Forms.CheckBox();
        wallImageluminance = new System.Windows.Forms.NumericUpDown();
        label5 = new System.Windows.Forms.Label();
        label3 = new System.Windows.Forms.Label();
        panel2 = new System.Windows.Forms.Panel();
        label2 = new System.Windows.Forms.Label();
        wallImageImageLayout = new System.Windows.Forms.ComboBox();
        button3 = new System.Windows.Forms.Button();
        wallImage = new System.Windows.Forms.TextBox();
        label4 = new System.Windows.Forms.Label();
        wallBackColor = new System.Windows.Forms.Panel();
        tabPage1 = new System.Windows.Forms.TabPage();
        label87 = new System.Windows.Forms.Label();
        cvCellBorderStyle = new System.Windows.Forms.ComboBox();
        newStyle = new System.Windows.Forms.CheckBox();
        Color_NameColor_only = new System.Windows.Forms.CheckBox();
        savefont = new System.Windows.Forms.CheckBox();
        useUsrTexColor = new System.Windows.Forms.CheckBox();
        useAlternationRowColor = new System.Windows.Forms.CheckBox();
        color_chat_Nouse = new System.Windows.Forms.CheckBox();
        groupBox2 = new System.Windows.Forms.GroupBox();
        btnWrite = new System.Windows.Forms.Button();
        btlLoad = new System.Windows.Forms.Button();
        optList = new System.Windows.Forms.RadioButton();
        optFile = new System.Windows.Forms.RadioButton();
        selcolor = new System.Windows.Forms.ComboBox();
        Color_NameColor = new System.Windows.Forms.CheckBox();
        color_NoUsechatColor = new System.Windows.Forms.CheckBox();
        bufferedDataGridView1 = new GartaRex.BufferedDataGridView();
        Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
        文字色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        色変更ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        背景色を透明にするToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        フォントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        破線の色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        tabPage2 = new System.Windows.Forms.TabPage();
        addName184 = new System.Windows.Forms.TextBox();
        label27 = new System.Windows.Forms.Label();
        label26 = new System.Windows.Forms.Label();
        autocolor_newlistener = new System.Windows.Forms.CheckBox();
        groupBox16 = new System.Windows.Forms.GroupBox();
        noUseNext = new System.Windows.Forms.CheckBox();
        AnonymouseAutoName_template = new System.Windows.Forms.TextBox();
        label22 = new System.Windows.Forms.Label();
        AnonymouseAutoName = new System.Windows.Forms.CheckBox();
        userManage_comumember = new System.Windows.Forms.CheckBox();
        showLastupdate = new System.Windows.Forms.CheckBox();
        listenCastCheckDisp = new System.Windows.Forms.TextBox();
        label20 = new System.Windows.Forms.Label();
        listenCastCheck = new System.Windows.Forms.CheckBox();
        userManage_NoPreLoad = new System.Windows.Forms.CheckBox();
        groupBox14 = new System.Windows.Forms.GroupBox();
        bouyomiDefaultOff = new System.Windows.Forms.CheckBox();
        showHandleChange = new System.Windows.Forms.CheckBox();
        nameRegistlimit = new System.Windows.Forms.NumericUpDown();
        label59 = new System.Windows.Forms.Label();
        nameRegistLock = new System.Windows.Forms.CheckBox();
        nameRegistLength = new System.Windows.Forms.NumericUpDown();
        label31 = new System.Windows.Forms.Label();
        nameColorRegist = new System.Windows.Forms.CheckBox();
        nameRegist = new System.Windows.Forms.CheckBox();
        label28 = new System.Windows.Forms.Label();
        tabPage5 = new System.Windows.Forms.TabPage();
        groupBox12 = new System.Windows.Forms.GroupBox();
        dispProfileName = new System.Windows.Forms.CheckBox();
        dispUserid = new System.Windows.Forms.CheckBox();
        groupBox11 = new System.Windows.Forms.GroupBox();
        label77 = new System.Windows.Forms.Label();
        limitCommentLen = new System.Windows.Forms.NumericUpDown();
        localeDisp = new System.Windows.Forms.ComboBox();
        limitCommentTimeNotify = new System.Windows.Forms.CheckBox();
        useUrlShorter = new System.Windows.Forms.CheckBox();
        limitCommentTime = new System.Windows.Forms.NumericUpDown();
        limitCommentCount = new System.Windows.Forms.NumericUpDown();
        label100 = new System.Windows.Forms.Label();
        label71 = new System.Windows.Forms.Label();
        label70 = new System.Windows.Forms.Label();
        label69 = new System.Windows.Forms.Label();
        limitCommentSec = new System.Windows.Forms.NumericUpDown();
        CommentUseToolTip = new System.Windows.Forms.CheckBox();
        LineFeedNG = new System.Windows.Forms.CheckBox();
        NGShareLineWitdh = new System.Windows.Forms.NumericUpDown();
        NoNGShareLevelColor = new System.Windows.Forms.CheckBox();
        chat_first = new System.Windows.Forms.TextBox();
        label6 = new System.Windows.Forms.Label();
        fitMaximumHeight = new System.Windows.Forms.CheckBox();
        label23 = new System.Windows.Forms.Label();
        label7 = new System.Windows.Forms.Label();
        AddMode = new System.Windows.Forms.CheckBox();
        label8 = new System.Windows.Forms.Label();
        label46 = new System.Windows.Forms.Label();
        label73 = new System.Windows.Forms.Label();
        label9 = new System.Windows.Forms.Label();
        wrapLineCount = new System.Windows.Forms.NumericUpDown();
        wrapLineSpace = new System.Windows.Forms.NumericUpDown();
        groupBox10 = new System.Windows.Forms.GroupBox();
        radioButton1 = new System.Windows.Forms.RadioButton();
        chat_lastAll = new System.Windows.Forms.RadioButton();
        chat_last1000 = new System.Windows.Forms.RadioButton();
        tabPage6 = new System.Windows.Forms.TabPage();
        GroupBox27 = new System.Windows.Forms.GroupBox();
        label82 = new System.Windows.Forms.Label();
        label81 = new System.Windows.Forms.Label();
        remoteOffPermitUser_unei = new System.Windows.Forms.CheckBox();
        remoteOffKeyword = new System.Windows.Forms.TextBox();
        label79 = new System.Windows.Forms.Label();
        label78 = new System.Windows.Forms.Label();
        remoteOffExtend = new System.Windows.Forms.CheckBox();
        AutoExtend_NG = new System.Windows.Forms.TextBox();
        Label76 = new System.Windows.Forms.Label();
        AutoExtend_OK = new System.Windows.Forms.TextBox();
        Label75 = new System.Windows.Forms.Label();
        AutoExtend_NotifyVoice = new System.Windows.Forms.CheckBox();
        AutoExtend_Notify = new System.Windows.Forms.CheckBox();
        AutoExtend_OK_Disable = new System.Windows.Forms.CheckBox();
        AutoExtend_use = new System.Windows.Forms.CheckBox();
        tabPage9 = new System.Windows.Forms.TabPage();
        GroupBox30 = new System.Windows.Forms.GroupBox();
        DispInfoLast1Min_delay = new System.Windows.Forms.HScrollBar();
        DispInfoLast1Min_delay_sec = new System.Windows.Forms.Label();
        label88 = new System.Windows.Forms.Label();
        DispInfoLast1Min_delay_min = new System.Windows.Forms.Label();
        label99 = new System.Windows.Forms.Label();
        label89 = new System.Windows.Forms.Label();
        groupBox8 = new System.Windows.Forms.GroupBox();
        Label116 = new System.Windows.Forms.Label();
        DispInfoLast1Min_rank_cmd = new System.Windows.Forms.TextBox();
        DispInfoLast1Min_rank_detail2 = new System.Windows.Forms.TextBox();
        Label114 = new System.Windows.Forms.Label();
        DispInfoLast1Min_rank_title = new System.Windows.Forms.TextBox();
        Label117 = new System.Windows.Forms.Label();
        DispInfoLast1Min_rank_detail1 = new System.Windows.Forms.TextBox();
        Label115 = new System.Windows.Forms.Label();
        DispInfoLast1Min_rank = new System.Windows.Forms.CheckBox();
        Button12 = new System.Windows.Forms.Button();
        DispInfoLast1Min_owner_template = new System.Windows.Forms.TextBox();
        Label80 = new System.Windows.Forms.Label();
        GroupBox13 = new System.Windows.Forms.GroupBox();
        Owner_notify_extended_template = new System.Windows.Forms.TextBox();
        Owner_notify_extended = new System.Windows.Forms.CheckBox();
        NoDispExtend = new System.Windows.Forms.CheckBox();
        Owner_notifyVoice = new System.Windows.Forms.CheckBox();
        Owner_notify_5min = new System.Windows.Forms.CheckBox();
        Owner_notify_4min = new System.Windows.Forms.CheckBox();
        Owner_notify_3min = new System.Windows.Forms.CheckBox();
        Owner_notifyTemplate_perm = new System.Windows.Forms.CheckBox();
        Owner_notify_2min = new System.Windows.Forms.CheckBox();
        Owner_notify_1min = new System.Windows.Forms.CheckBox();
        Owner_notifyTemplate = new System.Windows.Forms.TextBox();
        Label30 = new System.Windows.Forms.Label();
        Label29 = new System.Windows.Forms.Label();
        Owner_notify = new System.Windows.Forms.CheckBox();
        DispInfoLast1Min = new System.Windows.Forms.CheckBox();
        tabPage7 = new System.Windows.Forms.TabPage();
        groupBox7 = new System.Windows.Forms.GroupBox();
        NoticeMessages_multi = new System.Windows.Forms.CheckBox();
        NoticeMessages_enable = new System.Windows.Forms.CheckBox();
        button7 = new System.Windows.Forms.Button();
        label12 = new System.Windows.Forms.Label();
        label13 = new System.Windows.Forms.Label();
        NoticeMessages_term = new System.Windows.Forms.NumericUpDown();
        label14 = new System.Windows.Forms.Label();
        label15 = new System.Windows.Forms.Label();
        label16 = new System.Windows.Forms.Label();
        label86 = new System.Windows.Forms.Label();
        label17 = new System.Windows.Forms.Label();
        NoticeMessages_name = new System.Windows.Forms.TextBox();
        NoticeMessages_command = new System.Windows.Forms.TextBox();
        NoticeMessages_message = new System.Windows.Forms.TextBox();
        NoticeMessages_index = new System.Windows.Forms.ComboBox();
        groupBox9 = new System.Windows.Forms.GroupBox();
        NG_listener = new System.Windows.Forms.CheckBox();
        NG_caster_msg = new System.Windows.Forms.TextBox();
        NG_caster = new System.Windows.Forms.CheckBox();
        NG_listener_msg = new System.Windows.Forms.TextBox();
        label19 = new System.Windows.Forms.Label();
        label18 = new System.Windows.Forms.Label();
        NoticeMessages_use = new System.Windows.Forms.CheckBox();
        tabPage3 = new System.Windows.Forms.TabPage();
        useIchibaDetail = new System.Windows.Forms.CheckBox();
        groupBox17 = new System.Windows.Forms.GroupBox();
        comment1_Delay = new System.Windows.Forms.NumericUpDown();
        label43 = new System.Windows.Forms.Label();
        addcur = new System.Windows.Forms.Button();
        coid_del = new System.Windows.Forms.Button();
        coid_add = new System.Windows.Forms.Button();
        coid = new System.Windows.Forms.TextBox();
        label35 = new System.Windows.Forms.Label();
        label34 = new System.Windows.Forms.Label();
        comment1_community = new System.Windows.Forms.ListBox();
        contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(components);
        削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        comment1_getCommand = new System.Windows.Forms.TextBox();
        label33 = new System.Windows.Forms.Label();
        label32 = new System.Windows.Forms.Label();
        comment1_getMessage = new System.Windows.Forms.TextBox();
        comment1_get = new System.Windows.Forms.CheckBox();
        groupBox6 = new System.Windows.Forms.GroupBox();
        chikuwa_template = new System.Windows.Forms.TextBox();
        chikuwa_unei = new System.Windows.Forms.CheckBox();
        label10 = new System.Windows.Forms.Label();
        label11 = new System.Windows.Forms.Label();
        chikuwa_interval = new System.Windows.Forms.NumericUpDown();
        use_chikuwa = new System.Windows.Forms.CheckBox();
        tabPage10 = new System.Windows.Forms.TabPage();
        groupBox18 = new System.Windows.Forms.GroupBox();
        webServiceMethod = new System.Windows.Forms.ComboBox();
        normCmd = new System.Windows.Forms.RadioButton();
        uneiCmd = new System.Windows.Forms.RadioButton();
        exe_radio = new System.Windows.Forms.RadioButton();
        ext_icon = new System.Windows.Forms.PictureBox();
        ext_enabled = new System.Windows.Forms.CheckBox();
        label41 = new System.Windows.Forms.Label();
        label40 = new System.Windows.Forms.Label();
        label42 = new System.Windows.Forms.Label();
        label39 = new System.Windows.Forms.Label();
        label38 = new System.Windows.Forms.Label();
        ext_use_cmd = new System.Windows.Forms.CheckBox();
        label102 = new System.Windows.Forms.Label();
        label101 = new System.Windows.Forms.Label();
        label36 = new System.Windows.Forms.Label();
        webServiceResponse = new System.Windows.Forms.CheckBox();
        ext_disp_chatmenu = new System.Windows.Forms.CheckBox();
        ext_disp_menu = new System.Windows.Forms.CheckBox();
        ext_disp_icon = new System.Windows.Forms.CheckBox();
        btnext_IconPath = new System.Windows.Forms.Button();
        btnext_exePath = new System.Windows.Forms.Button();
        button10 = new System.Windows.Forms.Button();
        button9 = new System.Windows.Forms.Button();
        button8 = new System.Windows.Forms.Button();
        ext_ExeParameter = new System.Windows.Forms.TextBox();
        ext_exePath = new System.Windows.Forms.TextBox();
        ext_description = new System.Windows.Forms.TextBox();
        ext_IconPath = new System.Windows.Forms.TextBox();
        ext_title = new System.Windows.Forms.TextBox();
        ext_no = new System.Windows.Forms.ComboBox();
        label37 = new System.Windows.Forms.Label();
        ext_OnStart = new System.Windows.Forms.CheckBox();
        ext_OnExtended = new System.Windows.Forms.CheckBox();
        ext_OnChange = new System.Windows.Forms.CheckBox();
        ext_OnComment = new System.Windows.Forms.CheckBox();
        tabPage11 = new System.Windows.Forms.TabPage();
        label47 = new System.Windows.Forms.Label();
        label45 = new System.Windows.Forms.Label();
        shortcutlist = new System.Windows.Forms.ListView();
        columnHeader1 = new System.Windows.Forms.ColumnHeader();
        columnHeader2 = new System.Windows.Forms.ColumnHeader();
        columnHeader3 = new System.Windows.Forms.ColumnHeader();
        columnHeader4 = new System.Windows.Forms.ColumnHeader();
        columnHeader5 = new System.Windows.Forms.ColumnHeader();
        columnHeader6 = new System.Windows.Forms.ColumnHeader();
        tabPage12 = new System.Windows.Forms.TabPage();
        useCustomPath = new System.Windows.Forms.CheckBox();
        groupBox19 = new System.Windows.Forms.GroupBox();
        button15 = new System.Windows.Forms.Button();
        label53 = new System.Windows.Forms.Label();
        skinPathBtn = new System.Windows.Forms.Button();
        label52 = new System.Windows.Forms.Label();
        IconCachePathBtn = new System.Windows.Forms.Button();
        label51 = new System.Windows.Forms.Label();
        AppDataPathBtn = new System.Windows.Forms.Button();
        skinPath = new System.Windows.Forms.TextBox();
        label49 = new System.Windows.Forms.Label();
        IconCachePath = new System.Windows.Forms.TextBox();
        PluginPathbtn = new System.Windows.Forms.Button();
        AppDataPath = new System.Windows.Forms.TextBox();
        DataPathBtn = new System.Windows.Forms.Button();
        PluginPath = new System.Windows.Forms.TextBox();
        DataPath = new System.Windows.Forms.TextBox();
        label48 = new System.Windows.Forms.Label();
        label55 = new System.Windows.Forms.Label();
        chat_premium_gv = new GartaRex.BufferedDataGridView();
        Premium_textBox = new System.Windows.Forms.DataGridViewTextBoxColumn();
        premiumText_TextBox = new System.Windows.Forms.DataGridViewTextBoxColumn();
        tabPage13 = new System.Windows.Forms.TabPage();
        groupBox20 = new System.Windows.Forms.GroupBox();
        chat_dispunei = new System.Windows.Forms.CheckBox();
        dispBSPComment = new System.Windows.Forms.TextBox();
        label56 = new System.Windows.Forms.Label();
        button13 = new System.Windows.Forms.Button();
        textBox7 = new System.Windows.Forms.TextBox();
        nameRegistRule = new System.Windows.Forms.TextBox();
        label60 = new System.Windows.Forms.Label();
        label58 = new System.Windows.Forms.Label();
        label57 = new System.Windows.Forms.Label();
        label54 = new System.Windows.Forms.Label();
        nameRegistNG = new System.Windows.Forms.TextBox();
        chat_NoDispunei = new System.Windows.Forms.TextBox();
        groupBox22 = new System.Windows.Forms.GroupBox();
        label67 = new System.Windows.Forms.Label();
        label66 = new System.Windows.Forms.Label();
        userManage_queryCount = new System.Windows.Forms.NumericUpDown();
        userManage_queryTerm = new System.Windows.Forms.NumericUpDown();
        tabPage14 = new System.Windows.Forms.TabPage();
        useCloudbackup = new System.Windows.Forms.CheckBox();
        Cloudbackup = new System.Windows.Forms.GroupBox();
        label85 = new System.Windows.Forms.Label();
        button1 = new System.Windows.Forms.Button();
        linkLabel1 = new System.Windows.Forms.LinkLabel();
        miniBackup = new System.Windows.Forms.CheckBox();
        label84 = new System.Windows.Forms.Label();
        label83 = new System.Windows.Forms.Label();
        Backup5 = new System.Windows.Forms.CheckBox();
        Backup4 = new System.Windows.Forms.CheckBox();
        Backup3 = new System.Windows.Forms.CheckBox();
        Backup2 = new System.Windows.Forms.CheckBox();
        Backup1 = new System.Windows.Forms.CheckBox();
        withoutPlugin = new System.Windows.Forms.CheckBox();
        withoutDb = new System.Windows.Forms.CheckBox();
        withoutConf = new System.Windows.Forms.CheckBox();
        allBackup = new System.Windows.Forms.CheckBox();
        autoClose = new System.Windows.Forms.CheckBox();
        autoshutdown = new System.Windows.Forms.CheckBox();
        autoStart = new System.Windows.Forms.CheckBox();
        groupBox23 = new System.Windows.Forms.GroupBox();
        message_setting = new GartaRex.BufferedDataGridView();
        dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        panel1 = new System.Windows.Forms.Panel();
        wikiLinkLabel9 = new nicoView2.sub.WikiLinkLabel();
        button_cancel = new System.Windows.Forms.Button();
        button_ok = new System.Windows.Forms.Button();
        toolTip1 = new System.Windows.Forms.ToolTip(components);
        dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        GroupBox26.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)autocolor_Brightness_r).BeginInit();
        ((System.ComponentModel.ISupportInitialize)PictureBox5).BeginInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_Chroma_r).BeginInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_HueInc_r).BeginInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_Brightness_const).BeginInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_Chroma_const).BeginInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_HueInc_const).BeginInit();
        tabControl1.SuspendLayout();
        tabPage8.SuspendLayout();
        groupBox3.SuspendLayout();
        groupBox1.SuspendLayout();
        castInfoList_MenuStrip.SuspendLayout();
        tabPage4.SuspendLayout();
        groupBox4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)wallImageluminance).BeginInit();
        tabPage1.SuspendLayout();
        groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)bufferedDataGridView1).BeginInit();
        contextMenuStrip1.SuspendLayout();
        tabPage2.SuspendLayout();
        groupBox16.SuspendLayout();
        groupBox14.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nameRegistlimit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nameRegistLength).BeginInit();
        tabPage5.SuspendLayout();
        groupBox12.SuspendLayout();
        groupBox11.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)limitCommentLen).BeginInit();
        ((System.ComponentModel.ISupportInitialize)limitCommentTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)limitCommentCount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)limitCommentSec).BeginInit();
        ((System.ComponentModel.ISupportInitialize)NGShareLineWitdh).BeginInit();
        ((System.ComponentModel.ISupportInitialize)wrapLineCount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)wrapLineSpace).BeginInit();
        groupBox10.SuspendLayout();
        tabPage6.SuspendLayout();
        GroupBox27.SuspendLayout();
        tabPage9.SuspendLayout();
        GroupBox30.SuspendLayout();
        groupBox8.SuspendLayout();
        GroupBox13.SuspendLayout();
        tabPage7.SuspendLayout();
        groupBox7.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)NoticeMessages_term).BeginInit();
        groupBox9.SuspendLayout();
        tabPage3.SuspendLayout();
        groupBox17.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)comment1_Delay).BeginInit();
        contextMenuStrip2.SuspendLayout();
        groupBox6.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)chikuwa_interval).BeginInit();
        tabPage10.SuspendLayout();
        groupBox18.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)ext_icon).BeginInit();
        tabPage11.SuspendLayout();
        tabPage12.SuspendLayout();
        groupBox19.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)chat_premium_gv).BeginInit();
        tabPage13.SuspendLayout();
        groupBox20.SuspendLayout();
        groupBox22.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)userManage_queryCount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)userManage_queryTerm).BeginInit();
        tabPage14.SuspendLayout();
        Cloudbackup.SuspendLayout();
        groupBox23.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)message_setting).BeginInit();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // GroupBox26
        // 
        GroupBox26.BackColor = System.Drawing.Color.Transparent;
        GroupBox26.Controls.Add(autocolor_Brightness_r);
        GroupBox26.Controls.Add(label72);
        GroupBox26.Controls.Add(Label50);
        GroupBox26.Controls.Add(Button47);
        GroupBox26.Controls.Add(Button46);
        GroupBox26.Controls.Add(PictureBox5);
        GroupBox26.Controls.Add(TextBox6);
        GroupBox26.Controls.Add(TextBox4);
        GroupBox26.Controls.Add(TextBox2);
        GroupBox26.Controls.Add(TextBox5);
        GroupBox26.Controls.Add(TextBox3);
        GroupBox26.Controls.Add(TextBox1);
        GroupBox26.Controls.Add(Label98);
        GroupBox26.Controls.Add(Label95);
        GroupBox26.Controls.Add(Label92);
        GroupBox26.Controls.Add(Label97);
        GroupBox26.Controls.Add(Label94);
        GroupBox26.Controls.Add(Label91);
        GroupBox26.Controls.Add(Label96);
        GroupBox26.Controls.Add(Label93);
        GroupBox26.Controls.Add(Label90);
        GroupBox26.Controls.Add(autocolor_Chroma_r);
        GroupBox26.Controls.Add(autocolor_HueInc_r);
        GroupBox26.Controls.Add(autocolor_Brightness_const);
        GroupBox26.Controls.Add(autocolor_Chroma_const);
        GroupBox26.Controls.Add(autocolor_HueInc_const);
        GroupBox26.Location = new System.Drawing.Point(6, 6);
        GroupBox26.Name = "GroupBox26";
        GroupBox26.Size = new System.Drawing.Size(589, 154);
        GroupBox26.TabIndex = 50;
        GroupBox26.TabStop = false;
        GroupBox26.Text = "ダブルクリック時の色つけ方法";
        // 
        // autocolor_Brightness_r
        // 
        autocolor_Brightness_r.Location = new System.Drawing.Point(390, 50);
        autocolor_Brightness_r.Maximum = 100;
        autocolor_Brightness_r.Name = "autocolor_Brightness_r";
        autocolor_Brightness_r.Orientation = System.Windows.Forms.Orientation.Vertical;
        autocolor_Brightness_r.Size = new System.Drawing.Size(45, 71);
        autocolor_Brightness_r.SmallChange = 10;
        autocolor_Brightness_r.TabIndex = 0;
        autocolor_Brightness_r.TickFrequency = 10;
        autocolor_Brightness_r.Scroll += autocolor_Brightness_r_Scroll;
        // 
        // label72
        // 
        label72.Location = new System.Drawing.Point(431, 15);
        label72.Name = "label72";
        label72.Size = new System.Drawing.Size(152, 55);
        label72.TabIndex = 8;
        label72.Text = "基本タブの「ダブルクリックでユーザ編集」に☑されているとこの機能は動きません。\r\n";
        // 
        // Label50
        // 
        Label50.AutoSize = true;
        Label50.Location = new System.Drawing.Point(6, 15);
        Label50.Name = "Label50";
        Label50.Size = new System.Drawing.Size(43, 12);
        Label50.TabIndex = 7;
        Label50.Text = "サンプル";
        // 
        // Button47
        // 
        Button47.Location = new System.Drawing.Point(6, 102);
        Button47.Name = "Button47";
        Button47.Size = new System.Drawing.Size(133, 23);
        Button47.TabIndex = 6;
        Button47.Text = "初期化";
        Button47.UseVisualStyleBackColor = true;
        Button47.Click += Button47_Click;
        // 
        // Button46
        // 
        Button46.Location = new System.Drawing.Point(6, 73);
        Button46.Name = "Button46";
        Button46.Size = new System.Drawing.Size(133, 23);
        Button46.TabIndex = 5;
        Button46.Text = "テスト";
        Button46.UseVisualStyleBackColor = true;
        Button46.Click += Button46_Click;
        // 
        // PictureBox5
        // 
        PictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        PictureBox5.Location = new System.Drawing.Point(6, 35);
        PictureBox5.Name = "PictureBox5";
        PictureBox5.Size = new System.Drawing.Size(133, 30);
        PictureBox5.TabIndex = 4;
        PictureBox5.TabStop = false;
        // 
        // TextBox6
        // 
        TextBox6.Location = new System.Drawing.Point(391, 120);
        TextBox6.Name = "TextBox6";
        TextBox6.ReadOnly = true;
        TextBox6.Size = new System.Drawing.Size(40, 19);
        TextBox6.TabIndex = 3;
        // 
        // TextBox4
        // 
        TextBox4.Location = new System.Drawing.Point(292, 120);
        TextBox4.Name = "TextBox4";
        TextBox4.ReadOnly = true;
        TextBox4.Size = new System.Drawing.Size(40, 19);
        TextBox4.TabIndex = 3;
        // 
        // TextBox2
        // 
        TextBox2.Location = new System.Drawing.Point(193, 120);
        TextBox2.Name = "TextBox2";
        TextBox2.ReadOnly = true;
        TextBox2.Size = new System.Drawing.Size(40, 19);
        TextBox2.TabIndex = 3;
        // 
        // TextBox5
        // 
        TextBox5.Location = new System.Drawing.Point(345, 120);
        TextBox5.Name = "TextBox5";
        TextBox5.ReadOnly = true;
        TextBox5.Size = new System.Drawing.Size(40, 19);
        TextBox5.TabIndex = 3;
        // 
        // TextBox3
        // 
        TextBox3.Location = new System.Drawing.Point(246, 120);
        TextBox3.Name = "TextBox3";
        TextBox3.ReadOnly = true;
        TextBox3.Size = new System.Drawing.Size(40, 19);
        TextBox3.TabIndex = 3;
        // 
        // TextBox1
        // 
        TextBox1.Location = new System.Drawing.Point(147, 120);
        TextBox1.Name = "TextBox1";
        TextBox1.ReadOnly = true;
        TextBox1.Size = new System.Drawing.Size(40, 19);
        TextBox1.TabIndex = 3;
        // 
        // Label98
        // 
        Label98.AutoSize = true;
        Label98.Location = new System.Drawing.Point(391, 35);
        Label98.Name = "Label98";
        Label98.Size = new System.Drawing.Size(29, 12);
        Label98.TabIndex = 2;
        Label98.Text = "係数";
        // 
        // Label95
        // 
        Label95.AutoSize = true;
        Label95.Location = new System.Drawing.Point(292, 35);
        Label95.Name = "Label95";
        Label95.Size = new System.Drawing.Size(29, 12);
        Label95.TabIndex = 2;
        Label95.Text = "係数";
        // 
        // Label92
        // 
        Label92.AutoSize = true;
        Label92.Location = new System.Drawing.Point(193, 35);
        Label92.Name = "Label92";
        Label92.Size = new System.Drawing.Size(29, 12);
        Label92.TabIndex = 2;
        Label92.Text = "係数";
        // 
        // Label97
        // 
        Label97.AutoSize = true;
        Label97.Location = new System.Drawing.Point(343, 35);
        Label97.Name = "Label97";
        Label97.Size = new System.Drawing.Size(29, 12);
        Label97.TabIndex = 2;
        Label97.Text = "定数";
        // 
        // Label94
        // 
        Label94.AutoSize = true;
        Label94.Location = new System.Drawing.Point(244, 35);
        Label94.Name = "Label94";
        Label94.Size = new System.Drawing.Size(29, 12);
        Label94.TabIndex = 2;
        Label94.Text = "定数";
        // 
        // Label91
        // 
        Label91.AutoSize = true;
        Label91.Location = new System.Drawing.Point(145, 35);
        Label91.Name = "Label91";
        Label91.Size = new System.Drawing.Size(29, 12);
        Label91.TabIndex = 2;
        Label91.Text = "定数";
        // 
        // Label96
        // 
        Label96.AutoSize = true;
        Label96.Location = new System.Drawing.Point(343, 15);
        Label96.Name = "Label96";
        Label96.Size = new System.Drawing.Size(29, 12);
        Label96.TabIndex = 1;
        Label96.Text = "明度";
        // 
        // Label93
        // 
        Label93.AutoSize = true;
        Label93.Location = new System.Drawing.Point(244, 15);
        Label93.Name = "Label93";
        Label93.Size = new System.Drawing.Size(29, 12);
        Label93.TabIndex = 1;
        Label93.Text = "彩度";
        // 
        // Label90
        // 
        Label90.AutoSize = true;
        Label90.Location = new System.Drawing.Point(145, 15);
        Label90.Name = "Label90";
        Label90.Size = new System.Drawing.Size(65, 12);
        Label90.TabIndex = 1;
        Label90.Text = "色相増加量";
        // 
        // autocolor_Chroma_r
        // 
        autocolor_Chroma_r.Location = new System.Drawing.Point(291, 50);
        autocolor_Chroma_r.Maximum = 100;
        autocolor_Chroma_r.Name = "autocolor_Chroma_r";
        autocolor_Chroma_r.Orientation = System.Windows.Forms.Orientation.Vertical;
        autocolor_Chroma_r.Size = new System.Drawing.Size(45, 71);
        autocolor_Chroma_r.SmallChange = 10;
        autocolor_Chroma_r.TabIndex = 0;
        autocolor_Chroma_r.TickFrequency = 10;
        autocolor_Chroma_r.Scroll += autocolor_Chroma_r_Scroll;
        // 
        // autocolor_HueInc_r
        // 
        autocolor_HueInc_r.Location = new System.Drawing.Point(192, 50);
        autocolor_HueInc_r.Maximum = 360;
        autocolor_HueInc_r.Name = "autocolor_HueInc_r";
        autocolor_HueInc_r.Orientation = System.Windows.Forms.Orientation.Vertical;
        autocolor_HueInc_r.Size = new System.Drawing.Size(45, 71);
        autocolor_HueInc_r.SmallChange = 10;
        autocolor_HueInc_r.TabIndex = 0;
        autocolor_HueInc_r.TickFrequency = 30;
        autocolor_HueInc_r.Scroll += autocolor_HueInc_r_Scroll;
        // 
        // autocolor_Brightness_const
        // 
        autocolor_Brightness_const.Location = new System.Drawing.Point(345, 50);
        autocolor_Brightness_const.Maximum = 100;
        autocolor_Brightness_const.Name = "autocolor_Brightness_const";
        autocolor_Brightness_const.Orientation = System.Windows.Forms.Orientation.Vertical;
        autocolor_Brightness_const.Size = new System.Drawing.Size(45, 71);
        autocolor_Brightness_const.SmallChange = 10;
        autocolor_Brightness_const.TabIndex = 0;
        autocolor_Brightness_const.TickFrequency = 10;
        autocolor_Brightness_const.Scroll += autocolor_Brightness_const_Scroll;
        // 
        // autocolor_Chroma_const
        // 
        autocolor_Chroma_const.Location = new System.Drawing.Point(246, 50);
        autocolor_Chroma_const.Maximum = 100;
        autocolor_Chroma_const.Name = "autocolor_Chroma_const";
        autocolor_Chroma_const.Orientation = System.Windows.Forms.Orientation.Vertical;
        autocolor_Chroma_const.Size = new System.Drawing.Size(45, 71);
        autocolor_Chroma_const.SmallChange = 10;
        autocolor_Chroma_const.TabIndex = 0;
        autocolor_Chroma_const.TickFrequency = 10;
        autocolor_Chroma_const.Scroll += autocolor_Chroma_const_Scroll;
        // 
        // autocolor_HueInc_const
        // 
        autocolor_HueInc_const.Location = new System.Drawing.Point(147, 50);
        autocolor_HueInc_const.Maximum = 360;
        autocolor_HueInc_const.Name = "autocolor_HueInc_const";
        autocolor_HueInc_const.Orientation = System.Windows.Forms.Orientation.Vertical;
        autocolor_HueInc_const.Size = new System.Drawing.Size(45, 71);
        autocolor_HueInc_const.SmallChange = 10;
        autocolor_HueInc_const.TabIndex = 0;
        autocolor_HueInc_const.TickFrequency = 30;
        autocolor_HueInc_const.Scroll += autocolor_HueInc_const_Scroll;
        // 
        // tabControl1
        // 
        tabControl1.Controls.Add(tabPage8);
        tabControl1.Controls.Add(tabPage4);
        tabControl1.Controls.Add(tabPage1);
        tabControl1.Controls.Add(tabPage2);
        tabControl1.Controls.Add(tabPage5);
        tabControl1.Controls.Add(tabPage6);
        tabControl1.Controls.Add(tabPage9);
        tabControl1.Controls.Add(tabPage7);
        tabControl1.Controls.Add(tabPage3);
        tabControl1.Controls.Add(tabPage10);
        tabControl1.Controls.Add(tabPage11);
        tabControl1.Controls.Add(tabPage12);
        tabControl1.Controls.Add(tabPage13);
        tabControl1.Controls.Add(tabPage14);
        tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        tabControl1.Location = new System.Drawing.Point(0, 0);
        tabControl1.Multiline = true;
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new System.Drawing.Size(617, 434);
        tabControl1.TabIndex = 51;
        tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
        // 
        // tabPage8
        // 
        tabPage8.AutoScroll = true;
        tabPage8.Controls.Add(BroadCasterMode);
        tabPage8.Controls.Add(label74);
        tabPage8.Controls.Add(dblclickEdit);
        tabPage8.Controls.Add(NotUseQuickStartup);
        tabPage8.Controls.Add(ssblock);
        tabPage8.Controls.Add(DuplicateActive);
        tabPage8.Controls.Add(button11);
        tabPage8.Controls.Add(allowRelVerup);
        tabPage8.Controls.Add(label44);
        tabPage8.Controls.Add(liteMode);
        tabPage8.Controls.Add(MultiConnectNotUse);
        tabPage8.Controls.Add(noUseHistry);
        tabPage8.Controls.Add(nicolive_play);
        tabPage8.Controls.Add(groupBox3);
        tabPage8.Controls.Add(progressPosition);
        tabPage8.Controls.Add(label25);
        tabPage8.Controls.Add(useEndTimeListener);
        tabPage8.Controls.Add(assistName);
        tabPage8.Controls.Add(BroadCasterMode_Label);
        tabPage8.Controls.Add(label24);
        tabPage8.Location = new System.Drawing.Point(4, 40);
        tabPage8.Name = "tabPage8";
        tabPage8.Padding = new System.Windows.Forms.Padding(3);
        tabPage8.Size = new System.Drawing.Size(609, 390);
        tabPage8.TabIndex = 8;
        tabPage8.Text = "基本";
        tabPage8.UseVisualStyleBackColor = true;
        // 
        // BroadCasterMode
        // 
        BroadCasterMode.BackColor = System.Drawing.Color.Transparent;
        BroadCasterMode.ButtonBackColor = System.Drawing.SystemColors.ButtonFace;
        BroadCasterMode.ButtonFont = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        BroadCasterMode.Checked = false;
        BroadCasterMode.Location = new System.Drawing.Point(117, 3);
        BroadCasterMode.Margin = new System.Windows.Forms.Padding(0);
        BroadCasterMode.Name = "BroadCasterMode";
        BroadCasterMode.OffColor = System.Drawing.Color.Gray;
        BroadCasterMode.OffText = "";
        BroadCasterMode.OnColor = System.Drawing.Color.LightGreen;
        BroadCasterMode.OnText = "";
        BroadCasterMode.Size = new System.Drawing.Size(48, 24);
        BroadCasterMode.TabIndex = 55;
        BroadCasterMode.ToggleChange += BroadCasterMode_ToggleChange;
        // 
        // label74
        // 
        label74.AutoSize = true;
        label74.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
        label74.ForeColor = System.Drawing.SystemColors.ControlText;
        label74.Location = new System.Drawing.Point(8, 10);
        label74.Name = "label74";
        label74.Size = new System.Drawing.Size(63, 12);
        label74.TabIndex = 17;
        label74.Text = "設定レベル";
        // 
        // dblclickEdit
        // 
        dblclickEdit.AutoSize = true;
        dblclickEdit.Location = new System.Drawing.Point(294, 147);
        dblclickEdit.Name = "dblclickEdit";
        dblclickEdit.Size = new System.Drawing.Size(282, 16);
        dblclickEdit.TabIndex = 16;
        dblclickEdit.Text = "ダブルクリックでユーザ編集（デフォルト自動色設定です）";
        dblclickEdit.UseVisualStyleBackColor = true;
        // 
        // NotUseQuickStartup
        // 
        NotUseQuickStartup.AutoSize = true;
        NotUseQuickStartup.Location = new System.Drawing.Point(10, 169);
        NotUseQuickStartup.Name = "NotUseQuickStartup";
        NotUseQuickStartup.Size = new System.Drawing.Size(123, 16);
        NotUseQuickStartup.TabIndex = 15;
        NotUseQuickStartup.Text = "起動高速化はしない";
        toolTip1.SetToolTip(NotUseQuickStartup, "高速化させると利用できなくなるプラグインある場合に✔にします");
        NotUseQuickStartup.UseVisualStyleBackColor = true;
        // 
        // ssblock
        // 
        ssblock.AutoSize = true;
        ssblock.Location = new System.Drawing.Point(294, 169);
        ssblock.Name = "ssblock";
        ssblock.Size = new System.Drawing.Size(238, 16);
        ssblock.TabIndex = 14;
        ssblock.Text = "放送接続中はスクリーンセーバを起動させない";
        ssblock.UseVisualStyleBackColor = true;
        // 
        // DuplicateActive
        // 
        DuplicateActive.AutoSize = true;
        DuplicateActive.Location = new System.Drawing.Point(10, 147);
        DuplicateActive.Name = "DuplicateActive";
        DuplicateActive.Size = new System.Drawing.Size(180, 16);
        DuplicateActive.TabIndex = 14;
        DuplicateActive.Text = "2重起動の場合はアクティブにする";
        toolTip1.SetToolTip(DuplicateActive, "システムトレイに入っていても、FMEA等から読み出された場合はアクティブにする");
        DuplicateActive.UseVisualStyleBackColor = true;
        // 
        // button11
        // 
        button11.Enabled = false;
        button11.Location = new System.Drawing.Point(367, 359);
        button11.Name = "button11";
        button11.Size = new System.Drawing.Size(75, 23);
        button11.TabIndex = 13;
        button11.Text = "変更する";
        button11.UseVisualStyleBackColor = true;
        button11.Click += button11_Click;
        // 
        // allowRelVerup
        // 
        allowRelVerup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        allowRelVerup.Enabled = false;
        allowRelVerup.FormattingEnabled = true;
        allowRelVerup.Items.AddRange(new object[] { "影響が大きい場合のみ", "いつも実施" });
        allowRelVerup.Location = new System.Drawing.Point(140, 361);
        allowRelVerup.Name = "allowRelVerup";
        allowRelVerup.Size = new System.Drawing.Size(221, 20);
        allowRelVerup.TabIndex = 12;
        // 
        // label44
        // 
        label44.AutoSize = true;
        label44.Enabled = false;
        label44.Location = new System.Drawing.Point(7, 364);
        label44.Name = "label44";
        label44.Size = new System.Drawing.Size(82, 12);
        label44.TabIndex = 10;
        label44.Text = "自動アップデート";
        // 
        // liteMode
        // 
        liteMode.AutoSize = true;
        liteMode.Location = new System.Drawing.Point(10, 337);
        liteMode.Name = "liteMode";
        liteMode.Size = new System.Drawing.Size(430, 16);
        liteMode.TabIndex = 8;
        liteMode.Text = "いろんな統計処理をしないようにして軽くします。1Getの統計など信頼度はなくなります。";
        liteMode.UseVisualStyleBackColor = true;
        // 
        // MultiConnectNotUse
        // 
        MultiConnectNotUse.AutoSize = true;
        MultiConnectNotUse.Location = new System.Drawing.Point(10, 125);
        MultiConnectNotUse.Name = "MultiConnectNotUse";
        MultiConnectNotUse.Size = new System.Drawing.Size(429, 16);
        MultiConnectNotUse.TabIndex = 7;
        MultiConnectNotUse.Text = "新規番組接続時は既存の接続はクリアする（番組視聴履歴がたまらないようになります)";
        MultiConnectNotUse.UseVisualStyleBackColor = true;
        // 
        // noUseHistry
        // 
        noUseHistry.AutoSize = true;
        noUseHistry.Location = new System.Drawing.Point(10, 103);
        noUseHistry.Name = "noUseHistry";
        noUseHistry.Size = new System.Drawing.Size(193, 16);
        noUseHistry.TabIndex = 6;
        noUseHistry.Text = "放送接続時に過去履歴を取得する";
        noUseHistry.UseVisualStyleBackColor = true;
        // 
        // nicolive_play
        // 
        nicolive_play.AutoSize = true;
        nicolive_play.Enabled = false;
        nicolive_play.Location = new System.Drawing.Point(10, 81);
        nicolive_play.Name = "nicolive_play";
        nicolive_play.Size = new System.Drawing.Size(316, 16);
        nicolive_play.TabIndex = 5;
        nicolive_play.Text = "にららPを使用時は放送はブラウザで開かずににららPを使用する";
        toolTip1.SetToolTip(nicolive_play, "「にららP」とは [ツール(T)] - [リスナープレイヤー(P)] で開かれる放送視聴用のプレイヤーです");
        nicolive_play.UseVisualStyleBackColor = true;
        // 
        // groupBox3
        // 
        groupBox3.Controls.Add(label68);
        groupBox3.Controls.Add(groupBox1);
        groupBox3.Controls.Add(label1);
        groupBox3.Controls.Add(button2);
        groupBox3.Controls.Add(castInfoList);
        groupBox3.Location = new System.Drawing.Point(10, 192);
        groupBox3.Name = "groupBox3";
        groupBox3.Size = new System.Drawing.Size(578, 139);
        groupBox3.TabIndex = 1;
        groupBox3.TabStop = false;
        groupBox3.Text = "放送情報の項目";
        // 
        // label68
        // 
        label68.AutoSize = true;
        label68.Location = new System.Drawing.Point(206, 71);
        label68.Name = "label68";
        label68.Size = new System.Drawing.Size(335, 12);
        label68.TabIndex = 58;
        label68.Text = "各種項目の値だけフォントの変更と12ポイントぐらいまで大きくできます。";
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(fontset);
        groupBox1.Location = new System.Drawing.Point(208, 86);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(326, 44);
        groupBox1.TabIndex = 57;
        groupBox1.TabStop = false;
        groupBox1.Text = "フォント名をクリックしてください";
        // 
        // fontset
        // 
        fontset.AutoSize = true;
        fontset.Location = new System.Drawing.Point(6, 15);
        fontset.Name = "fontset";
        fontset.Size = new System.Drawing.Size(35, 12);
        fontset.TabIndex = 56;
        fontset.Text = "label1";
        fontset.Click += fontset_Click;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(296, 18);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(254, 48);
        label1.TabIndex = 2;
        label1.Text = "移動したい項目をマウスでクリックしながら、移動したい\r\n場所でマウスのボタンから指を離すと移動できます\r\n表示したくない項目は、右クリックで表示からチェックを\r\n外せば表示されなくなります";
        // 
        // button2
        // 
        button2.Location = new System.Drawing.Point(208, 18);
        button2.Name = "button2";
        button2.Size = new System.Drawing.Size(75, 23);
        button2.TabIndex = 2;
        button2.Text = "リセット";
        button2.UseVisualStyleBackColor = true;
        button2.Click += button2_Click;
        // 
        // castInfoList
        // 
        castInfoList.ContextMenuStrip = castInfoList_MenuStrip;
        castInfoList.FormattingEnabled = true;
        castInfoList.ItemHeight = 12;
        castInfoList.Location = new System.Drawing.Point(3, 18);
        castInfoList.Name = "castInfoList";
        castInfoList.Size = new System.Drawing.Size(190, 112);
        castInfoList.TabIndex = 2;
        // 
        // castInfoList_MenuStrip
        // 
        castInfoList_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 表示ToolStripMenuItem });
        castInfoList_MenuStrip.Name = "castInfoList_MenuStrip";
        castInfoList_MenuStrip.Size = new System.Drawing.Size(99, 26);
        castInfoList_MenuStrip.Opening += castInfoList_MenuStrip_Opening;
        // 
        // 表示ToolStripMenuItem
        // 
        表示ToolStripMenuItem.Name = "表示ToolStripMenuItem";
        表示ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
        表示ToolStripMenuItem.Text = "表示";
        表示ToolStripMenuItem.Click += 表示ToolStripMenuItem_Click;
        // 
        // progressPosition
        // 
        progressPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        progressPosition.FormattingEnabled = true;
        progressPosition.Location = new System.Drawing.Point(448, 30);
        progressPosition.Name = "progressPosition";
        progressPosition.Size = new System.Drawing.Size(132, 20);
        progressPosition.TabIndex = 4;
        // 
        // label25
        // 
        label25.AutoSize = true;
        label25.Location = new System.Drawing.Point(292, 33);
        label25.Name = "label25";
        label25.Size = new System.Drawing.Size(144, 12);
        label25.TabIndex = 3;
        label25.Text = "処理中ウインドウの表示位置";
        // 
        // useEndTimeListener
        // 
        useEndTimeListener.AutoSize = true;
        useEndTimeListener.Location = new System.Drawing.Point(10, 59);
        useEndTimeListener.Name = "useEndTimeListener";
        useEndTimeListener.Size = new System.Drawing.Size(534, 16);
        useEndTimeListener.TabIndex = 2;
        useEndTimeListener.Text = "リスナーの時も終了時間を表示（延長のタイミングでカーソルが奪われたり、コメントできなくなることがあります。）";
        useEndTimeListener.UseVisualStyleBackColor = true;
        // 
        // assistName
        // 
        assistName.Location = new System.Drawing.Point(117, 30);
        assistName.Name = "assistName";
        assistName.Size = new System.Drawing.Size(157, 19);
        assistName.TabIndex = 1;
        toolTip1.SetToolTip(assistName, "時間通知などアンコちゃんが運営コメントをする場合の名前を指定できます。");
        // 
        // BroadCasterMode_Label
        // 
        BroadCasterMode_Label.AutoSize = true;
        BroadCasterMode_Label.Location = new System.Drawing.Point(176, 10);
        BroadCasterMode_Label.Name = "BroadCasterMode_Label";
        BroadCasterMode_Label.Size = new System.Drawing.Size(92, 12);
        BroadCasterMode_Label.TabIndex = 0;
        BroadCasterMode_Label.Text = "アシスタントの名前";
        // 
        // label24
        // 
        label24.AutoSize = true;
        label24.Location = new System.Drawing.Point(8, 33);
        label24.Name = "label24";
        label24.Size = new System.Drawing.Size(92, 12);
        label24.TabIndex = 0;
        label24.Text = "アシスタントの名前";
        // 
        // tabPage4
        // 
        tabPage4.AutoScroll = true;
        tabPage4.Controls.Add(UseWallImage);
        tabPage4.Controls.Add(groupBox4);
        tabPage4.Controls.Add(label4);
        tabPage4.Controls.Add(wallBackColor);
        tabPage4.Location = new System.Drawing.Point(4, 40);
        tabPage4.Name = "tabPage4";
        tabPage4.Padding = new System.Windows.Forms.Padding(3);
        tabPage4.Size = new System.Drawing.Size(609, 390);
        tabPage4.TabIndex = 3;
        tabPage4.Text = "壁紙";
        tabPage4.UseVisualStyleBackColor = true;
        // 
        // UseWallImage
        // 
        UseWallImage.AutoSize = true;
        UseWallImage.Location = new System.Drawing.Point(12, 13);
        UseWallImage.Name = "UseWallImage";
        UseWallImage.Size = new System.Drawing.Size(76, 16);
        UseWallImage.TabIndex = 1;
        UseWallImage.Text = "壁紙を使う";
        UseWallImage.UseVisualStyleBackColor = true;
        UseWallImage.CheckedChanged += UseWallImage_CheckedChanged;
        // 
        // groupBox4
        // 
        groupBox4.Controls.Add(wallBackColorFromImage);
        groupBox4.Controls.Add(wallImageluminance);
        groupBox4.Controls.Add(label5);
        groupBox4.Controls.Add(label3);
        groupBox4.Controls.Add(panel2);
        groupBox4.Controls.Add(label2);
        groupBox4.Controls.Add(wallImageImageLayout);
        groupBox4.Controls.Add(button3);
        groupBox4.Controls.Add(wallImage);
        groupBox4.Enabled = false;
        groupBox4.Location = new System.Drawing.Point(6, 37);
        groupBox4.Name = "groupBox4";
        groupBox4.Size = new System.Drawing.Size(579, 329);
        groupBox4.TabIndex = 0;
        groupBox4.TabStop = false;
        groupBox4.Text = "壁紙";
        // 
        // wallBackColorFromImage
        // 
        wallBackColorFromImage.AutoSize = true;
        wallBackColorFromImage.Location = new System.Drawing.Point(6, 42);
        wallBackColorFromImage.Name = "wallBackColorFromImage";
        wallBackColorFromImage.Size = new System.Drawing.Size(162, 16);
        wallBackColorFromImage.TabIndex = 7;
        wallBackColorFromImage.Text = "画像の左はじを背景色に使う";
        wallBackColorFromImage.UseVisualStyleBackColor = true;
        wallBackColorFromImage.CheckedChanged += wallBackColorFromImage_CheckedChanged;
        // 
        // wallImageluminance
        // 
        wallImageluminance.DecimalPlaces = 2;
        wallImageluminance.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
        wallImageluminance.Location = new System.Drawing.Point(476, 41);
        wallImageluminance.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
        wallImageluminance.Name = "wallImageluminance";
        wallImageluminance.Size = new System.Drawing.Size(66, 19);
        wallImageluminance.TabIndex = 2;
        wallImageluminance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        wallImageluminance.Value = new decimal(new int[] { 1, 0, 0, 65536 });
        wallImageluminance.ValueChanged += wallImageluminance_ValueChanged;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new System.Drawing.Point(405, 43);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(59, 12);
        label5.TabIndex = 6;
        label5.Text = "画像の濃さ";
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(179, 43);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(49, 12);
        label3.TabIndex = 2;
        label3.Text = "レイアウト";
        // 
        // panel2
        // 
        panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        panel2.Enabled = false;
        panel2.Location = new System.Drawing.Point(6, 66);
        panel2.Name = "panel2";
        panel2.Size = new System.Drawing.Size(560, 242);
        panel2.TabIndex = 0;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(6, 18);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(113, 12);
        label2.TabIndex = 4;
        label2.Text = "壁紙ファイルまたはURL";
        // 
        // wallImageImageLayout
        // 
        wallImageImageLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        wallImageImageLayout.FormattingEnabled = true;
        wallImageImageLayout.Location = new System.Drawing.Point(250, 40);
        wallImageImageLayout.Name = "wallImageImageLayout";
        wallImageImageLayout.Size = new System.Drawing.Size(126, 20);
        wallImageImageLayout.TabIndex = 3;
        wallImageImageLayout.SelectedIndexChanged += wallImageImageLayout_SelectedIndexChanged;
        // 
        // button3
        // 
        button3.Location = new System.Drawing.Point(527, 13);
        button3.Name = "button3";
        button3.Size = new System.Drawing.Size(32, 23);
        button3.TabIndex = 2;
        button3.Text = "...";
        button3.UseVisualStyleBackColor = true;
        button3.Click += button3_Click;
        // 
        // wallImage
        // 
        wallImage.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        wallImage.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
        wallImage.Location = new System.Drawing.Point(121, 15);
        wallImage.Name = "wallImage";
        wallImage.Size = new System.Drawing.Size(392, 19);
        wallImage.TabIndex = 1;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(125, 14);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(41, 12);
        label4.TabIndex = 2;
        label4.Text = "背景色";
        // 
        // wallBackColor
        // 
        wallBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        wallBackColor.Location = new System.Drawing.Point(172, 11);
        wallBackColor.Name = "wallBackColor";
        wallBackColor.Size = new System.Drawing.Size(58, 20);
        wallBackColor.TabIndex = 5;
        wallBackColor.Click += wallBackColor_Click;
        // 
        // tabPage1
        // 
        tabPage1.Controls.Add(label87);
        tabPage1.Controls.Add(cvCellBorderStyle);
        tabPage1.Controls.Add(newStyle);
        tabPage1.Controls.Add(Color_NameColor_only);
        tabPage1.Controls.Add(savefont);
        tabPage1.Controls.Add(useUsrTexColor);
        tabPage1.Controls.Add(useAlternationRowColor);
        tabPage1.Controls.Add(color_chat_Nouse);
        tabPage1.Controls.Add(groupBox2);
        tabPage1.Controls.Add(GroupBox26);
        tabPage1.Controls.Add(Color_NameColor);
        tabPage1.Controls.Add(color_NoUsechatColor);
        tabPage1.Controls.Add(bufferedDataGridView1);
        tabPage1.Location = new System.Drawing.Point(4, 40);
        tabPage1.Name = "tabPage1";
        tabPage1.Padding = new System.Windows.Forms.Padding(3);
        tabPage1.Size = new System.Drawing.Size(609, 390);
        tabPage1.TabIndex = 0;
        tabPage1.Text = "自動色つけ/色";
        tabPage1.UseVisualStyleBackColor = true;
        // 
        // label87
        // 
        label87.AutoSize = true;
        label87.Location = new System.Drawing.Point(359, 289);
        label87.Name = "label87";
        label87.Size = new System.Drawing.Size(73, 12);
        label87.TabIndex = 63;
        label87.Text = "グリッドスタイル";
        // 
        // cvCellBorderStyle
        // 
        cvCellBorderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cvCellBorderStyle.FormattingEnabled = true;
        cvCellBorderStyle.Location = new System.Drawing.Point(439, 286);
        cvCellBorderStyle.Name = "cvCellBorderStyle";
        cvCellBorderStyle.Size = new System.Drawing.Size(156, 20);
        cvCellBorderStyle.TabIndex = 62;
        // 
        // newStyle
        // 
        newStyle.AutoSize = true;
        newStyle.Location = new System.Drawing.Point(6, 368);
        newStyle.Name = "newStyle";
        newStyle.Size = new System.Drawing.Size(172, 16);
        newStyle.TabIndex = 61;
        newStyle.Text = "タイトルバーを背景色にあわせる";
        newStyle.UseVisualStyleBackColor = true;
        // 
        // Color_NameColor_only
        // 
        Color_NameColor_only.AutoSize = true;
        Color_NameColor_only.Location = new System.Drawing.Point(534, 198);
        Color_NameColor_only.Name = "Color_NameColor_only";
        Color_NameColor_only.Size = new System.Drawing.Size(67, 16);
        Color_NameColor_only.TabIndex = 61;
        Color_NameColor_only.Text = "名前だけ";
        Color_NameColor_only.UseVisualStyleBackColor = true;
        // 
        // savefont
        // 
        savefont.AutoSize = true;
        savefont.Location = new System.Drawing.Point(361, 264);
        savefont.Name = "savefont";
        savefont.Size = new System.Drawing.Size(232, 16);
        savefont.TabIndex = 60;
        savefont.Text = "立ち見ウインドウ毎にフォント情報を保存する";
        savefont.UseVisualStyleBackColor = true;
        // 
        // useUsrTexColor
        // 
        useUsrTexColor.AutoSize = true;
        useUsrTexColor.Location = new System.Drawing.Point(361, 242);
        useUsrTexColor.Name = "useUsrTexColor";
        useUsrTexColor.Size = new System.Drawing.Size(173, 16);
        useUsrTexColor.TabIndex = 60;
        useUsrTexColor.Text = "ユーザ毎の文字色を有効にする";
        toolTip1.SetToolTip(useUsrTexColor, "コテハン、国識別が無効になります。");
        useUsrTexColor.UseVisualStyleBackColor = true;
        useUsrTexColor.CheckedChanged += useUsrTexColor_CheckedChanged;
        // 
        // useAlternationRowColor
        // 
        useAlternationRowColor.AutoSize = true;
        useAlternationRowColor.Location = new System.Drawing.Point(361, 220);
        useAlternationRowColor.Name = "useAlternationRowColor";
        useAlternationRowColor.Size = new System.Drawing.Size(145, 16);
        useAlternationRowColor.TabIndex = 60;
        useAlternationRowColor.Text = "奇数行の背景色を変える";
        useAlternationRowColor.UseVisualStyleBackColor = true;
        // 
        // color_chat_Nouse
        // 
        color_chat_Nouse.AutoSize = true;
        color_chat_Nouse.Location = new System.Drawing.Point(6, 350);
        color_chat_Nouse.Name = "color_chat_Nouse";
        color_chat_Nouse.Size = new System.Drawing.Size(201, 16);
        color_chat_Nouse.TabIndex = 59;
        color_chat_Nouse.Text = "席の色を、コメント番号、席名につける";
        color_chat_Nouse.UseVisualStyleBackColor = true;
        // 
        // groupBox2
        // 
        groupBox2.Controls.Add(btnWrite);
        groupBox2.Controls.Add(btlLoad);
        groupBox2.Controls.Add(optList);
        groupBox2.Controls.Add(optFile);
        groupBox2.Controls.Add(selcolor);
        groupBox2.Location = new System.Drawing.Point(353, 310);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new System.Drawing.Size(242, 74);
        groupBox2.TabIndex = 58;
        groupBox2.TabStop = false;
        groupBox2.Text = "スタイル";
        // 
        // btnWrite
        // 
        btnWrite.Location = new System.Drawing.Point(166, 43);
        btnWrite.Name = "btnWrite";
        btnWrite.Size = new System.Drawing.Size(53, 23);
        btnWrite.TabIndex = 4;
        btnWrite.Text = "出力";
        toolTip1.SetToolTip(btnWrite, "現在の設定をスタイルファイルに書き出します。\r\nファイルを編集することで詳細に設定できます。");
        btnWrite.UseVisualStyleBackColor = true;
        // 
        // btlLoad
        // 
        btlLoad.Location = new System.Drawing.Point(105, 43);
        btlLoad.Name = "btlLoad";
        btlLoad.Size = new System.Drawing.Size(55, 23);
        btlLoad.TabIndex = 3;
        btlLoad.Text = "再読込";
        toolTip1.SetToolTip(btlLoad, "ファイルから再度読み込みます");
        btlLoad.UseVisualStyleBackColor = true;
        // 
        // optList
        // 
        optList.AutoSize = true;
        optList.Location = new System.Drawing.Point(8, 18);
        optList.Name = "optList";
        optList.Size = new System.Drawing.Size(65, 16);
        optList.TabIndex = 2;
        optList.TabStop = true;
        optList.Text = "リストから";
        optList.UseVisualStyleBackColor = true;
        optList.CheckedChanged += optList_CheckedChanged;
        // 
        // optFile
        // 
        optFile.AutoSize = true;
        optFile.Location = new System.Drawing.Point(8, 43);
        optFile.Name = "optFile";
        optFile.Size = new System.Drawing.Size(91, 16);
        optFile.TabIndex = 1;
        optFile.TabStop = true;
        optFile.Text = "ファイルで指定";
        optFile.UseVisualStyleBackColor = true;
        // 
        // selcolor
        // 
        selcolor.AutoCompleteCustomSource.AddRange(new[] { "red/white", "orange/black", "yellow/black", "green/white", "blue/white", "indigo/white", "violet/white", "black/white" });
        selcolor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        selcolor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        selcolor.Enabled = false;
        selcolor.FormattingEnabled = true;
        selcolor.ItemHeight = 16;
        selcolor.Items.AddRange(new object[] { "window/black/default", "#1a2020/white/black+white", "red/black/red+black", "orange/black/orange+black", "yellow/black/yellow+black", "green/seashell/green+seashell", "blue/cornsilk/blue+cornsilk", "indigo/lightcyan/indigo+lightcyan", "violet/mistyrose/violet+mistyrose", "black/red/black+red" });
        selcolor.Location = new System.Drawing.Point(79, 17);
        selcolor.Name = "selcolor";
        selcolor.Size = new System.Drawing.Size(146, 22);
        selcolor.TabIndex = 0;
        selcolor.DrawItem += selcolor_DrawItem;
        // 
        // Color_NameColor
        // 
        Color_NameColor.AutoSize = true;
        Color_NameColor.Enabled = false;
        Color_NameColor.Location = new System.Drawing.Point(361, 198);
        Color_NameColor.Name = "Color_NameColor";
        Color_NameColor.Size = new System.Drawing.Size(161, 16);
        Color_NameColor.TabIndex = 46;
        Color_NameColor.Text = "コテハン変更したものを色つけ";
        Color_NameColor.UseVisualStyleBackColor = true;
        // 
        // color_NoUsechatColor
        // 
        color_NoUsechatColor.AutoSize = true;
        color_NoUsechatColor.Location = new System.Drawing.Point(361, 176);
        color_NoUsechatColor.Name = "color_NoUsechatColor";
        color_NoUsechatColor.Size = new System.Drawing.Size(135, 16);
        color_NoUsechatColor.TabIndex = 57;
        color_NoUsechatColor.Text = "チャットの色指定を無視";
        color_NoUsechatColor.UseVisualStyleBackColor = true;
        color_NoUsechatColor.CheckedChanged += color_NoUsechatColor_CheckedChanged;
        // 
        // bufferedDataGridView1
        // 
        bufferedDataGridView1.AllowUserToAddRows = false;
        bufferedDataGridView1.AllowUserToDeleteRows = false;
        bufferedDataGridView1.AllowUserToResizeColumns = false;
        bufferedDataGridView1.AllowUserToResizeRows = false;
        bufferedDataGridView1.BackColorFromImage = true;
        bufferedDataGridView1.backImage = nicoView2.Properties.Resources.sanko;
        bufferedDataGridView1.BackImageLayout = GartaRex.CustImageLayout.Hybrid;
        bufferedDataGridView1.backImageluminance = 0.5F;
        bufferedDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        bufferedDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1 });
        bufferedDataGridView1.ContextMenuStrip = contextMenuStrip1;
        bufferedDataGridView1.Location = new System.Drawing.Point(6, 166);
        bufferedDataGridView1.Name = "bufferedDataGridView1";
        bufferedDataGridView1.ReadOnly = true;
        bufferedDataGridView1.RowHeadersVisible = false;
        dataGridViewCellStyle.BackColor = System.Drawing.Color.Transparent;
        bufferedDataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle;
        bufferedDataGridView1.RowTemplate.Height = 21;
        bufferedDataGridView1.RowTemplate.ReadOnly = true;
        bufferedDataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        bufferedDataGridView1.Size = new System.Drawing.Size(336, 178);
        bufferedDataGridView1.TabIndex = 55;
        bufferedDataGridView1.VirtualMode = true;
        bufferedDataGridView1.wallImageEnable = false;
        bufferedDataGridView1.CellFormatting += bufferedDataGridView1_CellFormatting;
        bufferedDataGridView1.CellValueNeeded += bufferedDataGridView1_CellValueNeeded;
        // 
        // Column1
        // 
        Column1.HeaderText = "色をつける対象";
        Column1.Name = "Column1";
        Column1.ReadOnly = true;
        Column1.Width = 400;
        // 
        // contextMenuStrip1
        // 
        contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 文字色ToolStripMenuItem, 色変更ToolStripMenuItem, 背景色を透明にするToolStripMenuItem, フォントToolStripMenuItem, 破線の色ToolStripMenuItem });
        contextMenuStrip1.Name = "contextMenuStrip1";
        contextMenuStrip1.Size = new System.Drawing.Size(172, 114);
        contextMenuStrip1.Opening += contextMenuStrip1_Opening;
        // 
        // 文字色ToolStripMenuItem
        // 
        文字色ToolStripMenuItem.Name = "文字色ToolStripMenuItem";
        文字色ToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
        文字色ToolStripMenuItem.Text = "文字色";
        文字色ToolStripMenuItem.Click += 文字色ToolStripMenuItem_Click;
        // 
        // 色変更ToolStripMenuItem
        // 
        色変更ToolStripMenuItem.Name = "色変更ToolStripMenuItem";
        色変更ToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
        色変更ToolStripMenuItem.Text = "背景色";
        色変更ToolStripMenuItem.Click += 色変更ToolStripMenuItem_Click;
        // 
        // 背景色を透明にするToolStripMenuItem
        // 
        背景色を透明にするToolStripMenuItem.Name = "背景色を透明にするToolStripMenuItem";
        背景色を透明にするToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
        背景色を透明にするToolStripMenuItem.Text = "背景色を透明にする";
        背景色を透明にするToolStripMenuItem.Click += 背景色を透明にするToolStripMenuItem_Click;
        // 
        // フォントToolStripMenuItem
        // 
        フォントToolStripMenuItem.Name = "フォントToolStripMenuItem";
        フォントToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
        フォントToolStripMenuItem.Text = "フォント";
        フォントToolStripMenuItem.Click += フォントToolStripMenuItem_Click;
        // 
        // 破線の色ToolStripMenuItem
        // 
        破線の色ToolStripMenuItem.Name = "破線の色ToolStripMenuItem";
        破線の色ToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
        破線の色ToolStripMenuItem.Text = "破線の色";
        破線の色ToolStripMenuItem.Click += 文字色ToolStripMenuItem_Click;
        // 
        // tabPage2
        // 
        tabPage2.AutoScroll = true;
        tabPage2.Controls.Add(addName184);
        tabPage2.Controls.Add(label27);
        tabPage2.Controls.Add(label26);
        tabPage2.Controls.Add(autocolor_newlistener);
        tabPage2.Controls.Add(groupBox16);
        tabPage2.Controls.Add(userManage_comumember);
        tabPage2.Controls.Add(showLastupdate);
        tabPage2.Controls.Add(listenCastCheckDisp);
        tabPage2.Controls.Add(label20);
        tabPage2.Controls.Add(listenCastCheck);
        tabPage2.Controls.Add(userManage_NoPreLoad);
        tabPage2.Controls.Add(groupBox14);
        tabPage2.Location = new System.Drawing.Point(4, 40);
        tabPage2.Name = "tabPage2";
        tabPage2.Padding = new System.Windows.Forms.Padding(3);
        tabPage2.Size = new System.Drawing.Size(609, 390);
        tabPage2.TabIndex = 7;
        tabPage2.Text = "ユーザ管理";
        tabPage2.UseVisualStyleBackColor = true;
        // 
        // addName184
        // 
        addName184.Location = new System.Drawing.Point(166, 130);
        addName184.Name = "addName184";
        addName184.Size = new System.Drawing.Size(131, 19);
        addName184.TabIndex = 22;
        // 
        // label27
        // 
        label27.AutoSize = true;
        label27.Location = new System.Drawing.Point(303, 133);
        label27.Name = "label27";
        label27.Size = new System.Drawing.Size(192, 12);
        label27.TabIndex = 21;
        label27.Text = "付けないときは　なし　と入力してください";
        // 
        // label26
        // 
        label26.AutoSize = true;
        label26.Location = new System.Drawing.Point(12, 133);
        label26.Name = "label26";
        label26.Size = new System.Drawing.Size(117, 12);
        label26.TabIndex = 21;
        label26.Text = "184さんに追加する文字";
        // 
        // autocolor_newlistener
        // 
        autocolor_newlistener.AutoSize = true;
        autocolor_newlistener.Location = new System.Drawing.Point(11, 105);
        autocolor_newlistener.Name = "autocolor_newlistener";
        autocolor_newlistener.Size = new System.Drawing.Size(131, 16);
        autocolor_newlistener.TabIndex = 20;
        autocolor_newlistener.Text = "自動で背景色をつける";
        autocolor_newlistener.UseVisualStyleBackColor = true;
        // 
        // groupBox16
        // 
        groupBox16.Controls.Add(noUseNext);
        groupBox16.Controls.Add(AnonymouseAutoName_template);
        groupBox16.Controls.Add(label22);
        groupBox16.Controls.Add(AnonymouseAutoName);
        groupBox16.Location = new System.Drawing.Point(6, 337);
        groupBox16.Name = "groupBox16";
        groupBox16.Size = new System.Drawing.Size(586, 47);
        groupBox16.TabIndex = 19;
        groupBox16.TabStop = false;
        groupBox16.Text = "匿名発言者、コテハン自動取得じゃない時のコテハンを自動で付与する機能";
        // 
        // noUseNext
        // 
        noUseNext.AutoSize = true;
        noUseNext.Location = new System.Drawing.Point(352, 18);
        noUseNext.Name = "noUseNext";
        noUseNext.Size = new System.Drawing.Size(120, 16);
        noUseNext.TabIndex = 3;
        noUseNext.Text = "次枠に引き継がない";
        noUseNext.UseVisualStyleBackColor = true;
        // 
        // AnonymouseAutoName_template
        // 
        AnonymouseAutoName_template.Enabled = false;
        AnonymouseAutoName_template.Location = new System.Drawing.Point(160, 19);
        AnonymouseAutoName_template.Name = "AnonymouseAutoName_template";
        AnonymouseAutoName_template.Size = new System.Drawing.Size(164, 19);
        AnonymouseAutoName_template.TabIndex = 2;
        // 
        // label22
        // 
        label22.AutoSize = true;
        label22.Enabled = false;
        label22.Location = new System.Drawing.Point(95, 22);
        label22.Name = "label22";
        label22.Size = new System.Drawing.Size(59, 12);
        label22.TabIndex = 1;
        label22.Text = "テンプレート";
        // 
        // AnonymouseAutoName
        // 
        AnonymouseAutoName.AutoSize = true;
        AnonymouseAutoName.Location = new System.Drawing.Point(8, 18);
        AnonymouseAutoName.Name = "AnonymouseAutoName";
        AnonymouseAutoName.Size = new System.Drawing.Size(67, 16);
        AnonymouseAutoName.TabIndex = 0;
        AnonymouseAutoName.Text = "使用する";
        AnonymouseAutoName.UseVisualStyleBackColor = true;
        AnonymouseAutoName.CheckedChanged += AnonymouseAutoName_CheckedChanged;
        // 
        // userManage_comumember
        // 
        userManage_comumember.AutoSize = true;
        userManage_comumember.Location = new System.Drawing.Point(11, 81);
        userManage_comumember.Name = "userManage_comumember";
        userManage_comumember.Size = new System.Drawing.Size(206, 16);
        userManage_comumember.TabIndex = 18;
        userManage_comumember.Text = "コミュメンバーの時太字にする（主限定）";
        userManage_comumember.UseVisualStyleBackColor = true;
        // 
        // showLastupdate
        // 
        showLastupdate.AutoSize = true;
        showLastupdate.Location = new System.Drawing.Point(11, 59);
        showLastupdate.Name = "showLastupdate";
        showLastupdate.Size = new System.Drawing.Size(307, 16);
        showLastupdate.TabIndex = 17;
        showLastupdate.Text = "初見詐欺防止(初見、24時間以前のユーザの通知をします)";
        showLastupdate.UseVisualStyleBackColor = true;
        // 
        // listenCastCheckDisp
        // 
        listenCastCheckDisp.Enabled = false;
        listenCastCheckDisp.Location = new System.Drawing.Point(461, 34);
        listenCastCheckDisp.Name = "listenCastCheckDisp";
        listenCastCheckDisp.Size = new System.Drawing.Size(100, 19);
        listenCastCheckDisp.TabIndex = 16;
        // 
        // label20
        // 
        label20.AutoSize = true;
        label20.Enabled = false;
        label20.Location = new System.Drawing.Point(371, 37);
        label20.Name = "label20";
        label20.Size = new System.Drawing.Size(75, 12);
        label20.TabIndex = 15;
        label20.Text = "すれ違いマーク";
        // 
        // listenCastCheck
        // 
        listenCastCheck.AutoSize = true;
        listenCastCheck.Location = new System.Drawing.Point(11, 37);
        listenCastCheck.Name = "listenCastCheck";
        listenCastCheck.Size = new System.Drawing.Size(344, 16);
        listenCastCheck.TabIndex = 14;
        listenCastCheck.Text = "すれ違いチェック(別枠で見かけたことがあるか確認する。遅くなります）";
        listenCastCheck.UseVisualStyleBackColor = true;
        listenCastCheck.CheckedChanged += listenCastCheck_CheckedChanged;
        // 
        // userManage_NoPreLoad
        // 
        userManage_NoPreLoad.AutoSize = true;
        userManage_NoPreLoad.Location = new System.Drawing.Point(11, 15);
        userManage_NoPreLoad.Name = "userManage_NoPreLoad";
        userManage_NoPreLoad.Size = new System.Drawing.Size(493, 16);
        userManage_NoPreLoad.TabIndex = 13;
        userManage_NoPreLoad.Text = "コミュニティー単位で読み込まず都度データベースから読み込む(184ユーザの多い放送の場合に有効)";
        userManage_NoPreLoad.UseVisualStyleBackColor = true;
        // 
        // groupBox14
        // 
        groupBox14.Controls.Add(bouyomiDefaultOff);
        groupBox14.Controls.Add(showHandleChange);
        groupBox14.Controls.Add(nameRegistlimit);
        groupBox14.Controls.Add(label59);
        groupBox14.Controls.Add(nameRegistLock);
        groupBox14.Controls.Add(nameRegistLength);
        groupBox14.Controls.Add(label31);
        groupBox14.Controls.Add(nameColorRegist);
        groupBox14.Controls.Add(nameRegist);
        groupBox14.Controls.Add(label28);
        groupBox14.Location = new System.Drawing.Point(6, 155);
        groupBox14.Name = "groupBox14";
        groupBox14.Size = new System.Drawing.Size(586, 176);
        groupBox14.TabIndex = 12;
        groupBox14.TabStop = false;
        groupBox14.Text = "コテハン登録機能";
        // 
        // bouyomiDefaultOff
        // 
        bouyomiDefaultOff.AutoSize = true;
        bouyomiDefaultOff.Location = new System.Drawing.Point(8, 139);
        bouyomiDefaultOff.Name = "bouyomiDefaultOff";
        bouyomiDefaultOff.Size = new System.Drawing.Size(326, 16);
        bouyomiDefaultOff.TabIndex = 26;
        bouyomiDefaultOff.Text = "新規ユーザは読み上げない(読み上げたいユーザだけあとで指定)";
        bouyomiDefaultOff.UseVisualStyleBackColor = true;
        // 
        // showHandleChange
        // 
        showHandleChange.AutoSize = true;
        showHandleChange.Location = new System.Drawing.Point(8, 117);
        showHandleChange.Name = "showHandleChange";
        showHandleChange.Size = new System.Drawing.Size(182, 16);
        showHandleChange.TabIndex = 23;
        showHandleChange.Text = "コテハン変更をチャット画面に表示";
        showHandleChange.UseVisualStyleBackColor = true;
        // 
        // nameRegistlimit
        // 
        nameRegistlimit.Location = new System.Drawing.Point(424, 68);
        nameRegistlimit.Name = "nameRegistlimit";
        nameRegistlimit.Size = new System.Drawing.Size(93, 19);
        nameRegistlimit.TabIndex = 25;
        // 
        // label59
        // 
        label59.AutoSize = true;
        label59.Location = new System.Drawing.Point(314, 70);
        label59.Name = "label59";
        label59.Size = new System.Drawing.Size(89, 12);
        label59.TabIndex = 24;
        label59.Text = "コテハン変更回数";
        // 
        // nameRegistLock
        // 
        nameRegistLock.AutoSize = true;
        nameRegistLock.Location = new System.Drawing.Point(8, 95);
        nameRegistLock.Name = "nameRegistLock";
        nameRegistLock.Size = new System.Drawing.Size(495, 16);
        nameRegistLock.TabIndex = 23;
        nameRegistLock.Text = "一度つけた名前は変更不可(名前フラグの変更で可能になりますuser ownerのフラグオフで変更可能)";
        nameRegistLock.UseVisualStyleBackColor = true;
        // 
        // nameRegistLength
        // 
        nameRegistLength.Location = new System.Drawing.Point(160, 68);
        nameRegistLength.Name = "nameRegistLength";
        nameRegistLength.Size = new System.Drawing.Size(70, 19);
        nameRegistLength.TabIndex = 22;
        // 
        // label31
        // 
        label31.AutoSize = true;
        label31.Location = new System.Drawing.Point(236, 70);
        label31.Name = "label31";
        label31.Size = new System.Drawing.Size(57, 12);
        label31.TabIndex = 21;
        label31.Text = "0で無制限";
        // 
        // nameColorRegist
        // 
        nameColorRegist.AutoSize = true;
        nameColorRegist.Location = new System.Drawing.Point(8, 40);
        nameColorRegist.Name = "nameColorRegist";
        nameColorRegist.Size = new System.Drawing.Size(342, 16);
        nameColorRegist.TabIndex = 1;
        nameColorRegist.Text = "コテ色機能(#色コードまたは、FCG色指定書式で色を変更できます)";
        nameColorRegist.UseVisualStyleBackColor = true;
        // 
        // nameRegist
        // 
        nameRegist.AutoSize = true;
        nameRegist.Location = new System.Drawing.Point(8, 18);
        nameRegist.Name = "nameRegist";
        nameRegist.Size = new System.Drawing.Size(252, 16);
        nameRegist.TabIndex = 0;
        nameRegist.Text = "ルールに合致した文字をコテハンとして登録します";
        nameRegist.UseVisualStyleBackColor = true;
        // 
        // label28
        // 
        label28.AutoSize = true;
        label28.Location = new System.Drawing.Point(19, 70);
        label28.Name = "label28";
        label28.Size = new System.Drawing.Size(111, 12);
        label28.TabIndex = 21;
        label28.Text = "登録できる最長の長さ";
        // 
        // tabPage5
        // 
        tabPage5.Controls.Add(groupBox12);
        tabPage5.Controls.Add(groupBox11);
        tabPage5.Controls.Add(groupBox10);
        tabPage5.Location = new System.Drawing.Point(4, 40);
        tabPage5.Name = "tabPage5";
        tabPage5.Padding = new System.Windows.Forms.Padding(3);
        tabPage5.Size = new System.Drawing.Size(609, 390);
        tabPage5.TabIndex = 4;
        tabPage5.Text = "コメント";
        tabPage5.UseVisualStyleBackColor = true;
        // 
        // groupBox12
        // 
        groupBox12.Controls.Add(dispProfileName);
        groupBox12.Controls.Add(dispUserid);
        groupBox12.Location = new System.Drawing.Point(8, 306);
        groupBox12.Name = "groupBox12";
        groupBox12.Size = new System.Drawing.Size(584, 66);
        groupBox12.TabIndex = 10;
        groupBox12.TabStop = false;
        groupBox12.Text = "ユーザーID/コテハンの表示方法";
        // 
        // dispProfileName
        // 
        dispProfileName.AutoSize = true;
        dispProfileName.Location = new System.Drawing.Point(6, 40);
        dispProfileName.Name = "dispProfileName";
        dispProfileName.Size = new System.Drawing.Size(491, 16);
        dispProfileName.TabIndex = 1;
        dispProfileName.Text = "Name/ユーザーIDにプロフィール名を表示(定期的に更新されるので、初回発言は、ななしになります)";
        dispProfileName.UseVisualStyleBackColor = true;
        // 
        // dispUserid
        // 
        dispUserid.AutoSize = true;
        dispUserid.Location = new System.Drawing.Point(6, 18);
        dispUserid.Name = "dispUserid";
        dispUserid.Size = new System.Drawing.Size(203, 16);
        dispUserid.TabIndex = 0;
        dispUserid.Text = "コテハンが無いときはユーザーIDを表示";
        dispUserid.UseVisualStyleBackColor = true;
        // 
        // groupBox11
        // 
        groupBox11.Controls.Add(label77);
        groupBox11.Controls.Add(limitCommentLen);
        groupBox11.Controls.Add(localeDisp);
        groupBox11.Controls.Add(limitCommentTimeNotify);
        groupBox11.Controls.Add(useUrlShorter);
        groupBox11.Controls.Add(limitCommentTime);
        groupBox11.Controls.Add(limitCommentCount);
        groupBox11.Controls.Add(label100);
        groupBox11.Controls.Add(label71);
        groupBox11.Controls.Add(label70);
        groupBox11.Controls.Add(label69);
        groupBox11.Controls.Add(limitCommentSec);
        groupBox11.Controls.Add(CommentUseToolTip);
        groupBox11.Controls.Add(LineFeedNG);
        groupBox11.Controls.Add(NGShareLineWitdh);
        groupBox11.Controls.Add(NoNGShareLevelColor);
        groupBox11.Controls.Add(chat_first);
        groupBox11.Controls.Add(label6);
        groupBox11.Controls.Add(fitMaximumHeight);
        groupBox11.Controls.Add(label23);
        groupBox11.Controls.Add(label7);
        groupBox11.Controls.Add(AddMode);
        groupBox11.Controls.Add(label8);
        groupBox11.Controls.Add(label46);
        groupBox11.Controls.Add(label73);
        groupBox11.Controls.Add(label9);
        groupBox11.Controls.Add(wrapLineCount);
        groupBox11.Controls.Add(wrapLineSpace);
        groupBox11.Location = new System.Drawing.Point(8, 6);
        groupBox11.Name = "groupBox11";
        groupBox11.Size = new System.Drawing.Size(584, 248);
        groupBox11.TabIndex = 9;
        groupBox11.TabStop = false;
        groupBox11.Text = "コメント表示方法について";
        // 
        // label77
        // 
        label77.AutoSize = true;
        label77.Location = new System.Drawing.Point(380, 155);
        label77.Name = "label77";
        label77.Size = new System.Drawing.Size(198, 12);
        label77.TabIndex = 80;
        label77.Text = "文字を超過した分のコメントは表示しない";
        // 
        // limitCommentLen
        // 
        limitCommentLen.Location = new System.Drawing.Point(309, 153);
        limitCommentLen.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
        limitCommentLen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        limitCommentLen.Name = "limitCommentLen";
        limitCommentLen.Size = new System.Drawing.Size(66, 19);
        limitCommentLen.TabIndex = 79;
        limitCommentLen.Value = new decimal(new int[] { 60, 0, 0, 0 });
        // 
        // localeDisp
        // 
        localeDisp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        localeDisp.FormattingEnabled = true;
        localeDisp.Items.AddRange(new object[] { "code", "日本語", "English" });
        localeDisp.Location = new System.Drawing.Point(320, 200);
        localeDisp.Name = "localeDisp";
        localeDisp.Size = new System.Drawing.Size(99, 20);
        localeDisp.TabIndex = 78;
        // 
        // limitCommentTimeNotify
        // 
        limitCommentTimeNotify.AutoSize = true;
        limitCommentTimeNotify.Location = new System.Drawing.Point(527, 178);
        limitCommentTimeNotify.Name = "limitCommentTimeNotify";
        limitCommentTimeNotify.Size = new System.Drawing.Size(48, 16);
        limitCommentTimeNotify.TabIndex = 77;
        limitCommentTimeNotify.Text = "通知";
        limitCommentTimeNotify.UseVisualStyleBackColor = true;
        // 
        // useUrlShorter
        // 
        useUrlShorter.AutoSize = true;
        useUrlShorter.Location = new System.Drawing.Point(6, 202);
        useUrlShorter.Name = "useUrlShorter";
        useUrlShorter.Size = new System.Drawing.Size(172, 16);
        useUrlShorter.TabIndex = 77;
        useUrlShorter.Text = "コメント送信時にURL自動短縮";
        useUrlShorter.UseVisualStyleBackColor = true;
        // 
        // limitCommentTime
        // 
        limitCommentTime.Location = new System.Drawing.Point(411, 177);
        limitCommentTime.Maximum = new decimal(new int[] { 1800, 0, 0, 0 });
        limitCommentTime.Name = "limitCommentTime";
        limitCommentTime.Size = new System.Drawing.Size(56, 19);
        limitCommentTime.TabIndex = 76;
        // 
        // limitCommentCount
        // 
        limitCommentCount.Location = new System.Drawing.Point(261, 177);
        limitCommentCount.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
        limitCommentCount.Name = "limitCommentCount";
        limitCommentCount.Size = new System.Drawing.Size(52, 19);
        limitCommentCount.TabIndex = 76;
        limitCommentCount.Value = new decimal(new int[] { 2, 0, 0, 0 });
        // 
        // label100
        // 
        label100.AutoSize = true;
        label100.Location = new System.Drawing.Point(468, 179);
        label100.Name = "label100";
        label100.Size = new System.Drawing.Size(53, 12);
        label100.TabIndex = 75;
        label100.Text = "秒間継続";
        // 
        // label71
        // 
        label71.AutoSize = true;
        label71.Location = new System.Drawing.Point(321, 179);
        label71.Name = "label71";
        label71.Size = new System.Drawing.Size(84, 12);
        label71.TabIndex = 75;
        label71.Text = "コメントで非表示";
        // 
        // label70
        // 
        label70.AutoSize = true;
        label70.Location = new System.Drawing.Point(146, 179);
        label70.Name = "label70";
        label70.Size = new System.Drawing.Size(109, 12);
        label70.TabIndex = 75;
        label70.Text = "秒（0で制限なし）間に";
        // 
        // label69
        // 
        label69.AutoSize = true;
        label69.Location = new System.Drawing.Point(9, 179);
        label69.Name = "label69";
        label69.Size = new System.Drawing.Size(53, 12);
        label69.TabIndex = 75;
        label69.Text = "表示規制";
        // 
        // limitCommentSec
        // 
        limitCommentSec.Location = new System.Drawing.Point(87, 177);
        limitCommentSec.Name = "limitCommentSec";
        limitCommentSec.Size = new System.Drawing.Size(53, 19);
        limitCommentSec.TabIndex = 74;
        // 
        // CommentUseToolTip
        // 
        CommentUseToolTip.AutoSize = true;
        CommentUseToolTip.Location = new System.Drawing.Point(6, 132);
        CommentUseToolTip.Name = "CommentUseToolTip";
        CommentUseToolTip.Size = new System.Drawing.Size(252, 16);
        CommentUseToolTip.TabIndex = 73;
        CommentUseToolTip.Text = "コメントにカーソルを合わせるとコメント全体を表示";
        CommentUseToolTip.UseVisualStyleBackColor = true;
        // 
        // LineFeedNG
        // 
        LineFeedNG.AutoSize = true;
        LineFeedNG.Location = new System.Drawing.Point(6, 154);
        LineFeedNG.Name = "LineFeedNG";
        LineFeedNG.Size = new System.Drawing.Size(287, 16);
        LineFeedNG.TabIndex = 72;
        LineFeedNG.Text = "改行のあるコメントは表示しない(弾幕を非表示にします)";
        LineFeedNG.UseVisualStyleBackColor = true;
        // 
        // NGShareLineWitdh
        // 
        NGShareLineWitdh.Location = new System.Drawing.Point(320, 109);
        NGShareLineWitdh.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
        NGShareLineWitdh.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        NGShareLineWitdh.Name = "NGShareLineWitdh";
        NGShareLineWitdh.Size = new System.Drawing.Size(55, 19);
        NGShareLineWitdh.TabIndex = 71;
        NGShareLineWitdh.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // NoNGShareLevelColor
        // 
        NoNGShareLevelColor.AutoSize = true;
        NoNGShareLevelColor.Location = new System.Drawing.Point(6, 110);
        NoNGShareLevelColor.Name = "NoNGShareLevelColor";
        NoNGShareLevelColor.Size = new System.Drawing.Size(187, 16);
        NoNGShareLevelColor.TabIndex = 70;
        NoNGShareLevelColor.Text = "NG共有のレベル別に色分けしない";
        NoNGShareLevelColor.UseVisualStyleBackColor = true;
        NoNGShareLevelColor.CheckedChanged += NoNGShareLevelColor_CheckedChanged;
        // 
        // chat_first
        // 
        chat_first.Location = new System.Drawing.Point(327, 86);
        chat_first.Name = "chat_first";
        chat_first.Size = new System.Drawing.Size(100, 19);
        chat_first.TabIndex = 8;
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Location = new System.Drawing.Point(224, 89);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(89, 12);
        label6.TabIndex = 7;
        label6.Text = "初回コメントマーク";
        // 
        // fitMaximumHeight
        // 
        fitMaximumHeight.AutoSize = true;
        fitMaximumHeight.Location = new System.Drawing.Point(6, 18);
        fitMaximumHeight.Name = "fitMaximumHeight";
        fitMaximumHeight.Size = new System.Drawing.Size(500, 16);
        fitMaximumHeight.TabIndex = 6;
        fitMaximumHeight.Text = "サムネイルに合わせて全て同じ高さにする(有効にすると、下記の折り返しに関する設定が無視されます)";
        fitMaximumHeight.UseVisualStyleBackColor = true;
        fitMaximumHeight.CheckedChanged += fitMaximumHeight_CheckedChanged;
        // 
        // label23
        // 
        label23.AutoSize = true;
        label23.Location = new System.Drawing.Point(4, 44);
        label23.Name = "label23";
        label23.Size = new System.Drawing.Size(292, 12);
        label23.TabIndex = 2;
        label23.Text = "設定>複数行コメントをすべて表示が有効な場合の詳細設定";
        // 
        // label7
        // 
        label7.AutoSize = true;
        label7.Location = new System.Drawing.Point(27, 66);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(130, 12);
        label7.TabIndex = 2;
        label7.Text = "改行する場合の行数制限";
        toolTip1.SetToolTip(label7, "改行して表示するときに最大何行まで許容するか指定できます。0の時は無制限、正確な行数ではなく目安です");
        // 
        // AddMode
        // 
        AddMode.AutoSize = true;
        AddMode.Location = new System.Drawing.Point(6, 88);
        AddMode.Name = "AddMode";
        AddMode.Size = new System.Drawing.Size(151, 16);
        AddMode.TabIndex = 5;
        AddMode.Text = "新しいコメントを上から追加";
        AddMode.UseVisualStyleBackColor = true;
        // 
        // label8
        // 
        label8.AutoSize = true;
        label8.Location = new System.Drawing.Point(231, 66);
        label8.Name = "label8";
        label8.Size = new System.Drawing.Size(57, 12);
        label8.TabIndex = 2;
        label8.Text = "0で無制限";
        // 
        // label46
        // 
        label46.AutoSize = true;
        label46.Location = new System.Drawing.Point(255, 111);
        label46.Name = "label46";
        label46.Size = new System.Drawing.Size(47, 12);
        label46.TabIndex = 4;
        label46.Text = "線の太さ";
        // 
        // label73
        // 
        label73.AutoSize = true;
        label73.Location = new System.Drawing.Point(255, 203);
        label73.Name = "label73";
        label73.Size = new System.Drawing.Size(29, 12);
        label73.TabIndex = 4;
        label73.Text = "地域";
        // 
        // label9
        // 
        label9.AutoSize = true;
        label9.Location = new System.Drawing.Point(354, 66);
        label9.Name = "label9";
        label9.Size = new System.Drawing.Size(41, 12);
        label9.TabIndex = 4;
        label9.Text = "行余白";
        toolTip1.SetToolTip(label9, "標準の行間では見づらいときに指定するとこで、行間に余白が入ります");
        // 
        // wrapLineCount
        // 
        wrapLineCount.Location = new System.Drawing.Point(176, 64);
        wrapLineCount.Name = "wrapLineCount";
        wrapLineCount.Size = new System.Drawing.Size(49, 19);
        wrapLineCount.TabIndex = 3;
        // 
        // wrapLineSpace
        // 
        wrapLineSpace.Location = new System.Drawing.Point(401, 64);
        wrapLineSpace.Name = "wrapLineSpace";
        wrapLineSpace.Size = new System.Drawing.Size(49, 19);
        wrapLineSpace.TabIndex = 3;
        // 
        // groupBox10
        // 
        groupBox10.Controls.Add(radioButton1);
        groupBox10.Controls.Add(chat_lastAll);
        groupBox10.Controls.Add(chat_last1000);
        groupBox10.Location = new System.Drawing.Point(8, 260);
        groupBox10.Name = "groupBox10";
        groupBox10.Size = new System.Drawing.Size(584, 40);
        groupBox10.TabIndex = 8;
        groupBox10.TabStop = false;
        groupBox10.Text = "接続時の動作";
        // 
        // radioButton1
        // 
        radioButton1.AutoSize = true;
        radioButton1.Checked = true;
        radioButton1.Location = new System.Drawing.Point(320, 17);
        radioButton1.Name = "radioButton1";
        radioButton1.Size = new System.Drawing.Size(108, 16);
        radioButton1.TabIndex = 11;
        radioButton1.TabStop = true;
        radioButton1.Text = "過去ログ取得なし";
        radioButton1.UseVisualStyleBackColor = true;
        // 
        // chat_lastAll
        // 
        chat_lastAll.AutoSize = true;
        chat_lastAll.Location = new System.Drawing.Point(175, 17);
        chat_lastAll.Name = "chat_lastAll";
        chat_lastAll.Size = new System.Drawing.Size(127, 16);
        chat_lastAll.TabIndex = 10;
        chat_lastAll.Text = "過去ログをすべて取得";
        chat_lastAll.UseVisualStyleBackColor = true;
        // 
        // chat_last1000
        // 
        chat_last1000.AutoSize = true;
        chat_last1000.Location = new System.Drawing.Point(8, 17);
        chat_last1000.Name = "chat_last1000";
        chat_last1000.Size = new System.Drawing.Size(153, 16);
        chat_last1000.TabIndex = 9;
        chat_last1000.Text = "過去ログを1000件だけ取得";
        chat_last1000.UseVisualStyleBackColor = true;
        // 
        // tabPage6
        // 
        tabPage6.AutoScroll = true;
        tabPage6.Controls.Add(GroupBox27);
        tabPage6.Controls.Add(AutoExtend_use);
        tabPage6.Location = new System.Drawing.Point(4, 40);
        tabPage6.Name = "tabPage6";
        tabPage6.Padding = new System.Windows.Forms.Padding(3);
        tabPage6.Size = new System.Drawing.Size(609, 390);
        tabPage6.TabIndex = 5;
        tabPage6.Text = "放送延長";
        tabPage6.UseVisualStyleBackColor = true;
        // 
        // GroupBox27
        // 
        GroupBox27.Controls.Add(label82);
        GroupBox27.Controls.Add(label81);
        GroupBox27.Controls.Add(remoteOffPermitUser_unei);
        GroupBox27.Controls.Add(remoteOffKeyword);
        GroupBox27.Controls.Add(label79);
        GroupBox27.Controls.Add(label78);
        GroupBox27.Controls.Add(remoteOffExtend);
        GroupBox27.Controls.Add(AutoExtend_NG);
        GroupBox27.Controls.Add(Label76);
        GroupBox27.Controls.Add(AutoExtend_OK);
        GroupBox27.Controls.Add(Label75);
        GroupBox27.Controls.Add(AutoExtend_NotifyVoice);
        GroupBox27.Controls.Add(AutoExtend_Notify);
        GroupBox27.Controls.Add(AutoExtend_OK_Disable);
        GroupBox27.Enabled = false;
        GroupBox27.Location = new System.Drawing.Point(6, 29);
        GroupBox27.Name = "GroupBox27";
        GroupBox27.Size = new System.Drawing.Size(587, 158);
        GroupBox27.TabIndex = 15;
        GroupBox27.TabStop = false;
        GroupBox27.Text = "自動放送延長";
        // 
        // label82
        // 
        label82.AutoSize = true;
        label82.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
        label82.ForeColor = System.Drawing.Color.Red;
        label82.Location = new System.Drawing.Point(327, 89);
        label82.Name = "label82";
        label82.Size = new System.Drawing.Size(202, 12);
        label82.TabIndex = 13;
        label82.Text = "悪意をもったリスナーにご注意ください。";
        // 
        // label81
        // 
        label81.AutoSize = true;
        label81.Location = new System.Drawing.Point(391, 107);
        label81.Name = "label81";
        label81.Size = new System.Drawing.Size(0, 12);
        label81.TabIndex = 12;
        // 
        // remoteOffPermitUser_unei
        // 
        remoteOffPermitUser_unei.AutoSize = true;
        remoteOffPermitUser_unei.Enabled = false;
        remoteOffPermitUser_unei.Location = new System.Drawing.Point(157, 130);
        remoteOffPermitUser_unei.Name = "remoteOffPermitUser_unei";
        remoteOffPermitUser_unei.Size = new System.Drawing.Size(102, 16);
        remoteOffPermitUser_unei.TabIndex = 11;
        remoteOffPermitUser_unei.Text = "運営許可ユーザ";
        remoteOffPermitUser_unei.UseVisualStyleBackColor = true;
        // 
        // remoteOffKeyword
        // 
        remoteOffKeyword.Enabled = false;
        remoteOffKeyword.Location = new System.Drawing.Point(157, 105);
        remoteOffKeyword.Name = "remoteOffKeyword";
        remoteOffKeyword.Size = new System.Drawing.Size(422, 19);
        remoteOffKeyword.TabIndex = 9;
        // 
        // label79
        // 
        label79.AutoSize = true;
        label79.Location = new System.Drawing.Point(27, 130);
        label79.Name = "label79";
        label79.Size = new System.Drawing.Size(94, 12);
        label79.TabIndex = 8;
        label79.Text = "許可をするメンバー";
        // 
        // label78
        // 
        label78.AutoSize = true;
        label78.Location = new System.Drawing.Point(27, 108);
        label78.Name = "label78";
        label78.Size = new System.Drawing.Size(53, 12);
        label78.TabIndex = 8;
        label78.Text = "キーワード";
        // 
        // remoteOffExtend
        // 
        remoteOffExtend.AutoSize = true;
        remoteOffExtend.Location = new System.Drawing.Point(8, 88);
        remoteOffExtend.Name = "remoteOffExtend";
        remoteOffExtend.Size = new System.Drawing.Size(313, 16);
        remoteOffExtend.TabIndex = 7;
        remoteOffExtend.Text = "リスナーに自動延長・自動枠取りの有効・無効の制御をさせる";
        remoteOffExtend.UseVisualStyleBackColor = true;
        remoteOffExtend.CheckedChanged += remoteOffExtend_CheckedChanged;
        // 
        // AutoExtend_NG
        // 
        AutoExtend_NG.Location = new System.Drawing.Point(87, 63);
        AutoExtend_NG.Name = "AutoExtend_NG";
        AutoExtend_NG.Size = new System.Drawing.Size(492, 19);
        AutoExtend_NG.TabIndex = 6;
        // 
        // Label76
        // 
        Label76.AutoSize = true;
        Label76.Location = new System.Drawing.Point(8, 66);
        Label76.Name = "Label76";
        Label76.Size = new System.Drawing.Size(64, 12);
        Label76.TabIndex = 5;
        Label76.Text = "失敗したとき";
        // 
        // AutoExtend_OK
        // 
        AutoExtend_OK.Location = new System.Drawing.Point(87, 38);
        AutoExtend_OK.Name = "AutoExtend_OK";
        AutoExtend_OK.Size = new System.Drawing.Size(411, 19);
        AutoExtend_OK.TabIndex = 4;
        // 
        // Label75
        // 
        Label75.AutoSize = true;
        Label75.Location = new System.Drawing.Point(8, 41);
        Label75.Name = "Label75";
        Label75.Size = new System.Drawing.Size(64, 12);
        Label75.TabIndex = 3;
        Label75.Text = "成功したとき";
        // 
        // AutoExtend_NotifyVoice
        // 
        AutoExtend_NotifyVoice.AutoSize = true;
        AutoExtend_NotifyVoice.Location = new System.Drawing.Point(181, 16);
        AutoExtend_NotifyVoice.Name = "AutoExtend_NotifyVoice";
        AutoExtend_NotifyVoice.Size = new System.Drawing.Size(48, 16);
        AutoExtend_NotifyVoice.TabIndex = 2;
        AutoExtend_NotifyVoice.Text = "音声";
        AutoExtend_NotifyVoice.UseVisualStyleBackColor = true;
        // 
        // AutoExtend_Notify
        // 
        AutoExtend_Notify.AutoSize = true;
        AutoExtend_Notify.Location = new System.Drawing.Point(8, 16);
        AutoExtend_Notify.Name = "AutoExtend_Notify";
        AutoExtend_Notify.Size = new System.Drawing.Size(164, 16);
        AutoExtend_Notify.TabIndex = 2;
        AutoExtend_Notify.Text = "結果を運営コメントでお知らせ";
        AutoExtend_Notify.UseVisualStyleBackColor = true;
        // 
        // AutoExtend_OK_Disable
        // 
        AutoExtend_OK_Disable.AutoSize = true;
        AutoExtend_OK_Disable.Location = new System.Drawing.Point(504, 40);
        AutoExtend_OK_Disable.Name = "AutoExtend_OK_Disable";
        AutoExtend_OK_Disable.Size = new System.Drawing.Size(77, 16);
        AutoExtend_OK_Disable.TabIndex = 0;
        AutoExtend_OK_Disable.Text = "表示しない";
        AutoExtend_OK_Disable.UseVisualStyleBackColor = true;
        // 
        // AutoExtend_use
        // 
        AutoExtend_use.AutoSize = true;
        AutoExtend_use.Location = new System.Drawing.Point(6, 7);
        AutoExtend_use.Name = "AutoExtend_use";
        AutoExtend_use.Size = new System.Drawing.Size(148, 16);
        AutoExtend_use.TabIndex = 0;
        AutoExtend_use.Text = "自動放送延長を使用する";
        AutoExtend_use.UseVisualStyleBackColor = true;
        AutoExtend_use.CheckedChanged += AutoExtend_use_CheckedChanged;
        // 
        // tabPage9
        // 
        tabPage9.Controls.Add(GroupBox30);
        tabPage9.Controls.Add(GroupBox13);
        tabPage9.Controls.Add(Owner_notify);
        tabPage9.Controls.Add(DispInfoLast1Min);
        tabPage9.Location = new System.Drawing.Point(4, 40);
        tabPage9.Name = "tabPage9";
        tabPage9.Padding = new System.Windows.Forms.Padding(3);
        tabPage9.Size = new System.Drawing.Size(609, 390);
        tabPage9.TabIndex = 10;
        tabPage9.Text = "時間お知らせ";
        tabPage9.UseVisualStyleBackColor = true;
        // 
        // GroupBox30
        // 
        GroupBox30.Controls.Add(DispInfoLast1Min_delay);
        GroupBox30.Controls.Add(DispInfoLast1Min_delay_sec);
        GroupBox30.Controls.Add(label88);
        GroupBox30.Controls.Add(DispInfoLast1Min_delay_min);
        GroupBox30.Controls.Add(label99);
        GroupBox30.Controls.Add(label89);
        GroupBox30.Controls.Add(groupBox8);
        GroupBox30.Controls.Add(DispInfoLast1Min_rank);
        GroupBox30.Controls.Add(Button12);
        GroupBox30.Controls.Add(DispInfoLast1Min_owner_template);
        GroupBox30.Controls.Add(Label80);
        GroupBox30.Enabled = false;
        GroupBox30.Location = new System.Drawing.Point(6, 170);
        GroupBox30.Name = "GroupBox30";
        GroupBox30.Size = new System.Drawing.Size(587, 181);
        GroupBox30.TabIndex = 48;
        GroupBox30.TabStop = false;
        GroupBox30.Text = "終了1分前に統計情報表示";
        // 
        // DispInfoLast1Min_delay
        // 
        DispInfoLast1Min_delay.Location = new System.Drawing.Point(207, 15);
        DispInfoLast1Min_delay.Maximum = 68;
        DispInfoLast1Min_delay.Name = "DispInfoLast1Min_delay";
        DispInfoLast1Min_delay.Size = new System.Drawing.Size(361, 18);
        DispInfoLast1Min_delay.TabIndex = 18;
        DispInfoLast1Min_delay.Scroll += DispInfoLast1Min_delay_Scroll;
        // 
        // DispInfoLast1Min_delay_sec
        // 
        DispInfoLast1Min_delay_sec.AutoSize = true;
        DispInfoLast1Min_delay_sec.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        DispInfoLast1Min_delay_sec.Location = new System.Drawing.Point(145, 19);
        DispInfoLast1Min_delay_sec.Name = "DispInfoLast1Min_delay_sec";
        DispInfoLast1Min_delay_sec.Size = new System.Drawing.Size(19, 14);
        DispInfoLast1Min_delay_sec.TabIndex = 16;
        DispInfoLast1Min_delay_sec.Text = "秒";
        // 
        // label88
        // 
        label88.AutoSize = true;
        label88.Location = new System.Drawing.Point(170, 19);
        label88.Name = "label88";
        label88.Size = new System.Drawing.Size(29, 12);
        label88.TabIndex = 16;
        label88.Text = "秒前";
        // 
        // DispInfoLast1Min_delay_min
        // 
        DispInfoLast1Min_delay_min.AutoSize = true;
        DispInfoLast1Min_delay_min.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        DispInfoLast1Min_delay_min.Location = new System.Drawing.Point(101, 19);
        DispInfoLast1Min_delay_min.Name = "DispInfoLast1Min_delay_min";
        DispInfoLast1Min_delay_min.Size = new System.Drawing.Size(19, 14);
        DispInfoLast1Min_delay_min.TabIndex = 17;
        DispInfoLast1Min_delay_min.Text = "分";
        // 
        // label99
        // 
        label99.AutoSize = true;
        label99.Location = new System.Drawing.Point(123, 19);
        label99.Name = "label99";
        label99.Size = new System.Drawing.Size(17, 12);
        label99.TabIndex = 17;
        label99.Text = "分";
        // 
        // label89
        // 
        label89.AutoSize = true;
        label89.Location = new System.Drawing.Point(6, 19);
        label89.Name = "label89";
        label89.Size = new System.Drawing.Size(89, 12);
        label89.TabIndex = 17;
        label89.Text = "通知時間   終了";
        // 
        // groupBox8
        // 
        groupBox8.Controls.Add(Label116);
        groupBox8.Controls.Add(DispInfoLast1Min_rank_cmd);
        groupBox8.Controls.Add(DispInfoLast1Min_rank_detail2);
        groupBox8.Controls.Add(Label114);
        groupBox8.Controls.Add(DispInfoLast1Min_rank_title);
        groupBox8.Controls.Add(Label117);
        groupBox8.Controls.Add(DispInfoLast1Min_rank_detail1);
        groupBox8.Controls.Add(Label115);
        groupBox8.Enabled = false;
        groupBox8.Location = new System.Drawing.Point(8, 82);
        groupBox8.Name = "groupBox8";
        groupBox8.Size = new System.Drawing.Size(573, 91);
        groupBox8.TabIndex = 14;
        groupBox8.TabStop = false;
        groupBox8.Text = "発言ランキング(運営コマンドのみ)";
        // 
        // Label116
        // 
        Label116.AutoSize = true;
        Label116.Location = new System.Drawing.Point(5, 21);
        Label116.Name = "Label116";
        Label116.Size = new System.Drawing.Size(40, 12);
        Label116.TabIndex = 10;
        Label116.Text = "コマンド";
        // 
        // DispInfoLast1Min_rank_cmd
        // 
        DispInfoLast1Min_rank_cmd.Location = new System.Drawing.Point(52, 18);
        DispInfoLast1Min_rank_cmd.Name = "DispInfoLast1Min_rank_cmd";
        DispInfoLast1Min_rank_cmd.Size = new System.Drawing.Size(100, 19);
        DispInfoLast1Min_rank_cmd.TabIndex = 9;
        // 
        // DispInfoLast1Min_rank_detail2
        // 
        DispInfoLast1Min_rank_detail2.Location = new System.Drawing.Point(52, 63);
        DispInfoLast1Min_rank_detail2.Name = "DispInfoLast1Min_rank_detail2";
        DispInfoLast1Min_rank_detail2.Size = new System.Drawing.Size(507, 19);
        DispInfoLast1Min_rank_detail2.TabIndex = 8;
        // 
        // Label114
        // 
        Label114.AutoSize = true;
        Label114.Location = new System.Drawing.Point(4, 45);
        Label114.Name = "Label114";
        Label114.Size = new System.Drawing.Size(37, 12);
        Label114.TabIndex = 6;
        Label114.Text = "明細１";
        // 
        // DispInfoLast1Min_rank_title
        // 
        DispInfoLast1Min_rank_title.Location = new System.Drawing.Point(217, 18);
        DispInfoLast1Min_rank_title.Name = "DispInfoLast1Min_rank_title";
        DispInfoLast1Min_rank_title.Size = new System.Drawing.Size(342, 19);
        DispInfoLast1Min_rank_title.TabIndex = 8;
        // 
        // Label117
        // 
        Label117.AutoSize = true;
        Label117.Location = new System.Drawing.Point(174, 21);
        Label117.Name = "Label117";
        Label117.Size = new System.Drawing.Size(38, 12);
        Label117.TabIndex = 6;
        Label117.Text = "見出し";
        // 
        // DispInfoLast1Min_rank_detail1
        // 
        DispInfoLast1Min_rank_detail1.Location = new System.Drawing.Point(52, 42);
        DispInfoLast1Min_rank_detail1.Name = "DispInfoLast1Min_rank_detail1";
        DispInfoLast1Min_rank_detail1.Size = new System.Drawing.Size(507, 19);
        DispInfoLast1Min_rank_detail1.TabIndex = 8;
        // 
        // Label115
        // 
        Label115.AutoSize = true;
        Label115.Location = new System.Drawing.Point(4, 66);
        Label115.Name = "Label115";
        Label115.Size = new System.Drawing.Size(37, 12);
        Label115.TabIndex = 7;
        Label115.Text = "明細２";
        // 
        // DispInfoLast1Min_rank
        // 
        DispInfoLast1Min_rank.AutoSize = true;
        DispInfoLast1Min_rank.Location = new System.Drawing.Point(6, 60);
        DispInfoLast1Min_rank.Name = "DispInfoLast1Min_rank";
        DispInfoLast1Min_rank.Size = new System.Drawing.Size(145, 16);
        DispInfoLast1Min_rank.TabIndex = 5;
        DispInfoLast1Min_rank.Text = "発言ランキングを使用する";
        DispInfoLast1Min_rank.UseVisualStyleBackColor = true;
        DispInfoLast1Min_rank.CheckedChanged += DispInfoLast1Min_rank_CheckedChanged;
        // 
        // Button12
        // 
        Button12.Location = new System.Drawing.Point(524, 35);
        Button12.Name = "Button12";
        Button12.Size = new System.Drawing.Size(45, 23);
        Button12.TabIndex = 4;
        Button12.Text = "テスト";
        Button12.UseVisualStyleBackColor = true;
        // 
        // DispInfoLast1Min_owner_template
        // 
        DispInfoLast1Min_owner_template.Location = new System.Drawing.Point(71, 37);
        DispInfoLast1Min_owner_template.Name = "DispInfoLast1Min_owner_template";
        DispInfoLast1Min_owner_template.Size = new System.Drawing.Size(447, 19);
        DispInfoLast1Min_owner_template.TabIndex = 3;
        // 
        // Label80
        // 
        Label80.AutoSize = true;
        Label80.Location = new System.Drawing.Point(6, 40);
        Label80.Name = "Label80";
        Label80.Size = new System.Drawing.Size(59, 12);
        Label80.TabIndex = 2;
        Label80.Text = "テンプレート";
        // 
        // GroupBox13
        // 
        GroupBox13.Controls.Add(Owner_notify_extended_template);
        GroupBox13.Controls.Add(Owner_notify_extended);
        GroupBox13.Controls.Add(NoDispExtend);
        GroupBox13.Controls.Add(Owner_notifyVoice);
        GroupBox13.Controls.Add(Owner_notify_5min);
        GroupBox13.Controls.Add(Owner_notify_4min);
        GroupBox13.Controls.Add(Owner_notify_3min);
        GroupBox13.Controls.Add(Owner_notifyTemplate_perm);
        GroupBox13.Controls.Add(Owner_notify_2min);
        GroupBox13.Controls.Add(Owner_notify_1min);
        GroupBox13.Controls.Add(Owner_notifyTemplate);
        GroupBox13.Controls.Add(Label30);
        GroupBox13.Controls.Add(Label29);
        GroupBox13.Enabled = false;
        GroupBox13.Location = new System.Drawing.Point(6, 28);
        GroupBox13.Name = "GroupBox13";
        GroupBox13.Size = new System.Drawing.Size(587, 114);
        GroupBox13.TabIndex = 47;
        GroupBox13.TabStop = false;
        GroupBox13.Text = "経過時間を運営コメントでお知らせ";
        // 
        // Owner_notify_extended_template
        // 
        Owner_notify_extended_template.Enabled = false;
        Owner_notify_extended_template.Location = new System.Drawing.Point(207, 84);
        Owner_notify_extended_template.Name = "Owner_notify_extended_template";
        Owner_notify_extended_template.Size = new System.Drawing.Size(360, 19);
        Owner_notify_extended_template.TabIndex = 12;
        // 
        // Owner_notify_extended
        // 
        Owner_notify_extended.AutoSize = true;
        Owner_notify_extended.Location = new System.Drawing.Point(23, 86);
        Owner_notify_extended.Name = "Owner_notify_extended";
        Owner_notify_extended.Size = new System.Drawing.Size(176, 16);
        Owner_notify_extended.TabIndex = 11;
        Owner_notify_extended.Text = "終了時間が30分以上先の場合";
        Owner_notify_extended.UseVisualStyleBackColor = true;
        Owner_notify_extended.CheckedChanged += Owner_notify_extended_CheckedChanged;
        // 
        // NoDispExtend
        // 
        NoDispExtend.AutoSize = true;
        NoDispExtend.Location = new System.Drawing.Point(8, 18);
        NoDispExtend.Name = "NoDispExtend";
        NoDispExtend.Size = new System.Drawing.Size(137, 16);
        NoDispExtend.TabIndex = 10;
        NoDispExtend.Text = "延長できたら表示しない";
        NoDispExtend.UseVisualStyleBackColor = true;
        NoDispExtend.CheckedChanged += NoDispExtend_CheckedChanged;
        // 
        // Owner_notifyVoice
        // 
        Owner_notifyVoice.AutoSize = true;
        Owner_notifyVoice.Location = new System.Drawing.Point(499, 63);
        Owner_notifyVoice.Name = "Owner_notifyVoice";
        Owner_notifyVoice.Size = new System.Drawing.Size(48, 16);
        Owner_notifyVoice.TabIndex = 9;
        Owner_notifyVoice.Text = "音声";
        toolTip1.SetToolTip(Owner_notifyVoice, "アンコ棒読みちゃんの読み上げ設定で音声ガイダンスを起動時にONにするを有効にしてください。");
        Owner_notifyVoice.UseVisualStyleBackColor = true;
        // 
        // Owner_notify_5min
        // 
        Owner_notify_5min.AutoSize = true;
        Owner_notify_5min.Location = new System.Drawing.Point(343, 61);
        Owner_notify_5min.Name = "Owner_notify_5min";
        Owner_notify_5min.Size = new System.Drawing.Size(42, 16);
        Owner_notify_5min.TabIndex = 3;
        Owner_notify_5min.Text = "5分";
        Owner_notify_5min.UseVisualStyleBackColor = true;
        // 
        // Owner_notify_4min
        // 
        Owner_notify_4min.AutoSize = true;
        Owner_notify_4min.Location = new System.Drawing.Point(289, 61);
        Owner_notify_4min.Name = "Owner_notify_4min";
        Owner_notify_4min.Size = new System.Drawing.Size(42, 16);
        Owner_notify_4min.TabIndex = 3;
        Owner_notify_4min.Text = "4分";
        Owner_notify_4min.UseVisualStyleBackColor = true;
        // 
        // Owner_notify_3min
        // 
        Owner_notify_3min.AutoSize = true;
        Owner_notify_3min.Location = new System.Drawing.Point(235, 61);
        Owner_notify_3min.Name = "Owner_notify_3min";
        Owner_notify_3min.Size = new System.Drawing.Size(42, 16);
        Owner_notify_3min.TabIndex = 3;
        Owner_notify_3min.Text = "3分";
        Owner_notify_3min.UseVisualStyleBackColor = true;
        // 
        // Owner_notifyTemplate_perm
        // 
        Owner_notifyTemplate_perm.AutoSize = true;
        Owner_notifyTemplate_perm.Location = new System.Drawing.Point(411, 62);
        Owner_notifyTemplate_perm.Name = "Owner_notifyTemplate_perm";
        Owner_notifyTemplate_perm.Size = new System.Drawing.Size(77, 16);
        Owner_notifyTemplate_perm.TabIndex = 8;
        Owner_notifyTemplate_perm.Text = "ニコ割固定";
        Owner_notifyTemplate_perm.UseVisualStyleBackColor = true;
        // 
        // Owner_notify_2min
        // 
        Owner_notify_2min.AutoSize = true;
        Owner_notify_2min.Location = new System.Drawing.Point(181, 61);
        Owner_notify_2min.Name = "Owner_notify_2min";
        Owner_notify_2min.Size = new System.Drawing.Size(42, 16);
        Owner_notify_2min.TabIndex = 3;
        Owner_notify_2min.Text = "2分";
        Owner_notify_2min.UseVisualStyleBackColor = true;
        // 
        // Owner_notify_1min
        // 
        Owner_notify_1min.AutoSize = true;
        Owner_notify_1min.Location = new System.Drawing.Point(125, 61);
        Owner_notify_1min.Name = "Owner_notify_1min";
        Owner_notify_1min.Size = new System.Drawing.Size(44, 16);
        Owner_notify_1min.TabIndex = 3;
        Owner_notify_1min.Text = "１分";
        Owner_notify_1min.UseVisualStyleBackColor = true;
        // 
        // Owner_notifyTemplate
        // 
        Owner_notifyTemplate.Location = new System.Drawing.Point(125, 37);
        Owner_notifyTemplate.Name = "Owner_notifyTemplate";
        Owner_notifyTemplate.Size = new System.Drawing.Size(442, 19);
        Owner_notifyTemplate.TabIndex = 2;
        // 
        // Label30
        // 
        Label30.AutoSize = true;
        Label30.Location = new System.Drawing.Point(6, 62);
        Label30.Name = "Label30";
        Label30.Size = new System.Drawing.Size(92, 12);
        Label30.TabIndex = 1;
        Label30.Text = "通知する残り時間";
        // 
        // Label29
        // 
        Label29.AutoSize = true;
        Label29.Location = new System.Drawing.Point(6, 40);
        Label29.Name = "Label29";
        Label29.Size = new System.Drawing.Size(104, 12);
        Label29.TabIndex = 1;
        Label29.Text = "メッセージテンプレート";
        // 
        // Owner_notify
        // 
        Owner_notify.AutoSize = true;
        Owner_notify.Location = new System.Drawing.Point(6, 6);
        Owner_notify.Name = "Owner_notify";
        Owner_notify.Size = new System.Drawing.Size(240, 16);
        Owner_notify.TabIndex = 0;
        Owner_notify.Text = "経過時間を運営コメントでお知らせを使用する";
        Owner_notify.UseVisualStyleBackColor = true;
        Owner_notify.CheckedChanged += Owner_notify_CheckedChanged;
        // 
        // DispInfoLast1Min
        // 
        DispInfoLast1Min.AutoSize = true;
        DispInfoLast1Min.Location = new System.Drawing.Point(6, 148);
        DispInfoLast1Min.Name = "DispInfoLast1Min";
        DispInfoLast1Min.Size = new System.Drawing.Size(211, 16);
        DispInfoLast1Min.TabIndex = 0;
        DispInfoLast1Min.Text = "終了1分前に統計情報表示を使用する";
        DispInfoLast1Min.UseVisualStyleBackColor = true;
        DispInfoLast1Min.CheckedChanged += DispInfoLast1Min_CheckedChanged;
        // 
        // tabPage7
        // 
        tabPage7.AutoScroll = true;
        tabPage7.Controls.Add(groupBox7);
        tabPage7.Controls.Add(groupBox9);
        tabPage7.Controls.Add(NoticeMessages_use);
        tabPage7.Location = new System.Drawing.Point(4, 40);
        tabPage7.Name = "tabPage7";
        tabPage7.Padding = new System.Windows.Forms.Padding(3);
        tabPage7.Size = new System.Drawing.Size(609, 390);
        tabPage7.TabIndex = 6;
        tabPage7.Text = "通知";
        tabPage7.UseVisualStyleBackColor = true;
        // 
        // groupBox7
        // 
        groupBox7.Controls.Add(NoticeMessages_multi);
        groupBox7.Controls.Add(NoticeMessages_enable);
        groupBox7.Controls.Add(button7);
        groupBox7.Controls.Add(label12);
        groupBox7.Controls.Add(label13);
        groupBox7.Controls.Add(NoticeMessages_term);
        groupBox7.Controls.Add(label14);
        groupBox7.Controls.Add(label15);
        groupBox7.Controls.Add(label16);
        groupBox7.Controls.Add(label86);
        groupBox7.Controls.Add(label17);
        groupBox7.Controls.Add(NoticeMessages_name);
        groupBox7.Controls.Add(NoticeMessages_command);
        groupBox7.Controls.Add(NoticeMessages_message);
        groupBox7.Controls.Add(NoticeMessages_index);
        groupBox7.Enabled = false;
        groupBox7.Location = new System.Drawing.Point(7, 27);
        groupBox7.Name = "groupBox7";
        groupBox7.Size = new System.Drawing.Size(588, 83);
        groupBox7.TabIndex = 47;
        groupBox7.TabStop = false;
        groupBox7.Text = "告知(ニコ割に定期的にメッセージを表示させます)";
        // 
        // NoticeMessages_multi
        // 
        NoticeMessages_multi.AutoSize = true;
        NoticeMessages_multi.Location = new System.Drawing.Point(397, 16);
        NoticeMessages_multi.Name = "NoticeMessages_multi";
        NoticeMessages_multi.Size = new System.Drawing.Size(184, 16);
        NoticeMessages_multi.TabIndex = 10;
        NoticeMessages_multi.Text = "有効にした告知内容を順番に使う";
        NoticeMessages_multi.UseVisualStyleBackColor = true;
        NoticeMessages_multi.CheckedChanged += NoticeMessages_multi_CheckedChanged;
        // 
        // NoticeMessages_enable
        // 
        NoticeMessages_enable.AutoSize = true;
        NoticeMessages_enable.Enabled = false;
        NoticeMessages_enable.Location = new System.Drawing.Point(65, 57);
        NoticeMessages_enable.Name = "NoticeMessages_enable";
        NoticeMessages_enable.Size = new System.Drawing.Size(15, 14);
        NoticeMessages_enable.TabIndex = 9;
        NoticeMessages_enable.UseVisualStyleBackColor = true;
        // 
        // button7
        // 
        button7.Location = new System.Drawing.Point(536, 51);
        button7.Name = "button7";
        button7.Size = new System.Drawing.Size(45, 23);
        button7.TabIndex = 8;
        button7.Text = "更新";
        button7.UseVisualStyleBackColor = true;
        button7.Click += button7_Click;
        // 
        // label12
        // 
        label12.AutoSize = true;
        label12.Location = new System.Drawing.Point(154, 15);
        label12.Name = "label12";
        label12.Size = new System.Drawing.Size(17, 12);
        label12.TabIndex = 7;
        label12.Text = "秒";
        // 
        // label13
        // 
        label13.AutoSize = true;
        label13.Location = new System.Drawing.Point(6, 15);
        label13.Name = "label13";
        label13.Size = new System.Drawing.Size(53, 12);
        label13.TabIndex = 7;
        label13.Text = "表示間隔";
        // 
        // NoticeMessages_term
        // 
        NoticeMessages_term.Location = new System.Drawing.Point(65, 13);
        NoticeMessages_term.Maximum = new decimal(new int[] { 1800, 0, 0, 0 });
        NoticeMessages_term.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
        NoticeMessages_term.Name = "NoticeMessages_term";
        NoticeMessages_term.Size = new System.Drawing.Size(71, 19);
        NoticeMessages_term.TabIndex = 6;
        NoticeMessages_term.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        NoticeMessages_term.Value = new decimal(new int[] { 60, 0, 0, 0 });
        // 
        // label14
        // 
        label14.AutoSize = true;
        label14.Location = new System.Drawing.Point(230, 38);
        label14.Name = "label14";
        label14.Size = new System.Drawing.Size(41, 12);
        label14.TabIndex = 4;
        label14.Text = "テキスト";
        // 
        // label15
        // 
        label15.AutoSize = true;
        label15.Location = new System.Drawing.Point(91, 39);
        label15.Name = "label15";
        label15.Size = new System.Drawing.Size(29, 12);
        label15.TabIndex = 4;
        label15.Text = "名前";
        // 
        // label16
        // 
        label16.AutoSize = true;
        label16.Location = new System.Drawing.Point(160, 38);
        label16.Name = "label16";
        label16.Size = new System.Drawing.Size(40, 12);
        label16.TabIndex = 4;
        label16.Text = "コマンド";
        // 
        // label86
        // 
        label86.AutoSize = true;
        label86.Location = new System.Drawing.Point(56, 38);
        label86.Name = "label86";
        label86.Size = new System.Drawing.Size(29, 12);
        label86.TabIndex = 3;
        label86.Text = "有効";
        // 
        // label17
        // 
        label17.AutoSize = true;
        label17.Location = new System.Drawing.Point(6, 38);
        label17.Name = "label17";
        label17.Size = new System.Drawing.Size(29, 12);
        label17.TabIndex = 3;
        label17.Text = "番号";
        // 
        // NoticeMessages_name
        // 
        NoticeMessages_name.Location = new System.Drawing.Point(93, 54);
        NoticeMessages_name.Name = "NoticeMessages_name";
        NoticeMessages_name.Size = new System.Drawing.Size(64, 19);
        NoticeMessages_name.TabIndex = 2;
        // 
        // NoticeMessages_command
        // 
        NoticeMessages_command.Location = new System.Drawing.Point(162, 54);
        NoticeMessages_command.Name = "NoticeMessages_command";
        NoticeMessages_command.Size = new System.Drawing.Size(64, 19);
        NoticeMessages_command.TabIndex = 2;
        // 
        // NoticeMessages_message
        // 
        NoticeMessages_message.Location = new System.Drawing.Point(232, 53);
        NoticeMessages_message.Name = "NoticeMessages_message";
        NoticeMessages_message.Size = new System.Drawing.Size(298, 19);
        NoticeMessages_message.TabIndex = 1;
        // 
        // NoticeMessages_index
        // 
        NoticeMessages_index.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        NoticeMessages_index.FormattingEnabled = true;
        NoticeMessages_index.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
        NoticeMessages_index.Location = new System.Drawing.Point(6, 53);
        NoticeMessages_index.Name = "NoticeMessages_index";
        NoticeMessages_index.Size = new System.Drawing.Size(50, 20);
        NoticeMessages_index.TabIndex = 0;
        NoticeMessages_index.SelectedIndexChanged += NoticeMessages_index_SelectedIndexChanged;
        // 
        // groupBox9
        // 
        groupBox9.Controls.Add(NG_listener);
        groupBox9.Controls.Add(NG_caster_msg);
        groupBox9.Controls.Add(NG_caster);
        groupBox9.Controls.Add(NG_listener_msg);
        groupBox9.Controls.Add(label19);
        groupBox9.Controls.Add(label18);
        groupBox9.Location = new System.Drawing.Point(6, 116);
        groupBox9.Name = "groupBox9";
        groupBox9.Size = new System.Drawing.Size(589, 112);
        groupBox9.TabIndex = 56;
        groupBox9.TabStop = false;
        groupBox9.Text = "NG通知/番号が飛んでいる部分をNGコメントとして通知します";
        // 
        // NG_listener
        // 
        NG_listener.AutoSize = true;
        NG_listener.Location = new System.Drawing.Point(6, 18);
        NG_listener.Name = "NG_listener";
        NG_listener.Size = new System.Drawing.Size(154, 16);
        NG_listener.TabIndex = 51;
        NG_listener.Text = "リスナー時にNG通知を使用";
        NG_listener.UseVisualStyleBackColor = true;
        NG_listener.CheckedChanged += NG_listener_CheckedChanged;
        // 
        // NG_caster_msg
        // 
        NG_caster_msg.Enabled = false;
        NG_caster_msg.Location = new System.Drawing.Point(133, 85);
        NG_caster_msg.Name = "NG_caster_msg";
        NG_caster_msg.Size = new System.Drawing.Size(449, 19);
        NG_caster_msg.TabIndex = 54;
        // 
        // NG_caster
        // 
        NG_caster.AutoSize = true;
        NG_caster.Location = new System.Drawing.Point(6, 64);
        NG_caster.Name = "NG_caster";
        NG_caster.Size = new System.Drawing.Size(154, 16);
        NG_caster.TabIndex = 50;
        NG_caster.Text = "運営コメントNG通知を使用";
        NG_caster.UseVisualStyleBackColor = true;
        NG_caster.CheckedChanged += NG_caster_CheckedChanged;
        // 
        // NG_listener_msg
        // 
        NG_listener_msg.Enabled = false;
        NG_listener_msg.Location = new System.Drawing.Point(133, 39);
        NG_listener_msg.Name = "NG_listener_msg";
        NG_listener_msg.Size = new System.Drawing.Size(449, 19);
        NG_listener_msg.TabIndex = 55;
        // 
        // label19
        // 
        label19.AutoSize = true;
        label19.Enabled = false;
        label19.Location = new System.Drawing.Point(23, 42);
        label19.Name = "label19";
        label19.Size = new System.Drawing.Size(104, 12);
        label19.TabIndex = 52;
        label19.Text = "メッセージテンプレート";
        // 
        // label18
        // 
        label18.AutoSize = true;
        label18.Enabled = false;
        label18.Location = new System.Drawing.Point(23, 88);
        label18.Name = "label18";
        label18.Size = new System.Drawing.Size(104, 12);
        label18.TabIndex = 53;
        label18.Text = "メッセージテンプレート";
        // 
        // NoticeMessages_use
        // 
        NoticeMessages_use.AutoSize = true;
        NoticeMessages_use.Location = new System.Drawing.Point(8, 6);
        NoticeMessages_use.Name = "NoticeMessages_use";
        NoticeMessages_use.Size = new System.Drawing.Size(124, 16);
        NoticeMessages_use.TabIndex = 5;
        NoticeMessages_use.Text = "告知機能を使用する";
        NoticeMessages_use.UseVisualStyleBackColor = true;
        NoticeMessages_use.CheckedChanged += NoticeMessages_use_CheckedChanged;
        // 
        // tabPage3
        // 
        tabPage3.AutoScroll = true;
        tabPage3.Controls.Add(useIchibaDetail);
        tabPage3.Controls.Add(groupBox17);
        tabPage3.Controls.Add(comment1_get);
        tabPage3.Controls.Add(groupBox6);
        tabPage3.Controls.Add(use_chikuwa);
        tabPage3.Location = new System.Drawing.Point(4, 40);
        tabPage3.Name = "tabPage3";
        tabPage3.Padding = new System.Windows.Forms.Padding(3);
        tabPage3.Size = new System.Drawing.Size(609, 390);
        tabPage3.TabIndex = 9;
        tabPage3.Text = "ツール";
        tabPage3.UseVisualStyleBackColor = true;
        // 
        // useIchibaDetail
        // 
        useIchibaDetail.AutoSize = true;
        useIchibaDetail.Location = new System.Drawing.Point(6, 200);
        useIchibaDetail.Name = "useIchibaDetail";
        useIchibaDetail.Size = new System.Drawing.Size(178, 16);
        useIchibaDetail.TabIndex = 58;
        useIchibaDetail.Text = "市場追加時にお知らせ欄に表示";
        useIchibaDetail.UseVisualStyleBackColor = true;
        // 
        // groupBox17
        // 
        groupBox17.Controls.Add(comment1_Delay);
        groupBox17.Controls.Add(label43);
        groupBox17.Controls.Add(addcur);
        groupBox17.Controls.Add(coid_del);
        groupBox17.Controls.Add(coid_add);
        groupBox17.Controls.Add(coid);
        groupBox17.Controls.Add(label35);
        groupBox17.Controls.Add(label34);
        groupBox17.Controls.Add(comment1_community);
        groupBox17.Controls.Add(comment1_getCommand);
        groupBox17.Controls.Add(label33);
        groupBox17.Controls.Add(label32);
        groupBox17.Controls.Add(comment1_getMessage);
        groupBox17.Enabled = false;
        groupBox17.Location = new System.Drawing.Point(6, 30);
        groupBox17.Name = "groupBox17";
        groupBox17.Size = new System.Drawing.Size(574, 164);
        groupBox17.TabIndex = 0;
        groupBox17.TabStop = false;
        groupBox17.Text = "1こめげったぁの設定";
        // 
        // comment1_Delay
        // 
        comment1_Delay.Location = new System.Drawing.Point(486, 136);
        comment1_Delay.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
        comment1_Delay.Name = "comment1_Delay";
        comment1_Delay.Size = new System.Drawing.Size(51, 19);
        comment1_Delay.TabIndex = 8;
        comment1_Delay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // label43
        // 
        label43.AutoSize = true;
        label43.Location = new System.Drawing.Point(284, 140);
        label43.Name = "label43";
        label43.Size = new System.Drawing.Size(196, 12);
        label43.TabIndex = 7;
        label43.Text = "発動までの遅延時間(ms) 1秒=1000ms";
        // 
        // addcur
        // 
        addcur.Location = new System.Drawing.Point(8, 15);
        addcur.Name = "addcur";
        addcur.Size = new System.Drawing.Size(166, 23);
        addcur.TabIndex = 6;
        addcur.Text = "現在視聴中のコミュを追加";
        addcur.UseVisualStyleBackColor = true;
        addcur.Click += addcur_Click;
        // 
        // coid_del
        // 
        coid_del.Location = new System.Drawing.Point(216, 101);
        coid_del.Name = "coid_del";
        coid_del.Size = new System.Drawing.Size(54, 23);
        coid_del.TabIndex = 5;
        coid_del.Text = "削除";
        coid_del.UseVisualStyleBackColor = true;
        coid_del.Click += coid_del_Click;
        // 
        // coid_add
        // 
        coid_add.Location = new System.Drawing.Point(216, 133);
        coid_add.Name = "coid_add";
        coid_add.Size = new System.Drawing.Size(54, 23);
        coid_add.TabIndex = 5;
        coid_add.Text = "追加";
        coid_add.UseVisualStyleBackColor = true;
        coid_add.Click += coid_add_Click;
        // 
        // coid
        // 
        coid.Location = new System.Drawing.Point(125, 134);
        coid.Name = "coid";
        coid.Size = new System.Drawing.Size(85, 19);
        coid.TabIndex = 4;
        // 
        // label35
        // 
        label35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        label35.Location = new System.Drawing.Point(286, 87);
        label35.Name = "label35";
        label35.Size = new System.Drawing.Size(247, 42);
        label35.TabIndex = 1;
        label35.Text = "有効コミュニティーにいれたコミュニティーの放送でのみ発動します。\r\nアラートと連動でお使いください。";
        // 
        // label34
        // 
        label34.AutoSize = true;
        label34.Location = new System.Drawing.Point(4, 84);
        label34.Name = "label34";
        label34.Size = new System.Drawing.Size(87, 12);
        label34.TabIndex = 1;
        label34.Text = "有効コミュニティー";
        // 
        // comment1_community
        // 
        comment1_community.ContextMenuStrip = contextMenuStrip2;
        comment1_community.FormattingEnabled = true;
        comment1_community.ItemHeight = 12;
        comment1_community.Location = new System.Drawing.Point(6, 102);
        comment1_community.Name = "comment1_community";
        comment1_community.Size = new System.Drawing.Size(107, 52);
        comment1_community.TabIndex = 3;
        // 
        // contextMenuStrip2
        // 
        contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 削除ToolStripMenuItem });
        contextMenuStrip2.Name = "contextMenuStrip2";
        contextMenuStrip2.Size = new System.Drawing.Size(99, 26);
        // 
        // 削除ToolStripMenuItem
        // 
        削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
        削除ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
        削除ToolStripMenuItem.Text = "削除";
        削除ToolStripMenuItem.Click += coid_del_Click;
        // 
        // comment1_getCommand
        // 
        comment1_getCommand.Location = new System.Drawing.Point(6, 58);
        comment1_getCommand.Name = "comment1_getCommand";
        comment1_getCommand.Size = new System.Drawing.Size(100, 19);
        comment1_getCommand.TabIndex = 1;
        // 
        // label33
        // 
        label33.AutoSize = true;
        label33.Location = new System.Drawing.Point(6, 41);
        label33.Name = "label33";
        label33.Size = new System.Drawing.Size(107, 12);
        label33.TabIndex = 1;
        label33.Text = "コマンド(大きさ色とか)";
        // 
        // label32
        // 
        label32.AutoSize = true;
        label32.Location = new System.Drawing.Point(121, 41);
        label32.Name = "label32";
        label32.Size = new System.Drawing.Size(50, 12);
        label32.TabIndex = 1;
        label32.Text = "メッセージ";
        // 
        // comment1_getMessage
        // 
        comment1_getMessage.Location = new System.Drawing.Point(123, 58);
        comment1_getMessage.Name = "comment1_getMessage";
        comment1_getMessage.Size = new System.Drawing.Size(444, 19);
        comment1_getMessage.TabIndex = 2;
        // 
        // comment1_get
        // 
        comment1_get.AutoSize = true;
        comment1_get.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
        comment1_get.ForeColor = System.Drawing.Color.Blue;
        comment1_get.Location = new System.Drawing.Point(3, 7);
        comment1_get.Name = "comment1_get";
        comment1_get.Size = new System.Drawing.Size(273, 16);
        comment1_get.TabIndex = 1;
        comment1_get.Text = "1こめげったぁを使用する(設定は保存されません)";
        comment1_get.UseVisualStyleBackColor = true;
        comment1_get.CheckedChanged += comment1_get_CheckedChanged;
        // 
        // groupBox6
        // 
        groupBox6.Controls.Add(chikuwa_template);
        groupBox6.Controls.Add(chikuwa_unei);
        groupBox6.Controls.Add(label10);
        groupBox6.Controls.Add(label11);
        groupBox6.Controls.Add(chikuwa_interval);
        groupBox6.Enabled = false;
        groupBox6.Location = new System.Drawing.Point(9, 245);
        groupBox6.Name = "groupBox6";
        groupBox6.Size = new System.Drawing.Size(574, 65);
        groupBox6.TabIndex = 49;
        groupBox6.TabStop = false;
        groupBox6.Text = "ちくわちゃんランキング 　使用している間は枠待ちも確認します";
        // 
        // chikuwa_template
        // 
        chikuwa_template.Enabled = false;
        chikuwa_template.Location = new System.Drawing.Point(157, 38);
        chikuwa_template.Name = "chikuwa_template";
        chikuwa_template.Size = new System.Drawing.Size(410, 19);
        chikuwa_template.TabIndex = 19;
        // 
        // chikuwa_unei
        // 
        chikuwa_unei.AutoSize = true;
        chikuwa_unei.Location = new System.Drawing.Point(8, 40);
        chikuwa_unei.Name = "chikuwa_unei";
        chikuwa_unei.Size = new System.Drawing.Size(143, 16);
        chikuwa_unei.TabIndex = 18;
        chikuwa_unei.Text = "運営コメント　テンプレート";
        chikuwa_unei.UseVisualStyleBackColor = true;
        chikuwa_unei.CheckedChanged += chikuwa_unei_CheckedChanged;
        // 
        // label10
        // 
        label10.AutoSize = true;
        label10.Location = new System.Drawing.Point(114, 18);
        label10.Name = "label10";
        label10.Size = new System.Drawing.Size(57, 12);
        label10.TabIndex = 17;
        label10.Text = "分（3～30)";
        // 
        // label11
        // 
        label11.AutoSize = true;
        label11.Location = new System.Drawing.Point(6, 18);
        label11.Name = "label11";
        label11.Size = new System.Drawing.Size(29, 12);
        label11.TabIndex = 16;
        label11.Text = "間隔";
        // 
        // chikuwa_interval
        // 
        chikuwa_interval.Location = new System.Drawing.Point(56, 16);
        chikuwa_interval.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
        chikuwa_interval.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
        chikuwa_interval.Name = "chikuwa_interval";
        chikuwa_interval.Size = new System.Drawing.Size(52, 19);
        chikuwa_interval.TabIndex = 15;
        chikuwa_interval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        chikuwa_interval.Value = new decimal(new int[] { 5, 0, 0, 0 });
        // 
        // use_chikuwa
        // 
        use_chikuwa.AutoSize = true;
        use_chikuwa.Location = new System.Drawing.Point(6, 222);
        use_chikuwa.Name = "use_chikuwa";
        use_chikuwa.Size = new System.Drawing.Size(173, 16);
        use_chikuwa.TabIndex = 14;
        use_chikuwa.Text = "ちくわちゃんランキングを使用する";
        use_chikuwa.UseVisualStyleBackColor = true;
        use_chikuwa.CheckedChanged += use_chikuwa_CheckedChanged;
        // 
        // tabPage10
        // 
        tabPage10.Controls.Add(groupBox18);
        tabPage10.Controls.Add(label37);
        tabPage10.Controls.Add(ext_OnStart);
        tabPage10.Controls.Add(ext_OnExtended);
        tabPage10.Controls.Add(ext_OnChange);
        tabPage10.Controls.Add(ext_OnComment);
        tabPage10.Location = new System.Drawing.Point(4, 40);
        tabPage10.Name = "tabPage10";
        tabPage10.Padding = new System.Windows.Forms.Padding(3);
        tabPage10.Size = new System.Drawing.Size(609, 390);
        tabPage10.TabIndex = 11;
        tabPage10.Text = "外部ツール";
        tabPage10.UseVisualStyleBackColor = true;
        // 
        // groupBox18
        // 
        groupBox18.Controls.Add(webServiceMethod);
        groupBox18.Controls.Add(normCmd);
        groupBox18.Controls.Add(uneiCmd);
        groupBox18.Controls.Add(exe_radio);
        groupBox18.Controls.Add(ext_icon);
        groupBox18.Controls.Add(ext_enabled);
        groupBox18.Controls.Add(label41);
        groupBox18.Controls.Add(label40);
        groupBox18.Controls.Add(label42);
        groupBox18.Controls.Add(label39);
        groupBox18.Controls.Add(label38);
        groupBox18.Controls.Add(ext_use_cmd);
        groupBox18.Controls.Add(label102);
        groupBox18.Controls.Add(label101);
        groupBox18.Controls.Add(label36);
        groupBox18.Controls.Add(webServiceResponse);
        groupBox18.Controls.Add(ext_disp_chatmenu);
        groupBox18.Controls.Add(ext_disp_menu);
        groupBox18.Controls.Add(ext_disp_icon);
        groupBox18.Controls.Add(btnext_IconPath);
        groupBox18.Controls.Add(btnext_exePath);
        groupBox18.Controls.Add(button10);
        groupBox18.Controls.Add(button9);
        groupBox18.Controls.Add(button8);
        groupBox18.Controls.Add(ext_ExeParameter);
        groupBox18.Controls.Add(ext_exePath);
        groupBox18.Controls.Add(ext_description);
        groupBox18.Controls.Add(ext_IconPath);
        groupBox18.Controls.Add(ext_title);
        groupBox18.Controls.Add(ext_no);
        groupBox18.Location = new System.Drawing.Point(6, 6);
        groupBox18.Name = "groupBox18";
        groupBox18.Size = new System.Drawing.Size(588, 294);
        groupBox18.TabIndex = 48;
        groupBox18.TabStop = false;
        groupBox18.Text = "外部ツールの登録";
        // 
        // webServiceMethod
        // 
        webServiceMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        webServiceMethod.FormattingEnabled = true;
        webServiceMethod.Items.AddRange(new object[] { "GET", "POST" });
        webServiceMethod.Location = new System.Drawing.Point(199, 140);
        webServiceMethod.Name = "webServiceMethod";
        webServiceMethod.Size = new System.Drawing.Size(103, 20);
        webServiceMethod.TabIndex = 24;
        // 
        // normCmd
        // 
        normCmd.AutoSize = true;
        normCmd.Location = new System.Drawing.Point(290, 268);
        normCmd.Name = "normCmd";
        normCmd.Size = new System.Drawing.Size(80, 16);
        normCmd.TabIndex = 23;
        normCmd.TabStop = true;
        normCmd.Text = "通常コメント";
        normCmd.UseVisualStyleBackColor = true;
        // 
        // uneiCmd
        // 
        uneiCmd.AutoSize = true;
        uneiCmd.Location = new System.Drawing.Point(190, 268);
        uneiCmd.Name = "uneiCmd";
        uneiCmd.Size = new System.Drawing.Size(82, 16);
        uneiCmd.TabIndex = 23;
        uneiCmd.TabStop = true;
        uneiCmd.Text = "運営コマンド";
        uneiCmd.UseVisualStyleBackColor = true;
        // 
        // exe_radio
        // 
        exe_radio.AutoSize = true;
        exe_radio.Location = new System.Drawing.Point(83, 268);
        exe_radio.Name = "exe_radio";
        exe_radio.Size = new System.Drawing.Size(92, 16);
        exe_radio.TabIndex = 22;
        exe_radio.TabStop = true;
        exe_radio.Text = "プログラム実行";
        exe_radio.UseVisualStyleBackColor = true;
        // 
        // ext_icon
        // 
        ext_icon.Location = new System.Drawing.Point(8, 15);
        ext_icon.Name = "ext_icon";
        ext_icon.Size = new System.Drawing.Size(49, 50);
        ext_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        ext_icon.TabIndex = 21;
        ext_icon.TabStop = false;
        // 
        // ext_enabled
        // 
        ext_enabled.AutoSize = true;
        ext_enabled.Location = new System.Drawing.Point(83, 41);
        ext_enabled.Name = "ext_enabled";
        ext_enabled.Size = new System.Drawing.Size(48, 16);
        ext_enabled.TabIndex = 20;
        ext_enabled.Text = "有効";
        ext_enabled.UseVisualStyleBackColor = true;
        ext_enabled.CheckedChanged += ext_enabled_CheckedChanged;
        // 
        // label41
        // 
        label41.AutoSize = true;
        label41.Location = new System.Drawing.Point(6, 94);
        label41.Name = "label41";
        label41.Size = new System.Drawing.Size(29, 12);
        label41.TabIndex = 19;
        label41.Text = "説明";
        // 
        // label40
        // 
        label40.AutoSize = true;
        label40.Location = new System.Drawing.Point(6, 68);
        label40.Name = "label40";
        label40.Size = new System.Drawing.Size(29, 12);
        label40.TabIndex = 19;
        label40.Text = "表題";
        // 
        // label42
        // 
        label42.AutoSize = true;
        label42.Location = new System.Drawing.Point(6, 163);
        label42.Name = "label42";
        label42.Size = new System.Drawing.Size(74, 12);
        label42.TabIndex = 18;
        label42.Text = "アイコンファイル";
        // 
        // label39
        // 
        label39.AutoSize = true;
        label39.Location = new System.Drawing.Point(6, 120);
        label39.Name = "label39";
        label39.Size = new System.Drawing.Size(63, 24);
        label39.TabIndex = 18;
        label39.Text = "実行ファイル\r\nまたはURL";
        // 
        // label38
        // 
        label38.AutoSize = true;
        label38.Location = new System.Drawing.Point(6, 186);
        label38.Name = "label38";
        label38.Size = new System.Drawing.Size(49, 12);
        label38.TabIndex = 17;
        label38.Text = "パラメータ";
        // 
        // ext_use_cmd
        // 
        ext_use_cmd.AutoSize = true;
        ext_use_cmd.Enabled = false;
        ext_use_cmd.Location = new System.Drawing.Point(425, 246);
        ext_use_cmd.Name = "ext_use_cmd";
        ext_use_cmd.Size = new System.Drawing.Size(119, 16);
        ext_use_cmd.TabIndex = 16;
        ext_use_cmd.Text = "コマンドラインで起動";
        ext_use_cmd.UseVisualStyleBackColor = true;
        // 
        // label102
        // 
        label102.AutoSize = true;
        label102.Location = new System.Drawing.Point(318, 143);
        label102.Name = "label102";
        label102.Size = new System.Drawing.Size(140, 12);
        label102.TabIndex = 12;
        label102.Text = "戻り値を簡易ブラウザで表示";
        // 
        // label101
        // 
        label101.AutoSize = true;
        label101.Location = new System.Drawing.Point(81, 143);
        label101.Name = "label101";
        label101.Size = new System.Drawing.Size(112, 12);
        label101.TabIndex = 12;
        label101.Text = "URLのときの呼出方法";
        // 
        // label36
        // 
        label36.AutoSize = true;
        label36.Location = new System.Drawing.Point(6, 247);
        label36.Name = "label36";
        label36.Size = new System.Drawing.Size(48, 12);
        label36.TabIndex = 12;
        label36.Text = "オプション";
        // 
        // webServiceResponse
        // 
        webServiceResponse.AutoSize = true;
        webServiceResponse.Enabled = false;
        webServiceResponse.Location = new System.Drawing.Point(470, 142);
        webServiceResponse.Name = "webServiceResponse";
        webServiceResponse.Size = new System.Drawing.Size(15, 14);
        webServiceResponse.TabIndex = 10;
        webServiceResponse.UseVisualStyleBackColor = true;
        // 
        // ext_disp_chatmenu
        // 
        ext_disp_chatmenu.AutoSize = true;
        ext_disp_chatmenu.Enabled = false;
        ext_disp_chatmenu.Location = new System.Drawing.Point(276, 246);
        ext_disp_chatmenu.Name = "ext_disp_chatmenu";
        ext_disp_chatmenu.Size = new System.Drawing.Size(125, 16);
        ext_disp_chatmenu.TabIndex = 10;
        ext_disp_chatmenu.Text = "右クリックメニュー表示";
        ext_disp_chatmenu.UseVisualStyleBackColor = true;
        // 
        // ext_disp_menu
        // 
        ext_disp_menu.AutoSize = true;
        ext_disp_menu.Enabled = false;
        ext_disp_menu.Location = new System.Drawing.Point(176, 246);
        ext_disp_menu.Name = "ext_disp_menu";
        ext_disp_menu.Size = new System.Drawing.Size(83, 16);
        ext_disp_menu.TabIndex = 10;
        ext_disp_menu.Text = "メニュー表示";
        ext_disp_menu.UseVisualStyleBackColor = true;
        // 
        // ext_disp_icon
        // 
        ext_disp_icon.AutoSize = true;
        ext_disp_icon.Enabled = false;
        ext_disp_icon.Location = new System.Drawing.Point(83, 246);
        ext_disp_icon.Name = "ext_disp_icon";
        ext_disp_icon.Size = new System.Drawing.Size(75, 16);
        ext_disp_icon.TabIndex = 9;
        ext_disp_icon.Text = "ボタン表示";
        ext_disp_icon.UseVisualStyleBackColor = true;
        // 
        // btnext_IconPath
        // 
        btnext_IconPath.Enabled = false;
        btnext_IconPath.Location = new System.Drawing.Point(550, 158);
        btnext_IconPath.Name = "btnext_IconPath";
        btnext_IconPath.Size = new System.Drawing.Size(31, 23);
        btnext_IconPath.TabIndex = 8;
        btnext_IconPath.Text = "…";
        btnext_IconPath.UseVisualStyleBackColor = true;
        btnext_IconPath.Click += btnext_IconPath_Click;
        // 
        // btnext_exePath
        // 
        btnext_exePath.Enabled = false;
        btnext_exePath.Location = new System.Drawing.Point(550, 115);
        btnext_exePath.Name = "btnext_exePath";
        btnext_exePath.Size = new System.Drawing.Size(31, 23);
        btnext_exePath.TabIndex = 8;
        btnext_exePath.Text = "…";
        btnext_exePath.UseVisualStyleBackColor = true;
        btnext_exePath.Click += btnext_exePath_Click;
        // 
        // button10
        // 
        button10.Location = new System.Drawing.Point(498, 37);
        button10.Name = "button10";
        button10.Size = new System.Drawing.Size(83, 23);
        button10.TabIndex = 8;
        button10.Text = "削除";
        button10.UseVisualStyleBackColor = true;
        button10.Click += button10_Click;
        // 
        // button9
        // 
        button9.Location = new System.Drawing.Point(320, 37);
        button9.Name = "button9";
        button9.Size = new System.Drawing.Size(83, 23);
        button9.TabIndex = 8;
        button9.Text = "更新";
        button9.UseVisualStyleBackColor = true;
        button9.Click += button9_Click;
        // 
        // button8
        // 
        button8.Location = new System.Drawing.Point(409, 37);
        button8.Name = "button8";
        button8.Size = new System.Drawing.Size(83, 23);
        button8.TabIndex = 8;
        button8.Text = "追加";
        button8.UseVisualStyleBackColor = true;
        button8.Click += button8_Click;
        // 
        // ext_ExeParameter
        // 
        ext_ExeParameter.Enabled = false;
        ext_ExeParameter.Location = new System.Drawing.Point(83, 186);
        ext_ExeParameter.Multiline = true;
        ext_ExeParameter.Name = "ext_ExeParameter";
        ext_ExeParameter.Size = new System.Drawing.Size(498, 55);
        ext_ExeParameter.TabIndex = 1;
        // 
        // ext_exePath
        // 
        ext_exePath.Enabled = false;
        ext_exePath.Location = new System.Drawing.Point(83, 117);
        ext_exePath.Name = "ext_exePath";
        ext_exePath.Size = new System.Drawing.Size(461, 19);
        ext_exePath.TabIndex = 1;
        // 
        // ext_description
        // 
        ext_description.Enabled = false;
        ext_description.Location = new System.Drawing.Point(83, 91);
        ext_description.Name = "ext_description";
        ext_description.Size = new System.Drawing.Size(498, 19);
        ext_description.TabIndex = 1;
        // 
        // ext_IconPath
        // 
        ext_IconPath.Enabled = false;
        ext_IconPath.Location = new System.Drawing.Point(83, 162);
        ext_IconPath.Name = "ext_IconPath";
        ext_IconPath.Size = new System.Drawing.Size(461, 19);
        ext_IconPath.TabIndex = 1;
        // 
        // ext_title
        // 
        ext_title.Enabled = false;
        ext_title.Location = new System.Drawing.Point(83, 65);
        ext_title.Name = "ext_title";
        ext_title.Size = new System.Drawing.Size(498, 19);
        ext_title.TabIndex = 1;
        // 
        // ext_no
        // 
        ext_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        ext_no.FormattingEnabled = true;
        ext_no.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
        ext_no.Location = new System.Drawing.Point(83, 15);
        ext_no.Name = "ext_no";
        ext_no.Size = new System.Drawing.Size(498, 20);
        ext_no.TabIndex = 0;
        ext_no.SelectedIndexChanged += ext_no_SelectedIndexChanged;
        // 
        // label37
        // 
        label37.AutoSize = true;
        label37.Location = new System.Drawing.Point(87, 363);
        label37.Name = "label37";
        label37.Size = new System.Drawing.Size(71, 12);
        label37.TabIndex = 13;
        label37.Text = "起動タイミング";
        label37.Visible = false;
        // 
        // ext_OnStart
        // 
        ext_OnStart.AutoSize = true;
        ext_OnStart.Enabled = false;
        ext_OnStart.Location = new System.Drawing.Point(164, 362);
        ext_OnStart.Name = "ext_OnStart";
        ext_OnStart.Size = new System.Drawing.Size(84, 16);
        ext_OnStart.TabIndex = 11;
        ext_OnStart.Text = "放送開始時";
        ext_OnStart.UseVisualStyleBackColor = true;
        ext_OnStart.Visible = false;
        // 
        // ext_OnExtended
        // 
        ext_OnExtended.AutoSize = true;
        ext_OnExtended.Enabled = false;
        ext_OnExtended.Location = new System.Drawing.Point(257, 362);
        ext_OnExtended.Name = "ext_OnExtended";
        ext_OnExtended.Size = new System.Drawing.Size(60, 16);
        ext_OnExtended.TabIndex = 14;
        ext_OnExtended.Text = "延長時";
        ext_OnExtended.UseVisualStyleBackColor = true;
        ext_OnExtended.Visible = false;
        // 
        // ext_OnChange
        // 
        ext_OnChange.AutoSize = true;
        ext_OnChange.Enabled = false;
        ext_OnChange.Location = new System.Drawing.Point(352, 362);
        ext_OnChange.Name = "ext_OnChange";
        ext_OnChange.Size = new System.Drawing.Size(60, 16);
        ext_OnChange.TabIndex = 15;
        ext_OnChange.Text = "切替時";
        ext_OnChange.UseVisualStyleBackColor = true;
        ext_OnChange.Visible = false;
        // 
        // ext_OnComment
        // 
        ext_OnComment.AutoSize = true;
        ext_OnComment.Enabled = false;
        ext_OnComment.Location = new System.Drawing.Point(450, 362);
        ext_OnComment.Name = "ext_OnComment";
        ext_OnComment.Size = new System.Drawing.Size(81, 16);
        ext_OnComment.TabIndex = 16;
        ext_OnComment.Text = "コメント受信";
        ext_OnComment.UseVisualStyleBackColor = true;
        ext_OnComment.Visible = false;
        // 
        // tabPage11
        // 
        tabPage11.Controls.Add(label47);
        tabPage11.Controls.Add(label45);
        tabPage11.Controls.Add(shortcutlist);
        tabPage11.Location = new System.Drawing.Point(4, 40);
        tabPage11.Name = "tabPage11";
        tabPage11.Padding = new System.Windows.Forms.Padding(3);
        tabPage11.Size = new System.Drawing.Size(609, 390);
        tabPage11.TabIndex = 12;
        tabPage11.Text = "ショートカット";
        tabPage11.UseVisualStyleBackColor = true;
        // 
        // label47
        // 
        label47.AutoSize = true;
        label47.Location = new System.Drawing.Point(8, 229);
        label47.Name = "label47";
        label47.Size = new System.Drawing.Size(151, 12);
        label47.TabIndex = 4;
        label47.Text = "グレイのものは変更できません。";
        // 
        // label45
        // 
        label45.AutoSize = true;
        label45.Location = new System.Drawing.Point(6, 18);
        label45.Name = "label45";
        label45.Size = new System.Drawing.Size(298, 12);
        label45.TabIndex = 4;
        label45.Text = "ショートカットキー/ダブルクリックで変更ウインドウが表示されます";
        // 
        // shortcutlist
        // 
        shortcutlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6 });
        shortcutlist.DoubleClick += shortcutlist_DoubleClick;
        shortcutlist.FullRowSelect = true;
        shortcutlist.HideSelection = false;
        shortcutlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] { listViewItem });
        shortcutlist.Location = new System.Drawing.Point(3, 33);
        shortcutlist.Name = "shortcutlist";
        shortcutlist.Size = new System.Drawing.Size(578, 193);
        shortcutlist.TabIndex = 14;
        shortcutlist.UseCompatibleStateImageBehavior = false;
        shortcutlist.View = System.Windows.Forms.View.Details;
        // 
        // columnHeader1
        // 
        columnHeader1.Text = "メニュー";
        columnHeader1.Width = 147;
        // 
        // columnHeader2
        // 
        columnHeader2.Text = "機能";
        columnHeader2.Width = 134;
        // 
        // columnHeader3
        // 
        columnHeader3.Text = "Ctrl";
        // 
        // columnHeader4
        // 
        columnHeader4.Text = "Shift";
        // 
        // columnHeader5
        // 
        columnHeader5.Text = "Alt";
        // 
        // columnHeader6
        // 
        columnHeader6.Text = "文字";
        // 
        // tabPage12
        // 
        tabPage12.Controls.Add(useCustomPath);
        tabPage12.Controls.Add(groupBox19);
        tabPage12.Controls.Add(label55);
        tabPage12.Controls.Add(chat_premium_gv);
        tabPage12.Location = new System.Drawing.Point(4, 40);
        tabPage12.Name = "tabPage12";
        tabPage12.Padding = new System.Windows.Forms.Padding(3);
        tabPage12.Size = new System.Drawing.Size(609, 390);
        tabPage12.TabIndex = 13;
        tabPage12.Text = "上級者設定１";
        tabPage12.UseVisualStyleBackColor = true;
        // 
        // useCustomPath
        // 
        useCustomPath.AutoSize = true;
        useCustomPath.Location = new System.Drawing.Point(6, 6);
        useCustomPath.Name = "useCustomPath";
        useCustomPath.Size = new System.Drawing.Size(157, 16);
        useCustomPath.TabIndex = 4;
        useCustomPath.Text = "保存場所を自分仕様にする";
        useCustomPath.UseVisualStyleBackColor = true;
        useCustomPath.CheckedChanged += useCustomPath_CheckedChanged;
        // 
        // groupBox19
        // 
        groupBox19.Controls.Add(button15);
        groupBox19.Controls.Add(label53);
        groupBox19.Controls.Add(skinPathBtn);
        groupBox19.Controls.Add(label52);
        groupBox19.Controls.Add(IconCachePathBtn);
        groupBox19.Controls.Add(label51);
        groupBox19.Controls.Add(AppDataPathBtn);
        groupBox19.Controls.Add(skinPath);
        groupBox19.Controls.Add(label49);
        groupBox19.Controls.Add(IconCachePath);
        groupBox19.Controls.Add(PluginPathbtn);
        groupBox19.Controls.Add(AppDataPath);
        groupBox19.Controls.Add(DataPathBtn);
        groupBox19.Controls.Add(PluginPath);
        groupBox19.Controls.Add(DataPath);
        groupBox19.Controls.Add(label48);
        groupBox19.Enabled = false;
        groupBox19.Location = new System.Drawing.Point(3, 27);
        groupBox19.Name = "groupBox19";
        groupBox19.Size = new System.Drawing.Size(603, 204);
        groupBox19.TabIndex = 0;
        groupBox19.TabStop = false;
        groupBox19.Text = "各種保存場所";
        // 
        // button15
        // 
        button15.Location = new System.Drawing.Point(547, 67);
        button15.Name = "button15";
        button15.Size = new System.Drawing.Size(53, 23);
        button15.TabIndex = 4;
        button15.Text = "初期化";
        button15.UseVisualStyleBackColor = true;
        button15.Click += button15_Click;
        // 
        // label53
        // 
        label53.AutoSize = true;
        label53.Cursor = System.Windows.Forms.Cursors.Hand;
        label53.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
        label53.ForeColor = System.Drawing.SystemColors.HotTrack;
        label53.Location = new System.Drawing.Point(6, 163);
        label53.Name = "label53";
        label53.Size = new System.Drawing.Size(141, 12);
        label53.TabIndex = 3;
        label53.Text = "スタイルフォルダー(アイコン等)";
        label53.Click += label53_Click;
        // 
        // skinPathBtn
        // 
        skinPathBtn.Location = new System.Drawing.Point(513, 176);
        skinPathBtn.Name = "skinPathBtn";
        skinPathBtn.Size = new System.Drawing.Size(30, 23);
        skinPathBtn.TabIndex = 2;
        skinPathBtn.Text = "...";
        skinPathBtn.UseVisualStyleBackColor = true;
        skinPathBtn.Click += skinPathBtn_Click;
        // 
        // label52
        // 
        label52.AutoSize = true;
        label52.Cursor = System.Windows.Forms.Cursors.Hand;
        label52.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
        label52.ForeColor = System.Drawing.SystemColors.HotTrack;
        label52.Location = new System.Drawing.Point(7, 126);
        label52.Name = "label52";
        label52.Size = new System.Drawing.Size(123, 12);
        label52.TabIndex = 3;
        label52.Text = "サムネイル保存フォルダー";
        label52.Click += label52_Click;
        // 
        // IconCachePathBtn
        // 
        IconCachePathBtn.Location = new System.Drawing.Point(513, 139);
        IconCachePathBtn.Name = "IconCachePathBtn";
        IconCachePathBtn.Size = new System.Drawing.Size(30, 23);
        IconCachePathBtn.TabIndex = 2;
        IconCachePathBtn.Text = "...";
        IconCachePathBtn.UseVisualStyleBackColor = true;
        IconCachePathBtn.Click += IconCachePathBtn_Click;
        // 
        // label51
        // 
        label51.AutoSize = true;
        label51.Cursor = System.Windows.Forms.Cursors.Hand;
        label51.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
        label51.ForeColor = System.Drawing.SystemColors.HotTrack;
        label51.Location = new System.Drawing.Point(6, 89);
        label51.Name = "label51";
        label51.Size = new System.Drawing.Size(122, 12);
        label51.TabIndex = 3;
        label51.Text = "プラグインデータフォルダー";
        label51.Click += label51_Click;
        // 
        // AppDataPathBtn
        // 
        AppDataPathBtn.Location = new System.Drawing.Point(513, 102);
        AppDataPathBtn.Name = "AppDataPathBtn";
        AppDataPathBtn.Size = new System.Drawing.Size(30, 23);
        AppDataPathBtn.TabIndex = 2;
        AppDataPathBtn.Text = "...";
        AppDataPathBtn.UseVisualStyleBackColor = true;
        AppDataPathBtn.Click += AppDataPathBtn_Click;
        // 
        // skinPath
        // 
        skinPath.Location = new System.Drawing.Point(8, 178);
        skinPath.Name = "skinPath";
        skinPath.Size = new System.Drawing.Size(499, 19);
        skinPath.TabIndex = 1;
        toolTip1.SetToolTip(skinPath, "アイコンセットを格納したフォルダー");
        // 
        // label49
        // 
        label49.AutoSize = true;
        label49.Cursor = System.Windows.Forms.Cursors.Hand;
        label49.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
        label49.ForeColor = System.Drawing.SystemColors.HotTrack;
        label49.Location = new System.Drawing.Point(6, 52);
        label49.Name = "label49";
        label49.Size = new System.Drawing.Size(94, 12);
        label49.TabIndex = 3;
        label49.Text = "プラグインフォルダー";
        label49.Click += label49_Click;
        // 
        // IconCachePath
        // 
        IconCachePath.Location = new System.Drawing.Point(8, 141);
        IconCachePath.Name = "IconCachePath";
        IconCachePath.Size = new System.Drawing.Size(499, 19);
        IconCachePath.TabIndex = 1;
        toolTip1.SetToolTip(IconCachePath, "サムネイル保存を入れるフォルダーを指定、十分容量のあるディスクにしてください");
        // 
        // PluginPathbtn
        // 
        PluginPathbtn.Location = new System.Drawing.Point(513, 67);
        PluginPathbtn.Name = "PluginPathbtn";
        PluginPathbtn.Size = new System.Drawing.Size(30, 23);
        PluginPathbtn.TabIndex = 2;
        PluginPathbtn.Text = "...";
        PluginPathbtn.UseVisualStyleBackColor = true;
        PluginPathbtn.Click += PluginPathbtn_Click;
        // 
        // AppDataPath
        // 
        AppDataPath.Location = new System.Drawing.Point(8, 104);
        AppDataPath.Name = "AppDataPath";
        AppDataPath.Size = new System.Drawing.Size(499, 19);
        AppDataPath.TabIndex = 1;
        toolTip1.SetToolTip(AppDataPath, "プラグインのデータを格納するフォルダーを指定");
        // 
        // DataPathBtn
        // 
        DataPathBtn.Location = new System.Drawing.Point(513, 28);
        DataPathBtn.Name = "DataPathBtn";
        DataPathBtn.Size = new System.Drawing.Size(30, 23);
        DataPathBtn.TabIndex = 2;
        DataPathBtn.Text = "...";
        DataPathBtn.UseVisualStyleBackColor = true;
        DataPathBtn.Click += DataPathBtn_Click;
        // 
        // PluginPath
        // 
        PluginPath.Location = new System.Drawing.Point(8, 67);
        PluginPath.Name = "PluginPath";
        PluginPath.Size = new System.Drawing.Size(499, 19);
        PluginPath.TabIndex = 1;
        toolTip1.SetToolTip(PluginPath, "プラグインを格納するフォルダーを指定");
        // 
        // DataPath
        // 
        DataPath.Location = new System.Drawing.Point(8, 30);
        DataPath.Name = "DataPath";
        DataPath.Size = new System.Drawing.Size(499, 19);
        DataPath.TabIndex = 1;
        toolTip1.SetToolTip(DataPath, "データベースを入れるフォルダーを指定、十分容量のあるディスクにしてください");
        // 
        // label48
        // 
        label48.AutoSize = true;
        label48.Cursor = System.Windows.Forms.Cursors.Hand;
        label48.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
        label48.ForeColor = System.Drawing.SystemColors.HotTrack;
        label48.Location = new System.Drawing.Point(6, 15);
        label48.Name = "label48";
        label48.Size = new System.Drawing.Size(78, 12);
        label48.TabIndex = 0;
        label48.Text = "データフォルダー";
        label48.Click += label48_Click;
        // 
        // label55
        // 
        label55.AutoSize = true;
        label55.Location = new System.Drawing.Point(4, 237);
        label55.Name = "label55";
        label55.Size = new System.Drawing.Size(73, 12);
        label55.TabIndex = 3;
        label55.Text = "Premium表示";
        // 
        // chat_premium_gv
        // 
        chat_premium_gv.AllowUserToAddRows = false;
        chat_premium_gv.AllowUserToDeleteRows = false;
        chat_premium_gv.AllowUserToResizeRows = false;
        chat_premium_gv.BackColorFromImage = false;
        chat_premium_gv.backImage = null;
        chat_premium_gv.BackImageLayout = GartaRex.CustImageLayout.None;
        chat_premium_gv.backImageluminance = 0.5F;
        chat_premium_gv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        chat_premium_gv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Premium_textBox, premiumText_TextBox });
        chat_premium_gv.Location = new System.Drawing.Point(103, 237);
        chat_premium_gv.MultiSelect = false;
        chat_premium_gv.Name = "chat_premium_gv";
        chat_premium_gv.RowHeadersVisible = false;
        chat_premium_gv.RowTemplate.Height = 21;
        chat_premium_gv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        chat_premium_gv.Size = new System.Drawing.Size(184, 147);
        chat_premium_gv.TabIndex = 2;
        chat_premium_gv.wallImageEnable = false;
        // 
        // Premium_textBox
        // 
        Premium_textBox.HeaderText = "Premium";
        Premium_textBox.Name = "Premium_textBox";
        Premium_textBox.ReadOnly = true;
        Premium_textBox.Width = 60;
        // 
        // premiumText_TextBox
        // 
        premiumText_TextBox.HeaderText = "表記";
        premiumText_TextBox.Name = "premiumText_TextBox";
        // 
        // tabPage13
        // 
        tabPage13.Controls.Add(groupBox20);
        tabPage13.Controls.Add(groupBox22);
        tabPage13.Location = new System.Drawing.Point(4, 40);
        tabPage13.Name = "tabPage13";
        tabPage13.Padding = new System.Windows.Forms.Padding(3);
        tabPage13.Size = new System.Drawing.Size(609, 390);
        tabPage13.TabIndex = 14;
        tabPage13.Text = "上級者設定２";
        tabPage13.UseVisualStyleBackColor = true;
        // 
        // groupBox20
        // 
        groupBox20.Controls.Add(chat_dispunei);
        groupBox20.Controls.Add(dispBSPComment);
        groupBox20.Controls.Add(label56);
        groupBox20.Controls.Add(button13);
        groupBox20.Controls.Add(textBox7);
        groupBox20.Controls.Add(nameRegistRule);
        groupBox20.Controls.Add(label60);
        groupBox20.Controls.Add(label58);
        groupBox20.Controls.Add(label57);
        groupBox20.Controls.Add(label54);
        groupBox20.Controls.Add(nameRegistNG);
        groupBox20.Controls.Add(chat_NoDispunei);
        groupBox20.Location = new System.Drawing.Point(6, 50);
        groupBox20.Name = "groupBox20";
        groupBox20.Size = new System.Drawing.Size(593, 164);
        groupBox20.TabIndex = 0;
        groupBox20.TabStop = false;
        groupBox20.Text = "コメント関係";
        // 
        // chat_dispunei
        // 
        chat_dispunei.AutoSize = true;
        chat_dispunei.Location = new System.Drawing.Point(372, 66);
        chat_dispunei.Name = "chat_dispunei";
        chat_dispunei.Size = new System.Drawing.Size(107, 16);
        chat_dispunei.TabIndex = 75;
        chat_dispunei.Text = "運営コマンド表示";
        toolTip1.SetToolTip(chat_dispunei, "視認性悪化につながるコマンドを削除せず、そのまま表示します。(上級者設定３の設定内容が一部反映されなくなります)");
        chat_dispunei.UseVisualStyleBackColor = true;
        // 
        // dispBSPComment
        // 
        dispBSPComment.Location = new System.Drawing.Point(372, 30);
        dispBSPComment.Name = "dispBSPComment";
        dispBSPComment.Size = new System.Drawing.Size(214, 19);
        dispBSPComment.TabIndex = 74;
        // 
        // label56
        // 
        label56.AutoSize = true;
        label56.Location = new System.Drawing.Point(370, 15);
        label56.Name = "label56";
        label56.Size = new System.Drawing.Size(94, 12);
        label56.TabIndex = 73;
        label56.Text = "BSPコメントの説明";
        // 
        // button13
        // 
        button13.Location = new System.Drawing.Point(319, 125);
        button13.Name = "button13";
        button13.Size = new System.Drawing.Size(47, 23);
        button13.TabIndex = 6;
        button13.Text = "実行";
        button13.UseVisualStyleBackColor = true;
        button13.Click += button13_Click;
        // 
        // textBox7
        // 
        textBox7.Location = new System.Drawing.Point(43, 125);
        textBox7.Name = "textBox7";
        textBox7.Size = new System.Drawing.Size(270, 19);
        textBox7.TabIndex = 5;
        // 
        // nameRegistRule
        // 
        nameRegistRule.Location = new System.Drawing.Point(5, 100);
        nameRegistRule.Name = "nameRegistRule";
        nameRegistRule.Size = new System.Drawing.Size(361, 19);
        nameRegistRule.TabIndex = 5;
        // 
        // label60
        // 
        label60.AutoSize = true;
        label60.Location = new System.Drawing.Point(6, 128);
        label60.Name = "label60";
        label60.Size = new System.Drawing.Size(31, 12);
        label60.TabIndex = 4;
        label60.Text = "テスト";
        // 
        // label58
        // 
        label58.AutoSize = true;
        label58.Location = new System.Drawing.Point(3, 85);
        label58.Name = "label58";
        label58.Size = new System.Drawing.Size(95, 12);
        label58.TabIndex = 4;
        label58.Text = "コテハン登録ルール";
        // 
        // label57
        // 
        label57.AutoSize = true;
        label57.Location = new System.Drawing.Point(194, 15);
        label57.Name = "label57";
        label57.Size = new System.Drawing.Size(85, 12);
        label57.TabIndex = 3;
        label57.Text = "コテハンNGワード";
        // 
        // label54
        // 
        label54.AutoSize = true;
        label54.Location = new System.Drawing.Point(6, 15);
        label54.Name = "label54";
        label54.Size = new System.Drawing.Size(107, 12);
        label54.TabIndex = 3;
        label54.Text = "破棄する運営コマンド";
        // 
        // nameRegistNG
        // 
        nameRegistNG.Location = new System.Drawing.Point(196, 30);
        nameRegistNG.Multiline = true;
        nameRegistNG.Name = "nameRegistNG";
        nameRegistNG.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        nameRegistNG.Size = new System.Drawing.Size(170, 52);
        nameRegistNG.TabIndex = 1;
        // 
        // chat_NoDispunei
        // 
        chat_NoDispunei.Location = new System.Drawing.Point(6, 30);
        chat_NoDispunei.Multiline = true;
        chat_NoDispunei.Name = "chat_NoDispunei";
        chat_NoDispunei.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        chat_NoDispunei.Size = new System.Drawing.Size(170, 52);
        chat_NoDispunei.TabIndex = 1;
        // 
        // groupBox22
        // 
        groupBox22.Controls.Add(label67);
        groupBox22.Controls.Add(label66);
        groupBox22.Controls.Add(userManage_queryCount);
        groupBox22.Controls.Add(userManage_queryTerm);
        groupBox22.Location = new System.Drawing.Point(6, 6);
        groupBox22.Name = "groupBox22";
        groupBox22.Size = new System.Drawing.Size(593, 40);
        groupBox22.TabIndex = 1;
        groupBox22.TabStop = false;
        groupBox22.Text = "名前・サムネイル取得";
        // 
        // label67
        // 
        label67.AutoSize = true;
        label67.Location = new System.Drawing.Point(6, 15);
        label67.Name = "label67";
        label67.Size = new System.Drawing.Size(103, 12);
        label67.TabIndex = 3;
        label67.Text = "問い合わせ間隔(秒)";
        // 
        // label66
        // 
        label66.AutoSize = true;
        label66.Location = new System.Drawing.Point(267, 15);
        label66.Name = "label66";
        label66.Size = new System.Drawing.Size(83, 12);
        label66.TabIndex = 2;
        label66.Text = "問い合わせ回数";
        // 
        // userManage_queryCount
        // 
        userManage_queryCount.Location = new System.Drawing.Point(367, 13);
        userManage_queryCount.Name = "userManage_queryCount";
        userManage_queryCount.Size = new System.Drawing.Size(60, 19);
        userManage_queryCount.TabIndex = 1;
        toolTip1.SetToolTip(userManage_queryCount, "上記間隔に一度に取得するユーザ数を指定します。１ユーザにつき１秒は固定ですので増やしても早くなるわけではありません。");
        // 
        // userManage_queryTerm
        // 
        userManage_queryTerm.Location = new System.Drawing.Point(124, 13);
        userManage_queryTerm.Name = "userManage_queryTerm";
        userManage_queryTerm.Size = new System.Drawing.Size(70, 19);
        userManage_queryTerm.TabIndex = 0;
        toolTip1.SetToolTip(userManage_queryTerm, "ユーザ名を取得する間隔を指定します。サーバ側仕様変更で、取得間隔が制限される場合は増やしてください。");
        // 
        // tabPage14
        // 
        tabPage14.Controls.Add(useCloudbackup);
        tabPage14.Controls.Add(Cloudbackup);
        tabPage14.Controls.Add(groupBox23);
        tabPage14.Location = new System.Drawing.Point(4, 40);
        tabPage14.Name = "tabPage14";
        tabPage14.Padding = new System.Windows.Forms.Padding(3);
        tabPage14.Size = new System.Drawing.Size(609, 390);
        tabPage14.TabIndex = 15;
        tabPage14.Text = "上級者設定３";
        tabPage14.UseVisualStyleBackColor = true;
        // 
        // useCloudbackup
        // 
        useCloudbackup.AutoSize = true;
        useCloudbackup.Location = new System.Drawing.Point(108, 261);
        useCloudbackup.Name = "useCloudbackup";
        useCloudbackup.Size = new System.Drawing.Size(171, 16);
        useCloudbackup.TabIndex = 7;
        useCloudbackup.Text = "終了時にバックアップを開始する";
        useCloudbackup.UseVisualStyleBackColor = true;
        useCloudbackup.CheckedChanged += useCloudbackup_CheckedChanged;
        // 
        // Cloudbackup
        // 
        Cloudbackup.Controls.Add(label85);
        Cloudbackup.Controls.Add(button1);
        Cloudbackup.Controls.Add(linkLabel1);
        Cloudbackup.Controls.Add(miniBackup);
        Cloudbackup.Controls.Add(label84);
        Cloudbackup.Controls.Add(label83);
        Cloudbackup.Controls.Add(Backup5);
        Cloudbackup.Controls.Add(Backup4);
        Cloudbackup.Controls.Add(Backup3);
        Cloudbackup.Controls.Add(Backup2);
        Cloudbackup.Controls.Add(Backup1);
        Cloudbackup.Controls.Add(withoutPlugin);
        Cloudbackup.Controls.Add(withoutDb);
        Cloudbackup.Controls.Add(withoutConf);
        Cloudbackup.Controls.Add(allBackup);
        Cloudbackup.Controls.Add(autoClose);
        Cloudbackup.Controls.Add(autoshutdown);
        Cloudbackup.Controls.Add(autoStart);
        Cloudbackup.Enabled = false;
        Cloudbackup.Location = new System.Drawing.Point(11, 261);
        Cloudbackup.Name = "Cloudbackup";
        Cloudbackup.Size = new System.Drawing.Size(593, 106);
        Cloudbackup.TabIndex = 6;
        Cloudbackup.TabStop = false;
        Cloudbackup.Text = "バックアップ";
        // 
        // label85
        // 
        label85.AutoSize = true;
        label85.Location = new System.Drawing.Point(6, 88);
        label85.Name = "label85";
        label85.Size = new System.Drawing.Size(439, 12);
        label85.TabIndex = 8;
        label85.Text = "はじめてお使いになるときは、一度起動してGoogleDriveを使用する準備をしておいてください。";
        // 
        // button1
        // 
        button1.Location = new System.Drawing.Point(6, 62);
        button1.Name = "button1";
        button1.Size = new System.Drawing.Size(197, 23);
        button1.TabIndex = 7;
        button1.Text = "バックアップユーティリティーを起動";
        button1.UseVisualStyleBackColor = true;
        button1.Click += button1_Click;
        // 
        // linkLabel1
        // 
        linkLabel1.AutoSize = true;
        linkLabel1.BackColor = System.Drawing.Color.White;
        linkLabel1.Location = new System.Drawing.Point(295, 1);
        linkLabel1.Name = "linkLabel1";
        linkLabel1.Size = new System.Drawing.Size(94, 12);
        linkLabel1.TabIndex = 6;
        linkLabel1.TabStop = true;
        linkLabel1.Text = "GoogleDriveを開く";
        linkLabel1.LinkClicked += linkLabel1_LinkClicked;
        // 
        // miniBackup
        // 
        miniBackup.AutoSize = true;
        miniBackup.Location = new System.Drawing.Point(146, 18);
        miniBackup.Name = "miniBackup";
        miniBackup.Size = new System.Drawing.Size(94, 16);
        miniBackup.TabIndex = 5;
        miniBackup.Text = "最小化で起動";
        miniBackup.UseVisualStyleBackColor = true;
        // 
        // label84
        // 
        label84.AutoSize = true;
        label84.Location = new System.Drawing.Point(295, 42);
        label84.Name = "label84";
        label84.Size = new System.Drawing.Size(69, 12);
        label84.TabIndex = 4;
        label84.Text = "対象から外す";
        // 
        // label83
        // 
        label83.AutoSize = true;
        label83.Location = new System.Drawing.Point(295, 19);
        label83.Name = "label83";
        label83.Size = new System.Drawing.Size(57, 12);
        label83.TabIndex = 4;
        label83.Text = "対象モード";
        // 
        // Backup5
        // 
        Backup5.AutoSize = true;
        Backup5.Location = new System.Drawing.Point(556, 18);
        Backup5.Name = "Backup5";
        Backup5.Size = new System.Drawing.Size(30, 16);
        Backup5.TabIndex = 3;
        Backup5.Text = "5";
        Backup5.UseVisualStyleBackColor = true;
        Backup5.CheckedChanged += allBackup_CheckedChanged;
        // 
        // Backup4
        // 
        Backup4.AutoSize = true;
        Backup4.Location = new System.Drawing.Point(520, 18);
        Backup4.Name = "Backup4";
        Backup4.Size = new System.Drawing.Size(30, 16);
        Backup4.TabIndex = 3;
        Backup4.Text = "4";
        Backup4.UseVisualStyleBackColor = true;
        Backup4.CheckedChanged += allBackup_CheckedChanged;
        // 
        // Backup3
        // 
        Backup3.AutoSize = true;
        Backup3.Location = new System.Drawing.Point(484, 18);
        Backup3.Name = "Backup3";
        Backup3.Size = new System.Drawing.Size(30, 16);
        Backup3.TabIndex = 3;
        Backup3.Text = "3";
        Backup3.UseVisualStyleBackColor = true;
        Backup3.CheckedChanged += allBackup_CheckedChanged;
        // 
        // Backup2
        // 
        Backup2.AutoSize = true;
        Backup2.Location = new System.Drawing.Point(448, 18);
        Backup2.Name = "Backup2";
        Backup2.Size = new System.Drawing.Size(30, 16);
        Backup2.TabIndex = 3;
        Backup2.Text = "2";
        Backup2.UseVisualStyleBackColor = true;
        Backup2.CheckedChanged += allBackup_CheckedChanged;
        // 
        // Backup1
        // 
        Backup1.AutoSize = true;
        Backup1.Location = new System.Drawing.Point(412, 18);
        Backup1.Name = "Backup1";
        Backup1.Size = new System.Drawing.Size(30, 16);
        Backup1.TabIndex = 3;
        Backup1.Text = "1";
        Backup1.UseVisualStyleBackColor = true;
        Backup1.CheckedChanged += allBackup_CheckedChanged;
        // 
        // withoutPlugin
        // 
        withoutPlugin.AutoSize = true;
        withoutPlugin.Location = new System.Drawing.Point(520, 41);
        withoutPlugin.Name = "withoutPlugin";
        withoutPlugin.Size = new System.Drawing.Size(55, 16);
        withoutPlugin.TabIndex = 2;
        withoutPlugin.Text = "Plugin";
        withoutPlugin.UseVisualStyleBackColor = true;
        // 
        // withoutDb
        // 
        withoutDb.AutoSize = true;
        withoutDb.Location = new System.Drawing.Point(448, 41);
        withoutDb.Name = "withoutDb";
        withoutDb.Size = new System.Drawing.Size(40, 16);
        withoutDb.TabIndex = 2;
        withoutDb.Text = "DB";
        withoutDb.UseVisualStyleBackColor = true;
        // 
        // withoutConf
        // 
        withoutConf.AutoSize = true;
        withoutConf.Location = new System.Drawing.Point(370, 42);
        withoutConf.Name = "withoutConf";
        withoutConf.Size = new System.Drawing.Size(46, 16);
        withoutConf.TabIndex = 2;
        withoutConf.Text = "conf";
        withoutConf.UseVisualStyleBackColor = true;
        // 
        // allBackup
        // 
        allBackup.AutoSize = true;
        allBackup.Location = new System.Drawing.Point(370, 18);
        allBackup.Name = "allBackup";
        allBackup.Size = new System.Drawing.Size(36, 16);
        allBackup.TabIndex = 2;
        allBackup.Text = "全";
        allBackup.UseVisualStyleBackColor = true;
        allBackup.CheckedChanged += allBackup_CheckedChanged;
        // 
        // autoClose
        // 
        autoClose.AutoSize = true;
        autoClose.Location = new System.Drawing.Point(146, 41);
        autoClose.Name = "autoClose";
        autoClose.Size = new System.Drawing.Size(122, 16);
        autoClose.TabIndex = 1;
        autoClose.Text = "終了したら自動終了";
        autoClose.UseVisualStyleBackColor = true;
        // 
        // autoshutdown
        // 
        autoshutdown.AutoSize = true;
        autoshutdown.Location = new System.Drawing.Point(6, 41);
        autoshutdown.Name = "autoshutdown";
        autoshutdown.Size = new System.Drawing.Size(134, 16);
        autoshutdown.TabIndex = 1;
        autoshutdown.Text = "終了したらシャットダウン";
        autoshutdown.UseVisualStyleBackColor = true;
        // 
        // autoStart
        // 
        autoStart.AutoSize = true;
        autoStart.Location = new System.Drawing.Point(6, 18);
        autoStart.Name = "autoStart";
        autoStart.Size = new System.Drawing.Size(72, 16);
        autoStart.TabIndex = 0;
        autoStart.Text = "自動開始";
        autoStart.UseVisualStyleBackColor = true;
        // 
        // groupBox23
        // 
        groupBox23.Controls.Add(message_setting);
        groupBox23.Location = new System.Drawing.Point(8, 6);
        groupBox23.Name = "groupBox23";
        groupBox23.Size = new System.Drawing.Size(593, 249);
        groupBox23.TabIndex = 5;
        groupBox23.TabStop = false;
        groupBox23.Text = "いろんなメッセージの変更";
        // 
        // message_setting
        // 
        message_setting.AllowUserToAddRows = false;
        message_setting.AllowUserToDeleteRows = false;
        message_setting.AllowUserToResizeRows = false;
        message_setting.BackColorFromImage = false;
        message_setting.backImage = null;
        message_setting.BackImageLayout = GartaRex.CustImageLayout.None;
        message_setting.backImageluminance = 0.5F;
        message_setting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        message_setting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3 });
        message_setting.Location = new System.Drawing.Point(6, 18);
        message_setting.MultiSelect = false;
        message_setting.Name = "message_setting";
        message_setting.RowHeadersVisible = false;
        message_setting.RowTemplate.Height = 21;
        message_setting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        message_setting.Size = new System.Drawing.Size(581, 225);
        message_setting.TabIndex = 3;
        message_setting.wallImageEnable = false;
        // 
        // dataGridViewTextBoxColumn2
        // 
        dataGridViewTextBoxColumn2.HeaderText = "項目";
        dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
        dataGridViewTextBoxColumn2.ReadOnly = true;
        dataGridViewTextBoxColumn2.Width = 150;
        // 
        // dataGridViewTextBoxColumn3
        // 
        dataGridViewTextBoxColumn3.HeaderText = "メッセージ";
        dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
        dataGridViewTextBoxColumn3.Width = 400;
        // 
        // panel1
        // 
        panel1.Controls.Add(wikiLinkLabel9);
        panel1.Controls.Add(button_cancel);
        panel1.Controls.Add(button_ok);
        panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        panel1.Location = new System.Drawing.Point(0, 434);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(617, 38);
        panel1.TabIndex = 52;
        // 
        // wikiLinkLabel9
        // 
        wikiLinkLabel9.AutoSize = true;
        wikiLinkLabel9.ContentTitle = "設定-基本";
        wikiLinkLabel9.Location = new System.Drawing.Point(8, 11);
        wikiLinkLabel9.Name = "wikiLinkLabel9";
        wikiLinkLabel9.Size = new System.Drawing.Size(17, 12);
        wikiLinkLabel9.TabIndex = 58;
        wikiLinkLabel9.TabStop = true;
        wikiLinkLabel9.Text = "？";
        // 
        // button_cancel
        // 
        button_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        button_cancel.Location = new System.Drawing.Point(452, 6);
        button_cancel.Name = "button_cancel";
        button_cancel.Size = new System.Drawing.Size(75, 23);
        button_cancel.TabIndex = 1;
        button_cancel.Text = "Cancel";
        button_cancel.UseVisualStyleBackColor = true;
        // 
        // button_ok
        // 
        button_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
        button_ok.Location = new System.Drawing.Point(533, 6);
        button_ok.Name = "button_ok";
        button_ok.Size = new System.Drawing.Size(75, 23);
        button_ok.TabIndex = 0;
        button_ok.Text = "OK";
        button_ok.UseVisualStyleBackColor = true;
        // 
        // dataGridViewTextBoxColumn1
        // 
        dataGridViewTextBoxColumn1.HeaderText = "色をつける対象";
        dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        dataGridViewTextBoxColumn1.ReadOnly = true;
        dataGridViewTextBoxColumn1.Width = 200;
        // 
        // SettingColor
        // 
        AcceptButton = button_ok;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = button_cancel;
        ClientSize = new System.Drawing.Size(617, 472);
        ControlBox = false;
        Controls.Add(tabControl1);
        Controls.Add(panel1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SettingColor";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "設定";
        Load += SettingColor_Load;
        GroupBox26.ResumeLayout(false);
        GroupBox26.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)autocolor_Brightness_r).EndInit();
        ((System.ComponentModel.ISupportInitialize)PictureBox5).EndInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_Chroma_r).EndInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_HueInc_r).EndInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_Brightness_const).EndInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_Chroma_const).EndInit();
        ((System.ComponentModel.ISupportInitialize)autocolor_HueInc_const).EndInit();
        tabControl1.ResumeLayout(false);
        tabPage8.ResumeLayout(false);
        tabPage8.PerformLayout();
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        castInfoList_MenuStrip.ResumeLayout(false);
        tabPage4.ResumeLayout(false);
        tabPage4.PerformLayout();
        groupBox4.ResumeLayout(false);
        groupBox4.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)wallImageluminance).EndInit();
        tabPage1.ResumeLayout(false);
        tabPage1.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)bufferedDataGridView1).EndInit();
        contextMenuStrip1.ResumeLayout(false);
        tabPage2.ResumeLayout(false);
        tabPage2.PerformLayout();
        groupBox16.ResumeLayout(false);
        groupBox16.PerformLayout();
        groupBox14.ResumeLayout(false);
        groupBox14.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nameRegistlimit).EndInit();
        ((System.ComponentModel.ISupportInitialize)nameRegistLength).EndInit();
        tabPage5.ResumeLayout(false);
        groupBox12.ResumeLayout(false);
        groupBox12.PerformLayout();
        groupBox11.ResumeLayout(false);
        groupBox11.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)limitCommentLen).EndInit();
        ((System.ComponentModel.ISupportInitialize)limitCommentTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)limitCommentCount).EndInit();
        ((System.ComponentModel.ISupportInitialize)limitCommentSec).EndInit();
        ((System.ComponentModel.ISupportInitialize)NGShareLineWitdh).EndInit();
        ((System.ComponentModel.ISupportInitialize)wrapLineCount).EndInit();
        ((System.ComponentModel.ISupportInitialize)wrapLineSpace).EndInit();
        groupBox10.ResumeLayout(false);
        groupBox10.PerformLayout();
        tabPage6.ResumeLayout(false);
        tabPage6.PerformLayout();
        GroupBox27.ResumeLayout(false);
        GroupBox27.PerformLayout();
        tabPage9.ResumeLayout(false);
        tabPage9.PerformLayout();
        GroupBox30.ResumeLayout(false);
        GroupBox30.PerformLayout();
        groupBox8.ResumeLayout(false);
        groupBox8.PerformLayout();
        GroupBox13.ResumeLayout(false);
        GroupBox13.PerformLayout();
        tabPage7.ResumeLayout(false);
        tabPage7.PerformLayout();
        groupBox7.ResumeLayout(false);
        groupBox7.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)NoticeMessages_term).EndInit();
        groupBox9.ResumeLayout(false);
        groupBox9.PerformLayout();
        tabPage3.ResumeLayout(false);
        tabPage3.PerformLayout();
        groupBox17.ResumeLayout(false);
        groupBox17.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)comment1_Delay).EndInit();
        contextMenuStrip2.ResumeLayout(false);
        groupBox6.ResumeLayout(false);
        groupBox6.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)chikuwa_interval).EndInit();
        tabPage10.ResumeLayout(false);
        tabPage10.PerformLayout();
        groupBox18.ResumeLayout(false);
        groupBox18.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)ext_icon).EndInit();
        tabPage11.ResumeLayout(false);
        tabPage11.PerformLayout();
        tabPage12.ResumeLayout(false);
        tabPage12.PerformLayout();
        groupBox19.ResumeLayout(false);
        groupBox19.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)chat_premium_gv).EndInit();
        tabPage13.ResumeLayout(false);
        groupBox20.ResumeLayout(false);
        groupBox20.PerformLayout();
        groupBox22.ResumeLayout(false);
        groupBox22.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)userManage_queryCount).EndInit();
        ((System.ComponentModel.ISupportInitialize)userManage_queryTerm).EndInit();
        tabPage14.ResumeLayout(false);
        tabPage14.PerformLayout();
        Cloudbackup.ResumeLayout(false);
        Cloudbackup.PerformLayout();
        groupBox23.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)message_setting).EndInit();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        ResumeLayout(false);
    }
}
