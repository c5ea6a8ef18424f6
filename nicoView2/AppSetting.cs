/*
 * Settings live as public fields and are saved and loaded by reflection. A new AppSetting starts
 * with null strings set to "". Load then reads config.xml over those values, and CheckDefault
 * fills what is still missing. Save writes the object back out. SaveFields and LoadFields pick the
 * same fields in the same way, so anything written can be read back. AppSetting2 reuses LoadFields
 * for its own small file. CheckDefault works out folders from ConfigPath, so that must be set
 * before it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using GartaRex;

namespace nicoView2
{
    /// <summary>
    /// The program's settings (config.xml). Every public field is one setting: it is written as
    /// an element of the same name, as text where its type converts to and from a string
    /// (numbers, flags, colours, fonts, points, sizes, enums) and through XmlSerializer otherwise
    /// (arrays and lists). The class is also [Serializable] for the old config.bin.
    /// </summary>
    [Serializable]
    public class AppSetting
    {
        #region 基本・パス
        /// <summary>
        /// XmlIgnore keeps this field out of Fields, so it is never written or read. It is also
        /// skipped by the constructor's loop and stays null until a caller sets it.
        /// </summary>
        [XmlIgnore]
        public string ConfigPath;
        /// <summary>
        /// The constructor leaves these empty, and CheckDefault fills them with folders. A path
        /// read from the file is kept as it is.
        /// </summary>
        public string DataPath, PluginPath, AppDataPath, IconCachePath, skinPath;
        public string appBasePath, configBasePath;
        public int CustomPathMode;
        public bool useCustomPath;
        public bool liteMode, NotUseQuickStartup, DuplicateActive, MultiConnectNotUse, BroadCasterMode;
        public bool nicolive_play, noUseHistry, ssblock, dblclickEdit, useEndTimeListener, newStyle;
        public bool NoLogSave, NoUserInfoSave, NoUse_errorRepo;
        /// <summary>
        /// LoadFields skips elements the file lacks, so an older file without useNG leaves this
        /// true.
        /// </summary>
        public bool useNG = true;
        public string assistName, lastLive;
        /// <summary>
        /// An enum has a text converter, so it is written as the member name, such as "Center".
        /// </summary>
        public ProgressPosition progressPosition = ProgressPosition.Center;
        public int usePlugin;
        public bool PluginGroup;
        /// <summary>
        /// A list has no string-to-value converter, so it goes through XmlSerializer, nested inside
        /// a &lt;ExcludePlugins&gt; element.
        /// </summary>
        public List<PluginSelector> ExcludePlugins = new List<PluginSelector>();
        public BrowserSelect openBrowser_chatLink, openBrowser_comupage;
        #endregion

        #region ウインドウ
        /// <summary>
        /// Point and Size are value types, never null, so they are always written. A Size comes out
        /// as text like "800, 600".
        /// </summary>
        public Point frmLocation;
        public Size frmSize = new Size(800, 600);
        public int comment_height = 100;
        public bool dispTop, hideTaskBar, hideTray, permWindowTitle, window_Areamax, toolstrip_bottom, useTabswitch;
        public bool AutoConnect, userlist_autoOpen, chatwindow_autoOpen, InComWindow, window_info;
        public DockStyle menustrip_dock = DockStyle.Top;
        /// <summary>
        /// The constructor only replaces null strings, not arrays. This stays null and is left out
        /// of the file until something sets it.
        /// </summary>
        public string[] toolstripIndex;
        public Point datamanage_location, logview_location;
        public Size datamanage_size, logview_size;
        public int MinCastInfoLines = 1;
        public bool style_list;
        public string style_back, style_fore;
        #endregion

        #region コメント表示
        public bool AddMode, fitMaximumHeight, wrapLine, chat_hidehtml, chat_dispunei, LineFeedNG, CommentUseToolTip;
        public bool chat_last1000 = true, chat_lastAll;
        public bool dispUserid, dispProfileName, NoNGShareLevelColor, NameAutoGet, ThumbAutoGet;
        public int wrapLineCount, wrapLineSpace, NGShareLineWitdh = 1, NGShareLevel, localeDisp, limitCommentLen = 60;
        public string chat_first, dispBSPComment, addName184;
        /// <summary>
        /// If this is null, CheckDefault puts back an empty array.
        /// </summary>
        public string[] chat_NoDispunei = new string[0];
        public string[] chat_premium = new string[0];
        public ChatDispLevel dispLevel;
        public NgAction ngAction;
        /// <summary>
        /// Fonts start null and are not written until set. Once set, FontConverter writes them as
        /// text.
        /// </summary>
        public Font chat_font, comment_font, info_font;
        public bool chat_184;
        public string chatwin_name;
        public int AutoSelects;
        /// <summary>
        /// limitCommentCount starts at 2, as in AppSetting2, so copying from config2.xml never
        /// turns a missing value into 0.
        /// </summary>
        public int limitCommentSec, limitCommentCount = 2, limitCommentTime;
        public bool limitCommentTimeNotify, useUrlShorter;
        public bool useIchibaDetail, bouyomiDefaultOff, showHandleChange, noUseNext;
        #endregion

        #region 色・壁紙
        public bool color_NoUsechatColor, color_chat_Nouse, useUsrTexColor, savefont, useAlternationRowColor;
        public bool Color_NameColor, Color_NameColor_only, autocolor_newlistener;
        public int autocolor_HueInc_const = 120, autocolor_HueInc_r = 50;
        public int autocolor_Chroma_const = 50, autocolor_Chroma_r = 18;
        public int autocolor_Brightness_const = 82, autocolor_Brightness_r = 25;
        // Back colours take the dialog's sample colours; text colours are black (an empty colour
        // draws no text at all under Mono).
        public Color color_chatrev = Color.PaleTurquoise, color_chatrevChar = Color.Black;
        public Color color_unei = Color.Plum, color_uneiChar = Color.Black;
        public Color color_master = Color.SlateBlue, color_masterChar = Color.Black;
        public Color color_system = Color.Lavender, color_systemChar = Color.Black;
        public Color color_NG = Color.DeepPink, color_grid = Color.Black, color_normal = Color.Black, mypostColor = Color.Black;
        public Color color_NameColor_user = Color.Black, color_NameColor_master = Color.Black, color_forigner = Color.Black;
        public Color color_chat_b = Color.White, color_chat_f = Color.Black, color_chat_arena = Color.White, color_chat_arena_f = Color.Black;
        public Color color_AlternationRow = Color.AntiqueWhite;
        public Font Color_NameColor_user_font, Color_NameColor_master_font;
        public DataGridViewCellBorderStyle cvCellBorderStyle = DataGridViewCellBorderStyle.Single;
        public bool NotUseWallImage = true, wallBackColorFromImage;
        public string wallImage;
        public CustImageLayout wallImageImageLayout = CustImageLayout.Center;
        /// <summary>
        /// The invariant conversion keeps this as "1" or "0.5" whatever the machine's culture, so a
        /// comma decimal separator never gets into the file.
        /// </summary>
        public float wallImageluminance = 1f;
        public Color wallBackColor = Color.White;
        #endregion

        #region 主・運営コメント
        public bool AutoExtend_use, AutoExtend_Notify, AutoExtend_NotifyVoice, AutoExtend_OK_Disable;
        public string AutoExtend_OK, AutoExtend_NG;
        public bool Owner_notify, Owner_notify_NoDispExtend, Owner_notify_Template_perm, Owner_notify_bouyomi, Owner_notify_extended;
        public bool Owner_notify_1min, Owner_notify_2min, Owner_notify_3min, Owner_notify_4min, Owner_notify_5min;
        public string Owner_notify_Template, Owner_notify_extended_template;
        public bool remoteOffExtend;
        public string remoteOffKeyword;
        public int remoteOffPermitUser;
        public bool DispInfoLast1Min, DispInfoLast1Min_rank;
        public int DispInfoLast1Min_delay;
        public string DispInfoLast1Min_owner_template, DispInfoLast1Min_rank_cmd, DispInfoLast1Min_rank_title;
        public string DispInfoLast1Min_rank_detail1, DispInfoLast1Min_rank_detail2;
        public bool NoticeMessages_use, NoticeMessages_multi;
        public int NoticeMessages_term = 60, NoticeMessages_index;
        /// <summary>
        /// CheckDefault pads this list to five entries.
        /// </summary>
        public List<NoticeMessage> NoticeMessages = new List<NoticeMessage>();
        public bool use_chikuwa, chikuwa_unei;
        public int chikuwa_interval = 5;
        public string chikuwa_template;
        public bool NG_listener, NG_caster;
        public string NG_listener_msg, NG_caster_msg;
        public bool tag_cast;
        public string tag_cast_template;
        public bool comment1_get;
        public string comment1_getCommand, comment1_getMessage;
        public string[] comment1_community;
        public int comment1_Delay;
        #endregion

        #region ユーザ管理
        public bool userManage_NoPreLoad, userManage_comumember, listenCastCheck, showLastupdate;
        public string listenCastCheckDisp;
        public bool nameRegist, nameColorRegist, nameRegistLock, AnonymouseAutoName;
        public int nameRegistLength, nameRegistlimit, userManage_queryTerm, userManage_queryCount;
        public string AnonymouseAutoName_template, nameRegistRule;
        public string[] nameRegistNG = new string[0];
        #endregion

        #region バックアップ
        public bool useCloudbackup, autoStart, miniBackup, autoshutdown, autoClose;
        public bool allBackup, Backup1, Backup2, Backup3, Backup4, Backup5, withoutConf, withoutDb, withoutPlugin;
        #endregion

        #region 枠取り
        public int waku_selindex = -1, waku_Delay = 10;
        public string waku_default_community, waku_tags_main, waku_cast_title, waku_description, waku_input_twitter_tag;
        /// <summary>
        /// CheckDefault restores this starting value if it is null.
        /// </summary>
        public string waku_max_quality = "6Mbps720p";
        public string[] waku_tags_optionalCategories;
        public bool waku_timeshift_enabled, waku_ad_enable, isAutoCommentFilterEnabled, waku_isQuotable, waku_community_only;
        public bool waku_autocast_kupa, waku_NoReUse, waku_tags_lock, waku_high_quality, waku_twitter_enabled;
        public bool waku_tags_totu, waku_tags_face, waku_tags_cruise, waku_tags_minna;
        #endregion

        #region サブウインドウ
        public bool NoUseEnqViewer;
        public int timeType;
        public Color timeBackColor = Color.DeepPink, timeForeColor = Color.White, time5MinColor = Color.Red;
        public Font timeFont;
        public Size timeSize;
        public Point timeLoc;
        public int Logviewh01 = 100, Logviewh02 = 100, Logviewh03 = 100, Logviewh04 = 100, Logviewh05 = 100;
        public int Logviewh06 = 100, Logviewh07 = 100, Logviewh08 = 100, Logviewh09 = 100, Logviewh10 = 100;
        public int Logviewh11 = 100, Logviewh12 = 100, Logviewh13 = 100;
        public bool Logview_server;
        #endregion

        /// <summary>
        /// Environment (mode) number; it names the settings folder when no config path is set.
        /// </summary>
        private int _env;

        /// <summary>
        /// env is only kept for CheckDefault's folder name. Every other field starts at its
        /// initializer.
        /// </summary>
        public AppSetting(int env)
        {
            _env = env;
            // Text settings start empty rather than null, as the templates are used directly.
            foreach (FieldInfo f in Fields(GetType()).Where(c => c.FieldType == typeof(string) && c.GetValue(this) == null))
            {
                // Reflection covers only public non-ignored fields. Every template or path string
                // that had no initializer becomes "" here, while ConfigPath stays null.
                f.SetValue(this, "");
            }
        }

        /// <summary>
        /// Fills in what is still empty once ConfigPath is set, after a new object, an older or
        /// partial settings file or config.bin: the folders (beside the conf folder, or under the
        /// program's folder), the five notice messages and the lists.
        /// </summary>
        public void CheckDefault()
        {
            // With ConfigPath "C:\app\conf\", trimming the slash and taking the parent gives
            // "C:\app", so the data folders sit beside conf. Without ConfigPath, env 1 gives
            // LocalApplicationData\co278640\<app name>, and env 2 gives <app name>_2.
            string basePath = string.IsNullOrEmpty(ConfigPath)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "co278640", Program._AppName + (_env == 1 ? "" : "_" + _env))
                : Path.GetDirectoryName(ConfigPath.TrimEnd('\\', '/'));
            // Plugins and icons that come with the program are looked for next to the executable,
            // not in the data folder.
            string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrEmpty(DataPath)) DataPath = Path.Combine(basePath, "data");
            if (string.IsNullOrEmpty(AppDataPath)) AppDataPath = Path.Combine(basePath, "plugins");
            if (string.IsNullOrEmpty(IconCachePath)) IconCachePath = Path.Combine(basePath, "IconCache");
            if (string.IsNullOrEmpty(PluginPath)) PluginPath = Path.Combine(exePath, "plugins");
            if (string.IsNullOrEmpty(skinPath)) skinPath = Path.Combine(exePath, "icons");
            if (NoticeMessages == null) NoticeMessages = new List<NoticeMessage>();
            // Existing messages are kept, and only missing ones are added. A list of three gains
            // two blank ones, and a list longer than five is left alone.
            while (NoticeMessages.Count < 5)
            {
                NoticeMessages.Add(new NoticeMessage());
            }
            if (ExcludePlugins == null) ExcludePlugins = new List<PluginSelector>();
            if (chat_premium == null) chat_premium = new string[0];
            if (chat_NoDispunei == null) chat_NoDispunei = new string[0];
            if (nameRegistNG == null) nameRegistNG = new string[0];
            if (waku_max_quality == null) waku_max_quality = "6Mbps720p";
        }

        public void Load(string path, string file)
        {
            // XElement.Load throws if the file is missing or is not well-formed XML. The error is
            // not caught here, so it reaches the caller.
            LoadFields(this, Path.Combine(path, file));
        }

        public void Save(string path, string file)
        {
            // CreateDirectory does nothing if the folder already exists, so saving into the usual
            // folder does not fail.
            Directory.CreateDirectory(path);
            SaveFields(this, Path.Combine(path, file));
        }

        /// <summary>
        /// The border style named by one of the enum's member names.
        /// </summary>
        public DataGridViewCellBorderStyle getDataGridViewCellBorderStyle(string name)
        {
            // Enum.Parse is case-sensitive and throws for an unknown name, so "single" fails where
            // "Single" works.
            return (DataGridViewCellBorderStyle)Enum.Parse(typeof(DataGridViewCellBorderStyle), name);
        }

        #region XML
        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            // Only public instance fields count. The private _env and any properties are never
            // saved, and XmlIgnore fields are left out.
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(c => !c.IsDefined(typeof(XmlIgnoreAttribute), false));
        }

        private static bool IsText(TypeConverter conv)
        {
            // Both directions are required, because a type that could only be written as text
            // would give a string that LoadFields cannot turn back into a value.
            return conv.CanConvertFrom(typeof(string)) && conv.CanConvertTo(typeof(string));
        }

        /// <summary>
        /// Writes every public field of obj as a child element of one root element. Null values
        /// are left out, so they keep their defaults when the file is read back.
        /// </summary>
        internal static void SaveFields(object obj, string file)
        {
            // The root is named after the type, "AppSetting" or "AppSetting2". LoadFields never
            // checks that name, only the child element names.
            XElement root = new XElement(obj.GetType().Name);
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                object v = f.GetValue(obj);
                if (v == null) continue;
                // TypeDescriptor picks the converter from the field's declared type, so the choice
                // between text and XML is the same when saving and loading.
                TypeConverter conv = TypeDescriptor.GetConverter(f.FieldType);
                if (IsText(conv))
                {
                    // The invariant culture keeps numbers and colours readable on any machine. For
                    // example, 1.5 is always written as "1.5".
                    root.Add(new XElement(f.Name, conv.ConvertToInvariantString(v)));
                }
                else
                {
                    // XmlSerializer needs a writer, so it writes into a scratch document. That
                    // document's root element, such as ArrayOfString, then becomes the only child
                    // of the field's element.
                    XDocument doc = new XDocument();
                    using (XmlWriter w = doc.CreateWriter())
                    {
                        new XmlSerializer(f.FieldType).Serialize(w, v);
                    }
                    root.Add(new XElement(f.Name, doc.Root));
                }
            }
            // Line breaks inside values (multi-line templates) are written as character
            // references so that reading the file gives them back unchanged.
            using (XmlWriter w = XmlWriter.Create(file, new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize }))
            {
                root.Save(w);
            }
        }

        /// <summary>
        /// Sets every public field of obj that has an element in the file. Fields without one keep
        /// their values; a value that can't be read stops the load with the fields before it set.
        /// </summary>
        internal static void LoadFields(object obj, string file)
        {
            // PreserveWhitespace keeps leading and trailing spaces, and values made only of
            // spaces, in template text. Without it those would be lost or trimmed on reading.
            XElement root = XElement.Load(file, LoadOptions.PreserveWhitespace);
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                XElement el = root.Element(f.Name);
                // A missing element leaves the field at whatever the constructor or an earlier
                // load set.
                if (el == null) continue;
                TypeConverter conv = TypeDescriptor.GetConverter(f.FieldType);
                if (IsText(conv))
                {
                    // An unreadable value, such as "abc" for an int, throws here. That ends the
                    // loop, and the fields after it are not read.
                    f.SetValue(obj, conv.ConvertFromInvariantString(el.Value));
                }
                else if (el.HasElements)
                {
                    // The first child is the serializer's own root element, as SaveFields nested
                    // it.
                    using (XmlReader r = el.Elements().First().CreateReader())
                    {
                        f.SetValue(obj, new XmlSerializer(f.FieldType).Deserialize(r));
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// The few settings that an older version kept beside config.bin; ConfigUpdate copies them
    /// into AppSetting when it converts config.bin.
    /// </summary>
    public class AppSetting2
    {
        /// <summary>
        /// The file is looked for in the folder passed to Load, not beside config.xml by any rule
        /// of its own.
        /// </summary>
        public const string FileName = "config2.xml";

        public bool ssblock, dblclickEdit, CommentUseToolTip, useUrlShorter, useAlternationRowColor;
        /// <summary>
        /// These starting values match AppSetting's, so settings the file does not mention keep the
        /// same values in both classes.
        /// </summary>
        public int limitCommentSec, limitCommentCount = 2;
        public Color color_AlternationRow = Color.AntiqueWhite;

        /// <summary>
        /// Reads config2.xml from the folder; without the file the defaults stay.
        /// </summary>
        public void Load(string path)
        {
            string file = Path.Combine(path, FileName);
            if (File.Exists(file))
            {
                // Reading is shared with AppSetting, so the same field-name rules apply. A bad
                // value throws out of this Load too.
                AppSetting.LoadFields(this, file);
            }
        }
    }
}
