/*
 * Holds five message strings with constructor defaults and moves them between an XML file with a
 * "message" root, a name-value collection and grid rows. The keys from getNameValues name the
 * saved elements, LoadXElement reads those same names back, and SaveRows passes grid edits through
 * LoadXElement so the object matches the file it saves.
 */
using System;
using System.Xml.Linq;
using System.Collections.Specialized;
using System.Windows.Forms;
using GartaRex;

namespace nicoView2
{
    public class MessageSetting
    {
        public string message_hb { get; set; }
        public string message_hb_user { get; set; }
        public string message_cm { get; set; }
        public string message_cm_user { get; set; }
        public string message_extend_alert { get; set; }

        /// <summary>
        /// Returns a new instance on every access, so it always carries the constructor defaults.
        /// </summary>
        public MessageSetting def
        {
            get
            {
                return new MessageSetting();
            }
        }

        public MessageSetting()
        {
            message_hb = "座席移動します {0}";
            message_hb_user = "追い出し";
            message_cm = "広告が設定されました 累計ポイント数が{0}になりました";
            message_cm_user = "アンコちゃん";
            message_extend_alert = "延長が有効になっています。延長したくないときはご注意下さい";
        }

        public NameValueCollection getNameValues()
        {
            return new NameValueCollection()
                {
                    { "message_hb",message_hb },
                    { "message_hb_user",message_hb_user },
                    { "message_cm",message_cm },
                    { "message_cm_user",message_cm_user },
                    { "message_extend_alert",message_extend_alert },
                };
        }

        public void LoadXElement(XElement xml)
        {
            // Each key matches a name from getNameValues and is paired with its default.
            message_hb = Utility.getLinqStr(xml.Element("message_hb"),def.message_hb);
            message_hb_user = Utility.getLinqStr(xml.Element("message_hb_user"), def.message_hb_user);
            message_cm = Utility.getLinqStr(xml.Element("message_cm"), def.message_cm);
            message_cm_user = Utility.getLinqStr(xml.Element("message_cm_user"), def.message_cm_user);
            message_extend_alert = Utility.getLinqStr(xml.Element("message_extend_alert"), def.message_extend_alert);
        }
        public void SaveXElement(string fname)
        {
            XElement xml = new XElement("message");
            NameValueCollection list = this.getNameValues();
            foreach (string a in list.AllKeys)
            {
                xml.Add(new XElement(a, list[a]));
            }
            xml.Save(fname);
        }

        public void SaveRows(DataGridViewRowCollection rows, String fname)
        {
            XElement xml = new XElement("message");
            for (int i = 0; i < rows.Count; i++)
            {
                // Tag names the element and the second cell gives its value; a Tag outside the
                // five keys is saved but ignored by LoadXElement.
                xml.Add(new XElement((string)rows[i].Tag, rows[i].Cells[1].Value));
            }
            // Updates this object's properties from the grid before writing the file.
            LoadXElement(xml);
            xml.Save(fname);
        }
    }
    
}
