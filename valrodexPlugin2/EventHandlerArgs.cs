/*
 * Carries the payloads of the host's plugin events. Each class derives from EventArgs so it can
 * serve as the T of EventHandler<T> in ICommnetAgent. Each copies its constructor arguments into
 * private fields and exposes them only through getters, so a payload cannot be changed after it is
 * raised. Because they are marked Serializable, an instance can be serialized only if the GartaRex
 * objects it holds are serializable as well.
 */
using GartaRex;
using System;

namespace valrodexPlugin2
{
    [Serializable]
    public class ReceiveChatEventArgs : EventArgs
    {
        private readonly chat _chat;
        public chat Chat { get { return _chat; } }

        /// <summary>
        /// Stores the reference as given; nothing rejects a null chat, which would come back from
        /// Chat unchanged.
        /// </summary>
        public ReceiveChatEventArgs(chat chat)
        {
            _chat = chat;
        }
    }

    [Serializable]
    public class ReceiveUserEventArgs : EventArgs
    {
        private readonly UserInfo _user;
        public UserInfo User { get { return _user; } }

        public ReceiveUserEventArgs(UserInfo user)
        {
            _user = user;
        }
    }

    [Serializable]
    public class ReceiveContentStatusEventArgs : EventArgs
    {
        private readonly broadcast _status;
        public broadcast Status { get { return _status; } }

        public ReceiveContentStatusEventArgs(broadcast status)
        {
            _status = status;
        }
    }

    [Serializable]
    public class ReceiveOpenBrowserEventArgs : EventArgs
    {
        private readonly string _url;
        public string url { get { return _url; } }

        public ReceiveOpenBrowserEventArgs(string url)
        {
            _url = url;
        }
    }

    [Serializable]
    public class VoiceTalkEventArgs : EventArgs
    {
        private string _message;
        private int _voice;
        private int _volume;
        private int _tone;
        private int _speed;

        public string message { get { return _message; } }
        public int Voice { get { return _voice; } }
        public int Volume { get { return _volume; } }
        public int Tone { get { return _tone; } }
        public int Speed { get { return _speed; } }
        /// <summary>
        /// Only voice is clamped: a negative voice such as -3 is stored as 0, while volume, tone
        /// and speed are kept exactly as passed, negatives included.
        /// </summary>
        public VoiceTalkEventArgs(string message, int voice, int volume, int tone, int speed)
        {
            _message = message;
            _voice = voice;
            if (_voice < 0) _voice = 0;
            _volume = volume;
            _tone = tone;
            _speed = speed;
        }

        /// <summary>
        /// Short form for text alone: voice becomes 0 and volume, tone and speed become -1, the
        /// same values the full constructor stores for arguments 0, -1, -1, -1.
        /// </summary>
        public VoiceTalkEventArgs(string message)
        {
            _message = message;
            _voice = 0;
            _volume = -1;
            _tone = -1;
            _speed = -1;
        }
    }

    [Serializable]
    public class CommuninyInfoEventArgs : EventArgs
    {
        private string _Coid;
        private string _MasterName;
        private string _CommunityName;
        private int _CommunityLevel;
        private bool _CommunityOnly;
        private string _IconUrl;

        public string Coid { get { return _Coid; } }
        public string CommunityName { get { return _CommunityName; } }
        public string MasterName { get { return _MasterName; } }
        public int CommunityLevel { get { return _CommunityLevel; } }
        public bool CommunityOnly { get { return _CommunityOnly; } }
        public string IconUrl { get { return _IconUrl; } }

        /// <summary>
        /// Parameter order differs from property order: the master name comes second and the
        /// community name third, so a positional caller that swaps them silently stores each in the
        /// other's property.
        /// </summary>
        public CommuninyInfoEventArgs(string Coid, string MasterName, string CommunityName,
                        int CommunityLevel, bool CommunityOnly, string IconUrl)
        {
            _Coid = Coid;
            _MasterName = MasterName;
            _CommunityName = CommunityName;
            _CommunityLevel = CommunityLevel;
            _CommunityOnly = CommunityOnly;
            _IconUrl = IconUrl;
        }
    }

    [Serializable]
    public class ConnectStreamEventArgs : EventArgs
    {
        private string _thread;
        private GartaRex.WebSocket.NicoWebSocket _client;

        public string thread { get { return _thread; } }
        public GartaRex.WebSocket.NicoWebSocket Client { get { return _client; } }

        /// <summary>
        /// Takes the WebSocket client first and the thread id second, and stores both without
        /// checks.
        /// </summary>
        public ConnectStreamEventArgs(GartaRex.WebSocket.NicoWebSocket c, string thread)
        {
            _client = c;
            _thread = thread;
        }
    }

    [Serializable]
    public class HeartBeatEventArgs : EventArgs
    {
        private HeartBeatInfo _hbinfo;
        private broadcast _cast;

        public HeartBeatInfo heartBeatInfo { get { return _hbinfo; } }
        public broadcast broadcast { get { return _cast; } }

        /// <summary>
        /// The broadcast property shares its name with the broadcast type, and inside this
        /// constructor the parameter of that name shadows both.
        /// </summary>
        public HeartBeatEventArgs(HeartBeatInfo heartBeatInfo, broadcast broadcast)
        {
            _hbinfo = heartBeatInfo;
            _cast = broadcast;
        }
    }
}
