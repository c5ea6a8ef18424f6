/*
 * Keeps a set of editable message templates as string properties, each tagged with a description
 * label and a default text, and moves them between defaults, an XML document and a two-column grid
 * by reflecting over those properties rather than naming each one. The constructor fills every
 * property carrying a DefaultValue from that default. LoadRows shows each described property as a
 * label/value row whose Tag holds the property name. SaveRows turns those rows back into XML
 * elements named by the Tag, applies them to this instance and writes the file. getNameValues
 * exposes the same described properties as name/value pairs.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;

namespace nicoView2
{
    public class MessageSetting
    {
        /// <summary>
        /// These fields are written only through the property setters, which LoadXElement calls by
        /// reflection. A new property needs a DescriptionAttribute to be listed and saved, and a
        /// DefaultValueAttribute to be loaded.
        /// </summary>
        string _message_hb;
        string _message_hb_user;
        string _message_cm;
        string _message_cm_user;
        string _message_extend_alert;
        string _message_start;
        string _message_extended;
        string _message_NextWaku;
        [Description("追い出し"), DefaultValue("座席移動します {0}")]
        public string message_hb
        {
            get
            {
                return _message_hb;
            }
            set
            {
                _message_hb = value;
            }
        }
        [Description("追い出し・名前"), DefaultValue("追い出し")]
        public string message_hb_user
        {
            get
            {
                return _message_hb_user;
            }
            set
            {
                _message_hb_user = value;
            }
        }
        [Description("宣伝"), DefaultValue("広告が設定されました 累計ポイント数が{0}になりました")]
        public string message_cm
        {
            get
            {
                return _message_cm;
            }
            set
            {
                _message_cm = value;
            }
        }
        [Description("宣伝・名前"), DefaultValue("アンコちゃん")]
        public string message_cm_user
        {
            get
            {
                return _message_cm_user;
            }
            set
            {
                _message_cm_user = value;
            }
        }
        [Description("延長設定警告"), DefaultValue("延長が有効になっています。延長したくないときはご注意下さい")]
        public string message_extend_alert
        {
            get
            {
                return _message_extend_alert;
            }
            set
            {
                _message_extend_alert = value;
            }
        }
        [Description("起動メッセージ"), DefaultValue("やります！アンコちゃんを起動しました")]
        public string message_start
        {
            get
            {
                return _message_start;
            }
            set
            {
                _message_start = value;
            }
        }
        [Description("延長メッセージ"), DefaultValue("延長しました")]
        public string message_extended
        {
            get
            {
                return _message_extended;
            }
            set
            {
                _message_extended = value;
            }
        }
        [Description("次枠案内"), DefaultValue("次枠はこちらです<br>http://nico.ms/{0}")]
        public string message_NextWaku
        {
            get
            {
                return _message_NextWaku;
            }
            set
            {
                _message_NextWaku = value;
            }
        }
        /// <summary>
        /// Returns a fresh instance holding only default texts, because the constructor loads
        /// defaults. It has neither attribute, so every reflection loop below skips it.
        /// </summary>
        public MessageSetting def
        {
            get
            {
                return new MessageSetting();
            }
        }
        [Browsable(false)]
        public MessageSetting()
        {
            // A null element makes LoadXElement assign each attributed property its DefaultValue
            // text.
            LoadXElement(null);
        }
        public NameValueCollection getNameValues()
        {
            NameValueCollection res = new NameValueCollection();
            Type type = typeof(MessageSetting);

            foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Comparing the enum's name picks out properties only. The def property has no
                // DescriptionAttribute, so it is not added.
                if (member.MemberType.ToString() == "Property")
                {
                    PropertyInfo p = type.GetProperty(member.Name);
                    Attribute att = Attribute.GetCustomAttribute(p, typeof(DescriptionAttribute));
                    if (att != null)
                    {
                        var v = p.GetValue(this, null);
                        res.Add(member.Name, v.ToString());
                    }
                }
            }
            return res;
        }
        public void LoadXElement(XElement xml)
        {
            Type type = typeof(MessageSetting);
            foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (member.MemberType.ToString() == "Property")
                {
                    string defVal = "";
                    string value = "";
                    PropertyInfo p = type.GetProperty(member.Name);
                    Attribute att = Attribute.GetCustomAttribute(p, typeof(DefaultValueAttribute));
                    if (att != null)
                    {
                        // The default comes from the attribute itself, so changing a default text
                        // means editing the attribute string.
                        defVal = (att as DefaultValueAttribute).Value.ToString();
                        if (xml != null)
                        {
                            // The child element is looked up by the exact property name, for
                            // example message_cm, and is passed to Utility.getLinqStr together
                            // with the default. Elements with any other name are ignored.
                            value = Utility.getLinqStr(xml.Element(member.Name), defVal);
                        }
                        else
                        {
                            value = defVal;
                        }
                        p.SetValue(this, value, null);
                    }
                }
            }
        }
        public void SaveRows(DataGridViewRowCollection rows, string fname)
        {
            XElement xElement = new XElement("message");
            for (int i = 0; i < rows.Count; i++)
            {
                // LoadRows sets each row's Tag to a property name, which becomes the element name
                // here, and column 1 supplies the text. Rows not built by LoadRows must therefore
                // carry a string Tag that is a valid XML name.
                xElement.Add(new XElement((string)rows[i].Tag, rows[i].Cells[1].Value));
            }
            // Applying the new XML before saving makes this instance match what is written to the
            // file. A property with no matching row gets whatever getLinqStr yields for a missing
            // element.
            LoadXElement(xElement);
            xElement.Save(fname);
        }
        public void LoadRows(DataGridViewRowCollection rows)
        {
            Type type = typeof(MessageSetting);
            MemberInfo[] members = type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // Clearing first keeps repeated calls from duplicating rows.
            rows.Clear();
            foreach (MemberInfo member in members)
            {
                if (member.MemberType.ToString() == "Property")
                {
                    string info = "";
                    PropertyInfo p = type.GetProperty(member.Name);
                    Attribute att = Attribute.GetCustomAttribute(p, typeof(DescriptionAttribute));
                    if (att != null)
                    {
                        info = (att as DescriptionAttribute).Description;
                        var v = p.GetValue(this, null);
                        // Column 0 gets the Description label and column 1 gets the current text,
                        // which is the column SaveRows reads back.
                        int row = rows.Add(new object[] { info, v });
                        rows[row].Tag = member.Name;
                    }
                }
            }
        }
    }
}
