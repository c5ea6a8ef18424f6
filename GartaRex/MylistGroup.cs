/*
 * Data contract for one mylist group. Because no DataMember sets a Name, the snake_case property
 * names are used directly as the serialized member names. The public flag, the sort settings and
 * the IDs are kept as strings, and the create and update times as int UNIX seconds.
 */
using System.Runtime.Serialization;
namespace GartaRex
{

    /// <summary>
    /// マイリストグループのクラス。
    /// </summary>
    [DataContract]
    public class MylistGroup
    {

        /// <summary>
        /// マイリストグループのIDを取得、設定します。
        /// </summary>
        [DataMember]
        public string id { get; set; }


        /// <summary>
        /// マイリストグループのオーナーのユーザーIDを取得、設定します。
        /// </summary>
        [DataMember]
        public string user_id { get; set; }


        /// <summary>
        /// マイリストグループの名前を取得、設定します。
        /// </summary>
        [DataMember]
        public string name { get; set; }


        /// <summary>
        /// マイリストグループの説明を取得、設定します。
        /// </summary>
        [DataMember]
        public string description { get; set; }


        /// <summary>
        /// マイリストグループが公開設定になっているかを取得、設定します。
        /// </summary>
        [DataMember]
        public string @public { get; set; }


        /// <summary>
        /// マイリストグループの追加動画のデフォルトのソートを取得、設定します。
        /// </summary>
        [DataMember]
        public string default_sort { get; set; }


        /// <summary>
        /// マイリストグループが作成された日時をUNIXTIMEで取得、設定します。
        /// </summary>
        [DataMember]
        public int create_time { get; set; }


        /// <summary>
        /// マイリストグループが更新された日時をUNIXTIMEで取得、設定します。
        /// </summary>
        [DataMember]
        public int update_time { get; set; }


        /// <summary>
        /// マイリストグループが表示される順番を取得、設定します。
        /// </summary>
        [DataMember]
        public string sort_order { get; set; }


        /// <summary>
        /// マイリストグループのアイコンIDを取得、設定します。
        /// </summary>
        [DataMember]
        public string icon_id { get; set; }


        /// <summary>
        /// Leaves every property at its default: null for the strings and 0 for the two times.
        /// </summary>
        public MylistGroup() { }

        /// <summary>
        /// Fills only the id and the name, which is enough to refer to a group by id. Every other
        /// member keeps its default, so create_time and update_time stay 0.
        /// </summary>
        public MylistGroup(string id, string name)
        {
            this.id = id;
            this.name = name;
        }


    }


}
