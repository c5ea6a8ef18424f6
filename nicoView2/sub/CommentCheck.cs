/*
 * Holds the NG entries in list and stores them as an XML array of NGClient; loadList replaces the
 * whole list from the file, and saveList creates or overwrites the file with the current list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GartaRex;

namespace nicoView2.sub
{
    /// <summary>
    /// どの放送にも使うNGの一覧 (nglist.xml)。NG管理の窓で編集する
    /// </summary>
    public class CommentCheck
    {
        public List<NGClient> list = new List<NGClient>();

        public void loadList(string fname)
        {
            // A missing file leaves the current list as it is.
            if (!File.Exists(fname)) return;
            using (var st = File.OpenRead(fname))
            {
                list = new List<NGClient>((NGClient[])new XmlSerializer(typeof(NGClient[])).Deserialize(st));
            }
        }

        public void saveList(string fname)
        {
            using (var st = File.Create(fname))
            {
                new XmlSerializer(typeof(NGClient[])).Serialize(st, list.ToArray());
            }
        }
    }
}
