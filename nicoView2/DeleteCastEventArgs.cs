/*
 * Event data for a removed program: its live id, community id and thread, whether that removal
 * left its community with no programs, and whether to save.
 */
using System;

namespace nicoView2
{
    public class DeleteCastEventArgs : EventArgs
    {
        public string liveid { get; set; }
        public string coid { get; set; }
        public string thread { get; set; }
        public bool lastCommunityCast { get; set; }   // liveidを削除した結果コミュニティから番組がなくなった場合はtrue
        public bool save { get; set; }                // true:保存する false:保存しない
        /// <summary>
        /// The last argument sets lastCommunityCast.
        /// </summary>
        public DeleteCastEventArgs(string liveid, string coid, string thread, bool last, bool save)
        {
            this.liveid = liveid;
            this.coid = coid;
            this.thread = thread;
            this.lastCommunityCast = last;
            this.save = save;
        }
    }
}
