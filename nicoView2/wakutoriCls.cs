using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using GartaRex;
using static GartaRex.AccountManage;
using static GartaRex.nicoWebAPI;

namespace nicoView2
{
    /// <summary>
    /// Auto slot-taking: takes a broadcast slot with a profile through the auth servers, optionally
    /// starts it, and reports the new broadcast (castStart) and its progress (statusMessage).
    /// </summary>
    public class wakutoriCls
    {
        private readonly Form _owner;
        private List<tagsInfo> _lastTags;

        public bool debug { get; set; }
        /// <summary>Take the tags of the slot taken before, instead of the profile's own.</summary>
        public bool reuse { get; set; }
        /// <summary>The account slots are taken and stopped with.</summary>
        public AccountList_user User { get; set; }

        public event CastEventHandler castStart;
        public event statusEventHandler statusMessage;

        public wakutoriCls(Form owner)
        {
            _owner = owner;
        }

        private void OnStatus(string message, bool talk, bool err)
        {
            statusMessage?.Invoke(this, new StatusMessageEventArgs(message, talk, err));
        }

        /// <summary>Reads a profile of the older XML list: an item element with one child element per setting.</summary>
        public BroadcastProfile loadWakutoriConfig(XElement item)
        {
            return (BroadcastProfile)new XmlSerializer(typeof(BroadcastProfile), new XmlRootAttribute(item.Name.LocalName)).Deserialize(item.CreateReader());
        }

        /// <summary>
        /// Counts one more slot for the profile at idx of the saved list folder\name.json and returns
        /// the new count (the $count of the title); 0 when there is no such profile.
        /// </summary>
        public int getNewCastingCount(string folder, string name, int idx)
        {
            var path = Path.Combine(folder, name + ".json");
            var bps = BroadcastProfiles.Load(path);
            if (idx < 0 || bps.Profiles.Count <= idx) return 0;
            int count = ++bps.Profiles[idx].count;
            bps.Save(path);
            return count;
        }

        /// <summary>Takes a slot with the profile; kupa also starts the broadcast at once.</summary>
        public async void StartBroadcast(BroadcastProfile profile, bool kupa, AccountList_user user)
        {
            user = user ?? User;
            var tags = reuse && profile.livetag.Count == 0 && _lastTags != null ? _lastTags : profile.livetag;
            var program = new LiveProgram
            {
                title = profile.title,
                description = profile.Description,
                category = profile.tag,
                optionalCategories = profile.optionalCategories?.ToList() ?? new List<string>(),
                tags = tags,
                isTagOwnerLock = profile.livetaglockall,
                communityId = profile.default_community,
                isMemberOnly = profile.community_only,
                isTimeshiftEnabled = profile.timeshift_enabled,
                isUadEnabled = profile.ad_enable,
                isQuotable = profile.isQuotable,
                maxQuality = profile.max_quality,
            };
            OnStatus("枠を取得しています", false, false);
            var res = await OAuth2.CreateProgram(_owner, program, user);
            if (res?.data?.id == null)
            {
                OnStatus("枠が取れませんでした " + (res?.meta?.errorMessage ?? ""), true, true);
                return;
            }
            if (debug)
            {
                Utility.printDebug("wakutori {0} {1}", res.data.id, program.title);
            }
            _lastTags = tags;
            if (kupa)
            {
                await OAuth2.ChangeLiveState(_owner, res.data.id, user, "start");
            }
            OnStatus("枠が取れました " + res.data.id, true, false);
            castStart?.Invoke(this, new CastEventArgs(res.data.id, user));
        }

        /// <summary>Ends the given broadcast of User.</summary>
        public async void PressStopButton(string liveid)
        {
            var res = await OAuth2.ChangeLiveState(_owner, liveid, User, "end");
            OnStatus(res?.meta?.status == "200" ? liveid + "を終了しました" : liveid + "を終了できませんでした", true, res?.meta?.status != "200");
        }
    }
}
