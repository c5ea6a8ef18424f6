/*
 * A Windows Forms settings dialog. The constructor stores the plugin host, the AppSetting and the
 * Ext_tools object, builds the designer controls, and then prepares the sample dictionary, the
 * list of broadcaster-only controls and the border-style choices. On Load it runs load_setting and
 * PaintPreView, then sets the allowRelVerup combo from whether a marker file exists in the
 * configuration folder. switchBroadCaster reads the BroadCasterMode toggle and adds or removes
 * eight tab pages while showing or hiding four other controls, so the tabs and the controls always
 * match the same toggle. The isConnecting property keeps the AddMode check box disabled while a
 * connection is flagged. The nested msgtype and _chattest types describe the sample comments whose
 * colours and font the dialog edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using valrodexPlugin2;

namespace nicoView2
{
    public partial class SettingColor : Form
    {
        /// <summary>
        /// Sample rows keyed by string. The constructor creates it empty, so it is never null after
        /// construction and starts with no entries.
        /// </summary>
        Dictionary<string, _chattest> _chats;
        public Size OrgChatSize;
        private IPluginHost _host;
        private AppSetting _setting;
        private Ext_tools _ext_tool;
        /// <summary>
        /// Four readable option labels: default, user-specified, plugin, and do not open. Any code
        /// that maps a selected index back to a meaning depends on this order.
        /// </summary>
        private string[] browserSelect = new string[] { "デフォルト", "ユーザ指定", "プラグイン", "開かない" };
        /// <summary>
        /// Controls that belong to broadcaster mode only. switchBroadCaster sets the Visible
        /// property of each one to the BroadCasterMode state. The array is filled in the
        /// constructor after InitializeComponent.
        /// </summary>
        private Control[] BroadCasterItems;
        Queue<SolidBrush> _samplebrushs = new Queue<SolidBrush>();
        /// <summary>
        /// Backing field for isConnecting. Write it through the property so that the AddMode check
        /// box stays in step with it.
        /// </summary>
        private bool _isConnecting;

        private IContainer components;
        /// <summary>
        /// The internal and private control fields from here down are the form's widgets. Several
        /// of them are used directly in this file: AddMode, allowRelVerup, cvCellBorderStyle,
        /// BroadCasterMode, groupBox3, groupBox6, userManage_comumember, use_chikuwa and tabPage6
        /// to tabPage14 (tabPage8 excepted).
        /// </summary>
        internal GroupBox GroupBox26;
        internal Label Label50;
        internal Button Button47;
        internal Button Button46;
        internal PictureBox PictureBox5;
        internal TextBox TextBox6;
        internal TextBox TextBox4;
        internal TextBox TextBox2;
        internal TextBox TextBox5;
        internal TextBox TextBox3;
        internal TextBox TextBox1;
        internal Label Label98;
        internal Label Label95;
        internal Label Label92;
        internal Label Label97;
        internal Label Label94;
        internal Label Label91;
        internal Label Label96;
        internal Label Label93;
        internal Label Label90;
        internal TrackBar autocolor_Brightness_r;
        internal TrackBar autocolor_Chroma_r;
        internal TrackBar autocolor_HueInc_r;
        internal TrackBar autocolor_Brightness_const;
        internal TrackBar autocolor_Chroma_const;
        internal TrackBar autocolor_HueInc_const;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Panel panel1;
        internal CheckBox Color_NameColor;
        private Button button_cancel;
        private Button button_ok;
        private GartaRex.BufferedDataGridView bufferedDataGridView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 色変更ToolStripMenuItem;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn Column1;
        private CheckBox color_NoUsechatColor;
        private ToolStripMenuItem 文字色ToolStripMenuItem;
        private ToolStripMenuItem 背景色を透明にするToolStripMenuItem;
        private GroupBox groupBox2;
        private RadioButton optList;
        private RadioButton optFile;
        private ComboBox selcolor;
        internal Button btnWrite;
        private ToolTip toolTip1;
        internal Button btlLoad;
        private GroupBox groupBox3;
        private cls.dragListBox castInfoList;
        private Button button2;
        private Label label1;
        private TabPage tabPage4;
        private CheckBox UseWallImage;
        private GroupBox groupBox4;
        private TextBox wallImage;
        private Panel panel2;
        private Button button3;
        private Label label3;
        private Label label2;
        private ComboBox wallImageImageLayout;
        private Panel wallBackColor;
        private Label label4;
        private NumericUpDown wallImageluminance;
        private Label label5;
        private CheckBox wallBackColorFromImage;
        private TabPage tabPage5;
        private Label label9;
        private NumericUpDown wrapLineSpace;
        private NumericUpDown wrapLineCount;
        private Label label8;
        private Label label7;
        /// <summary>
        /// Enabled only while isConnecting is false. The isConnecting setter turns it off and back
        /// on.
        /// </summary>
        private CheckBox AddMode;
        private TabPage tabPage6;
        private CheckBox fitMaximumHeight;
        internal GroupBox GroupBox27;
        internal TextBox AutoExtend_NG;
        internal Label Label76;
        internal TextBox AutoExtend_OK;
        internal Label Label75;
        internal CheckBox AutoExtend_NotifyVoice;
        internal CheckBox AutoExtend_Notify;
        internal CheckBox AutoExtend_OK_Disable;
        internal CheckBox AutoExtend_use;
        private TabPage tabPage7;
        internal GroupBox GroupBox30;
        private GroupBox groupBox8;
        internal Label Label116;
        internal CheckBox DispInfoLast1Min_rank;
        internal TextBox DispInfoLast1Min_rank_cmd;
        internal TextBox DispInfoLast1Min_rank_detail2;
        internal Label Label114;
        internal TextBox DispInfoLast1Min_rank_title;
        internal Label Label117;
        internal TextBox DispInfoLast1Min_rank_detail1;
        internal Label Label115;
        internal Button Button12;
        internal TextBox DispInfoLast1Min_owner_template;
        internal Label Label80;
        internal CheckBox DispInfoLast1Min;
        internal GroupBox GroupBox13;
        private TextBox Owner_notify_extended_template;
        private CheckBox Owner_notify_extended;
        internal CheckBox NoDispExtend;
        internal CheckBox Owner_notifyVoice;
        internal CheckBox Owner_notify_5min;
        internal CheckBox Owner_notify_4min;
        internal CheckBox Owner_notify_3min;
        internal CheckBox Owner_notifyTemplate_perm;
        internal CheckBox Owner_notify_2min;
        internal CheckBox Owner_notify_1min;
        internal TextBox Owner_notifyTemplate;
        internal Label Label30;
        internal Label Label29;
        internal CheckBox Owner_notify;
        private GroupBox groupBox6;
        private TextBox chikuwa_template;
        private CheckBox chikuwa_unei;
        private Label label10;
        private Label label11;
        private NumericUpDown chikuwa_interval;
        private CheckBox use_chikuwa;
        private GroupBox groupBox7;
        private Button button7;
        private Label label12;
        private Label label13;
        private NumericUpDown NoticeMessages_term;
        private CheckBox NoticeMessages_use;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private TextBox NoticeMessages_name;
        private TextBox NoticeMessages_command;
        private TextBox NoticeMessages_message;
        private ComboBox NoticeMessages_index;
        private GroupBox groupBox9;
        private CheckBox NG_listener;
        private TextBox NG_caster_msg;
        private CheckBox NG_caster;
        private TextBox NG_listener_msg;
        private Label label19;
        private Label label18;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private TextBox chat_first;
        private Label label6;
        private GroupBox groupBox12;
        private CheckBox dispUserid;
        private CheckBox dispProfileName;
        private TabPage tabPage2;
        private GroupBox groupBox14;
        private CheckBox nameColorRegist;
        private CheckBox nameRegist;
        private CheckBox listenCastCheck;
        private CheckBox userManage_NoPreLoad;
        private TextBox listenCastCheckDisp;
        private Label label20;
        private CheckBox showLastupdate;
        private CheckBox userManage_comumember;
        internal CheckBox autocolor_newlistener;
        private GroupBox groupBox16;
        private Label label22;
        private CheckBox AnonymouseAutoName;
        private TextBox AnonymouseAutoName_template;
        private Label label23;
        private TabPage tabPage8;
        private CheckBox useEndTimeListener;
        private TextBox assistName;
        private Label label24;
        private ComboBox progressPosition;
        private Label label25;
        private CheckBox nicolive_play;
        private CheckBox color_chat_Nouse;
        private TextBox addName184;
        private Label label27;
        private Label label26;
        private NumericUpDown nameRegistLength;
        private Label label31;
        private Label label28;
        private TabPage tabPage3;
        private GroupBox groupBox17;
        private Button coid_del;
        private Button coid_add;
        private TextBox coid;
        private Label label35;
        private Label label34;
        private ListBox comment1_community;
        private TextBox comment1_getCommand;
        private Label label33;
        private Label label32;
        private TextBox comment1_getMessage;
        private CheckBox comment1_get;
        private Button addcur;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 削除ToolStripMenuItem;
        private TabPage tabPage9;
        private sub.WikiLinkLabel wikiLinkLabel9;
        private CheckBox nameRegistLock;
        private CheckBox MultiConnectNotUse;
        private TabPage tabPage10;
        private CheckBox ext_disp_menu;
        private GroupBox groupBox18;
        private CheckBox ext_disp_icon;
        private Button button8;
        private TextBox ext_ExeParameter;
        private TextBox ext_IconPath;
        private TextBox ext_title;
        private ComboBox ext_no;
        private CheckBox ext_enabled;
        private Label label40;
        private Label label39;
        private Label label38;
        private CheckBox ext_OnComment;
        private CheckBox ext_OnChange;
        private CheckBox ext_OnExtended;
        private Label label37;
        private Label label36;
        private CheckBox ext_OnStart;
        private Button btnext_exePath;
        private Button button10;
        private Button button9;
        private Label label42;
        private Button btnext_IconPath;
        private TextBox ext_exePath;
        private Label label41;
        private TextBox ext_description;
        private CheckBox ext_use_cmd;
        private PictureBox ext_icon;
        private CheckBox ext_disp_chatmenu;
        private NumericUpDown comment1_Delay;
        private Label label43;
        private CheckBox liteMode;
        private ContextMenuStrip castInfoList_MenuStrip;
        private ToolStripMenuItem 表示ToolStripMenuItem;
        private Label label44;
        /// <summary>
        /// Load sets its index to 1 when allowRelVerup.txt exists in the configuration folder and
        /// to 0 otherwise, so the combo must hold at least two items.
        /// </summary>
        private ComboBox allowRelVerup;
        private Button button11;
        private Label label45;
        internal ListView shortcutlist;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private NumericUpDown NGShareLineWitdh;
        private CheckBox NoNGShareLevelColor;
        private Label label46;
        private TabPage tabPage11;
        private CheckBox DuplicateActive;
        private CheckBox NotUseQuickStartup;
        private Label label47;
        private TabPage tabPage12;
        private GroupBox groupBox19;
        private TextBox DataPath;
        private Label label48;
        private Button DataPathBtn;
        private Label label49;
        private Button PluginPathbtn;
        private TextBox PluginPath;
        private Label label51;
        private Button AppDataPathBtn;
        private TextBox AppDataPath;
        private Label label52;
        private Button IconCachePathBtn;
        private TextBox IconCachePath;
        private Label label53;
        private Button skinPathBtn;
        private TextBox skinPath;
        private GartaRex.BufferedDataGridView chat_premium_gv;
        private TextBox chat_NoDispunei;
        private GroupBox groupBox20;
        private Label label54;
        private Label label55;
        private DataGridViewTextBoxColumn Premium_textBox;
        private DataGridViewTextBoxColumn premiumText_TextBox;
        private Label label57;
        private TextBox nameRegistNG;
        private Button button13;
        private TextBox nameRegistRule;
        private Label label58;
        private NumericUpDown nameRegistlimit;
        private Label label59;
        private TextBox textBox7;
        private Label label60;
        private TabPage tabPage13;
        private GroupBox groupBox22;
        private NumericUpDown userManage_queryTerm;
        private NumericUpDown userManage_queryCount;
        private Label label66;
        private Label label67;
        private Button button15;
        private RadioButton uneiCmd;
        private RadioButton exe_radio;
        private RadioButton normCmd;
        private CheckBox chat_dispunei;
        private TextBox dispBSPComment;
        private Label label56;
        private GroupBox groupBox1;
        private Label fontset;
        private Label label68;
        private TabPage tabPage14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        internal GartaRex.BufferedDataGridView message_setting;
        private GroupBox groupBox23;
        private CheckBox LineFeedNG;
        private CheckBox CommentUseToolTip;
        private NumericUpDown limitCommentCount;
        private Label label71;
        private Label label70;
        private Label label69;
        private NumericUpDown limitCommentSec;
        private CheckBox ssblock;
        private CheckBox dblclickEdit;
        private Label label72;
        private CheckBox useUrlShorter;
        private CheckBox useAlternationRowColor;
        private RadioButton chat_lastAll;
        private RadioButton chat_last1000;
        private RadioButton radioButton1;
        private CheckBox useUsrTexColor;
        private CheckBox showHandleChange;
        private CheckBox noUseNext;
        private ComboBox localeDisp;
        private Label label73;
        private CheckBox useIchibaDetail;
        private Label label74;
        private Label label77;
        private NumericUpDown limitCommentLen;
        private TextBox remoteOffKeyword;
        private Label label78;
        private CheckBox remoteOffExtend;
        private CheckBox remoteOffPermitUser_unei;
        private Label label79;
        private Label label81;
        private Label label82;
        private CheckBox useCustomPath;
        private CheckBox useCloudbackup;
        private GroupBox Cloudbackup;
        private Label label83;
        private CheckBox Backup5;
        private CheckBox Backup4;
        private CheckBox Backup3;
        private CheckBox Backup2;
        private CheckBox Backup1;
        private CheckBox allBackup;
        private CheckBox autoClose;
        private CheckBox autoshutdown;
        private CheckBox autoStart;
        private CheckBox miniBackup;
        private Label label84;
        private CheckBox withoutPlugin;
        private CheckBox withoutDb;
        private CheckBox withoutConf;
        private LinkLabel linkLabel1;
        private Label label85;
        private Button button1;
        private CheckBox Color_NameColor_only;
        private ToolStripMenuItem フォントToolStripMenuItem;
        private CheckBox noUseHistry;
        private ToolStripMenuItem 破線の色ToolStripMenuItem;
        private CheckBox NoticeMessages_enable;
        private Label label86;
        private CheckBox NoticeMessages_multi;
        /// <summary>
        /// Its Checked value is the single switch that switchBroadCaster reads for both the tab
        /// pages and the BroadCasterItems controls.
        /// </summary>
        private sub.ToggleSwitch BroadCasterMode;
        private Label BroadCasterMode_Label;
        private CheckBox savefont;
        private Label label87;
        /// <summary>
        /// Filled in the constructor with the names of DataGridViewCellBorderStyle, minus Custom.
        /// The items are plain strings, not enum values.
        /// </summary>
        private ComboBox cvCellBorderStyle;
        private Label label88;
        private Label label89;
        private HScrollBar DispInfoLast1Min_delay;
        private Label DispInfoLast1Min_delay_sec;
        private Label DispInfoLast1Min_delay_min;
        private Label label99;
        private NumericUpDown limitCommentTime;
        private Label label100;
        private CheckBox limitCommentTimeNotify;
        private CheckBox newStyle;
        private ComboBox webServiceMethod;
        private Label label101;
        private Label label102;
        private CheckBox webServiceResponse;
        private CheckBox bouyomiDefaultOff;

        /// <summary>
        /// The three arguments are stored before InitializeComponent, so they are already set if
        /// anything during control creation reads them.
        /// </summary>
        public SettingColor(IPluginHost host, AppSetting setting, Ext_tools tool)
        {
            this._setting = setting;
            this._host = host;
            this._ext_tool = tool;
            InitializeComponent();
            // Starts empty. Nothing is added to it here.
            _chats = new Dictionary<string, _chattest>();
            // This must come after InitializeComponent. An array initializer copies the references
            // the fields hold at that moment, so building it earlier would store nulls, and the
            // later Visible loop in switchBroadCaster would throw.
            BroadCasterItems = new Control[] { this.groupBox3, this.userManage_comumember, this.use_chikuwa, groupBox6 };

            // Enum.GetNames returns every member name of the enum as a string, in the enum's value
            // order.
            var Names = Enum.GetNames(typeof(DataGridViewCellBorderStyle));
            // Clearing first removes any items already in the combo, so each border-style name
            // appears exactly once.
            this.cvCellBorderStyle.Items.Clear();
            // Custom is filtered out, so it cannot be chosen. Each remaining name can later be
            // turned back into the enum with Enum.Parse on the selected text.
            this.cvCellBorderStyle.Items.AddRange(Names
                .Where(c => !c.Equals("Custom"))
                .ToArray()
            );
        }

        /// <summary>
        /// For each listed page, the current Checked value decides whether it is added or removed.
        /// When a page is re-added, TabControl appends it at the end of the tab strip. After the
        /// toggle goes off and on, these pages therefore follow the tabs that stayed, in the order
        /// of these calls.
        /// </summary>
        private void switchBroadCaster()
        {
            // タブの切り替え
            tabControlEdit(BroadCasterMode.Checked, this.tabPage6);
            // Each call is a no-op if the page is already in the wanted state, so calling
            // switchBroadCaster repeatedly with the same toggle value changes nothing.
            tabControlEdit(BroadCasterMode.Checked, this.tabPage7);
            tabControlEdit(BroadCasterMode.Checked, this.tabPage9);
            tabControlEdit(BroadCasterMode.Checked, this.tabPage10);
            tabControlEdit(BroadCasterMode.Checked, this.tabPage11);
            tabControlEdit(BroadCasterMode.Checked, this.tabPage12);
            tabControlEdit(BroadCasterMode.Checked, this.tabPage13);
            tabControlEdit(BroadCasterMode.Checked, this.tabPage14);

            // Visibility is used here rather than removal, because these controls sit inside other
            // containers and keep their place in the layout.
            foreach (Control c in BroadCasterItems)
            {
                c.Visible = BroadCasterMode.Checked;
            }
        }

        /// <summary>
        /// Adds tab to tabControl1 when add is true and removes it when add is false. The Contains
        /// checks make each direction idempotent, so a page is never added twice. A removed page is
        /// still held by its field, so it can be re-added later with its child controls and their
        /// values unchanged.
        /// </summary>
        private void tabControlEdit(bool add, TabPage tab)
        {
            if (add)
            {
                // Without this check, a second add of a page that is already present would be
                // attempted on every call.
                if (!this.tabControl1.Controls.Contains(tab))
                {
                    tabControl1.Controls.Add(tab);
                }
            }
            else
            {
                if (this.tabControl1.Controls.Contains(tab))
                {
                    tabControl1.Controls.Remove(tab);
                }
            }
        }

        /// <summary>
        /// Reading it returns only the stored flag. Setting it also changes AddMode.Enabled to the
        /// inverse of the new value. For example, setting true greys out AddMode, and setting false
        /// enables it again.
        /// </summary>
        public bool isConnecting
        {
            get
            {
                return _isConnecting;
            }
            set
            {
                _isConnecting = value;
                // The setter applies the Enabled state every time, even when the value does not
                // change, so it can resynchronize AddMode after anything else has touched it.
                if (_isConnecting)
                {
                    this.AddMode.Enabled = false;
                }
                else
                {
                    this.AddMode.Enabled = true;
                }
            }

        }

        /// <summary>
        /// The allowRelVerup choice depends only on whether allowRelVerup.txt exists under
        /// Program.ConfigPath. The file's contents are not read.
        /// </summary>
        private void SettingColor_Load(object sender, EventArgs e)
        {
            load_setting();
            PaintPreView();
            var file = Path.Combine(Program.ConfigPath, "allowRelVerup.txt");
            // An existing file selects the second entry, and a missing file selects the first.
            // Assigning SelectedIndex beyond the item count throws ArgumentOutOfRangeException.
            if (File.Exists(file))
            {
                this.allowRelVerup.SelectedIndex = 1;
            }
            else
            {
                this.allowRelVerup.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Kind of comment a colour sample stands for.
        /// </summary>
        public enum msgtype
        {
            normal,
            unei,
            nushi,
            system
        }

        /// <summary>
        /// One sample row of the colour grid: its text, which of its colours and font may be
        /// edited, and the colours and font chosen so far.
        /// </summary>
        public class _chattest
        {
            /// <summary>
            /// Sample text shown for this row.
            /// </summary>
            public string Message;
            public msgtype type;
            /// <summary>
            /// When false, the row's text colour is not meant to be changed. back_Enable and
            /// font_Enable play the same role for the background colour and the font.
            /// </summary>
            public bool fore_Enable;
            public bool back_Enable;
            public Color forecolor;
            public Color backcolor;
            public bool font_Enable;
            public Font font;

            /// <summary>
            /// Assigns each argument to the field of the same name without checks. Color is a
            /// struct, so forecolor and backcolor are copied. The Font is stored as a reference and
            /// stays shared with the caller, so disposing it elsewhere also affects this row.
            /// </summary>
            public _chattest(string message, msgtype type, bool fore_Enable, bool back_Enable, Color forecolor, Color backcolor, bool font_Enable, Font font)
            {
                this.Message = message;
                this.type = type;
                this.fore_Enable = fore_Enable;
                this.back_Enable = back_Enable;
                this.forecolor = forecolor;
                this.backcolor = backcolor;
                this.font_Enable = font_Enable;
                this.font = font;
            }
        }
    }
}
