/*
 * Covers GartaRex jobs that need no network: decoding of caster commands in chat text, writing a
 * ticket and reading it back, parsing the program template JSON, enum labels, and parsing a
 * comment XML element. CasterSays builds a raw chat tied to a broadcast and then wraps it in the
 * chat(c, null) constructor. The tests check the decoded message and the broadcast's poll fields
 * on the result of that second construction. The premium value decides whether a command is
 * decoded: 3 by default, and 1 in the listener test.
 */
using System;
using System.IO;
using GartaRex;
using Xunit;

namespace Tests
{
    /// <summary>The library's own jobs that need no server.</summary>
    public class LibraryTests
    {
        private static chat CasterSays(string text, broadcast cast, int premium = 3)
        {
            var c = new chat(false, premium, DateTime.Now, "", text, 10, "1", "900", 0);
            c.cast = cast;
            return new chat(c, null);
        }

        [Fact]
        public void VoteCommandsBecomeTextAndPollState()
        {
            var cast = new broadcast("lv1", "t", 1, true, false, 1);
            var start = CasterSays("/vote start 好きな色 赤 青 緑", cast);
            // The first word after "start" becomes the title, and each further word becomes a
            // choice numbered from 1, with lines joined by \n.
            Assert.Equal("アンケート:好きな色\n1:赤\n2:青\n3:緑", start.Message);
            Assert.Equal(new[] { "赤", "青", "緑" }, cast.enqStr);
            Assert.True(cast.enqEnable);

            // The per-mille values 333, 333 and 334 (which add up to 1000) are stored as ints in
            // enqResult, and the message starts with the result title and the first choice.
            var result = CasterSays("/vote showresult per 333 333 334", cast);
            Assert.Equal(new[] { 333, 333, 334 }, cast.enqResult);
            Assert.StartsWith("アンケート結果:好きな色\n1:赤", result.Message);

            CasterSays("/vote stop", cast);
            Assert.False(cast.enqEnable);
        }

        [Fact]
        public void CommandsOfAListenerAreNotDecoded()
        {
            var cast = new broadcast("lv1", "t", 1, true, false, 1);
            // With premium 1 the command text is left as it is. With the default premium 3, "/info
            // 3 " is removed and the rest is compared after Trim.
            Assert.Equal("/info 3 混雑しています", CasterSays("/info 3 混雑しています", cast, 1).Message);
            Assert.Equal("混雑しています", CasterSays("/info 3 混雑しています", cast).Message.Trim());
            Assert.Null(cast.enqStr);
        }

        [Fact]
        public void VoteWithoutChoicesIsAnError()
        {
            var cast = new broadcast("lv1", "t", 1, true, false, 1);
            // A question with no choices must change the message, and it must not start a poll, so
            // enqStr stays null.
            var c = CasterSays("/vote start 質問だけ", cast);
            Assert.NotEqual("/vote start 質問だけ", c.Message);
            Assert.Null(cast.enqStr);
        }

        [Fact]
        public void TicketIsReadBackAsLogInfo()
        {
            var cast = new broadcast("lv77", "ひるの放送", 1, true, false, 1);
            string file = Path.GetTempFileName();
            // The ticket is written to a temporary file and read back through LiveLogInfo's stream
            // constructor, then checked through the ILiveLogInfo interface.
            cast.toTicket(file);
            var log = new LiveLogInfo(File.OpenRead(file));
            valrodexPlugin2.ILiveLogInfo info = log;
            Assert.Equal("lv77", info.LiveId);
            Assert.Equal("co9999999", info.CommunityId);
            Assert.Equal("ひるの放送", info.LiveName);
            Assert.Equal("ご主人様♡", info.Caster);
            Assert.Equal("TEST", info.room);
            File.Delete(file);
        }

        [Fact]
        public void TemplateJsonFillsTheBroadcast()
        {
            var cast = new broadcast("lv1", "t", 1, true, false, 1);
            // The minimal JSON puts the fields under variables.essentials.common. Parsing it
            // returns true and fills the title, community name and level, while JSON without that
            // path returns false.
            Assert.True(cast.ParseJsontemplate("{\"variables\":{\"essentials\":{\"common\":{\"programHeader\":{\"title\":\"夜\"},\"communityInfo\":{\"title\":\"コミュ\",\"level\":12,\"thumbnail\":\"http://x/i.jpg\"},\"programInfo\":{\"description\":\"d\"},\"program\":{\"programId\":123},\"csrfToken\":\"tok\",\"url\":{\"baseUrl\":\"http://b/\"}}}}}"));
            Assert.Equal("夜", cast.title);
            Assert.Equal("コミュ", cast.CommunityName);
            Assert.Equal(12, cast.CommunityLevel);
            Assert.False(cast.ParseJsontemplate("{\"variables\":{}}"));
        }

        [Fact]
        public void RoomLabelsComeFromTheEnum()
        {
            Assert.Equal("アリーナ", EnumStringAttribute.GetLabel(roomLevel.Arena));
            Assert.Equal("立C", EnumStringAttribute.GetLabel(roomLevel.c));
        }
            [Fact]
        public void CommentXmlBecomesAChat()
        {
            // The element's attributes map to the number, thread, user id and anonymity. The &amp;
            // entity becomes a literal &, and date 1700000000 survives the round trip through Unix
            // time.
            var c = new chat("<chat thread=\"9\" no=\"12\" vpos=\"3000\" date=\"1700000000\" mail=\"184 red\" user_id=\"a1b2c3\" premium=\"1\" anonymity=\"1\">こんにちは &amp; さようなら</chat>");
            Assert.Equal(12, c.No);
            Assert.Equal("9", c.Thread);
            Assert.Equal("a1b2c3", c.UserId);
            Assert.True(c.Anonymity);
            Assert.Equal("こんにちは & さようなら", c.Message);
            Assert.Equal(1700000000, Utility.DateTimeToUnixTime(c.Date));
            // A premium 3 "/hb" element is expected to get "hb" as its user id instead of the
            // user_id attribute.
            var hb = new chat("<chat thread=\"9\" no=\"13\" date=\"1700000000\" user_id=\"x\" premium=\"3\">/hb ifseetno 5</chat>");
            Assert.Equal("hb", hb.UserId);
        }
    }
}
