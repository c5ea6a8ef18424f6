using System;
using GartaRex;

namespace nicoView2
{
    /// <summary>
    /// Per-community state; a new entry starts with an empty NG list, no broadcast info and
    /// lastCheck at DateTime.MinValue, so it counts as never checked.
    /// </summary>
    public class clsCommunityTable
    {
        /// <summary>
        /// コミュニティＩＤ
        /// </summary>
        public string coid { get; set; }
        /// <summary>
        /// コミュニティ名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// コミュニティのレベル
        /// </summary>
        public int level { get; set; }
        /// <summary>
        /// 放送中かどうかのフラグ
        /// </summary>
        public bool bsp { get; set; }
        public bool broadcast { get; set; }
        /// <summary>
        /// コミュニティのＮＧリスト
        /// </summary>
        public NgManager NGManager { get; set; }
        /// <summary>
        /// 放送の有無を最終確認した日時
        /// </summary>
        public DateTime lastCheck { get; set; }
        /// <summary>
        /// 放送中の場合の番組情報
        /// </summary>
        public GartaRex.broadcast castinfo { get; set; }

        /// <summary>
        /// コミュニティ情報を保存するクラス
        /// </summary>
        /// <param name="coid">コミュニティＩＤ</param>
        /// <param name="name">名前</param>
        /// <param name="level">コミュニティレベル</param>
        public clsCommunityTable(string coid, string name, int level)
        {
            this.coid = coid;
            this.Name = name;
            this.level = level;
            NGManager = new NgManager();
            // MinValue makes any elapsed-time comparison treat the community as due for its first
            // check.
            lastCheck = DateTime.MinValue;
            castinfo = null;
        }
    }
}
