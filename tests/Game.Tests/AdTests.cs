/*
 * Checks how the game plays, reports and gates ads by driving GameSession and reading the server's
 * requests, the screen and what the game logs. AdSdk sets static switches on the ad SDK type the
 * session loads, using reflection, before the ad is triggered. Logged captures console error
 * output around an action so tests can look for the SDK's show messages. Several tests change
 * replies or start their own server before login, because ad behaviour depends on the home data
 * and the start parameters.
 */
using System;
using System.IO;
using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
    public class AdTests
    {
        /// <summary>The body of the last request of a route.</summary>
        static JObject Body(GameSession game, string route) =>
            JObject.Parse(game.Server.Requests.Last(r => r.Route == route).Body);

        /// <summary>Sets a test switch of the session's ad SDK stand-in (FailLoads, BarClicks).</summary>
        static void AdSdk(GameSession game, string field, object value) =>
            game.Type("UnityStandIn", "ByteDance.Union.ABUAdSDK").GetField(field).SetValue(null, value);

        /// <summary>What the game logs (Debug.Log) while the action runs.</summary>
        static string Logged(Action action)
        {
            // Console.Error is swapped out only for the duration of the action; the finally
            // restores it even when an assertion inside throws.
            var before = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try { action(); }
            finally { Console.SetError(before); }
            return log.ToString();
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        public void ClicksOnTheAdAreReportedWhenItCloses(int clicks)
        {
            using var game = new GameSession();
            game.LoginAsGuest();
            // The click count must be set before the ad plays. ads/click is reported only when the
            // count is non-zero, and then carries it as a form string.
            AdSdk(game, "BarClicks", clicks);
            game.Do("click UiOnLineBack/BtnGetDouble");
            Assert.Contains(game.Server.Requests, r => r.Route == "index/watch_ads");
            if (clicks == 0)
            {
                Assert.DoesNotContain(game.Server.Requests, r => r.Route == "ads/click");
                return;
            }
            var body = Body(game, "ads/click");
            Assert.Equal("0", (string)body["type"]);
            Assert.Equal("rv_0001", (string)body["ads_id"]);
            Assert.Equal("2", (string)body["click_num"]);
        }

        [Fact]
        public void AnAdThatFailsToLoadIsReportedAndGivesNoReward()
        {
            using var game = new GameSession();
            game.LoginAsGuest();
            // The failed load is reported on ads/push with the SDK's error code. watch_ads is
            // skipped, so coins stay at 1000 and the offline panel keeps its double button
            // enabled.
            AdSdk(game, "FailLoads", true);
            game.Do("click UiOnLineBack/BtnGetDouble");
            var body = Body(game, "ads/push");
            Assert.Equal("0", (string)body["type"]);
            Assert.Equal("rv_0001", (string)body["ads_id"]);
            Assert.Equal("20001", (string)body["code"]);
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "index/watch_ads");
            Assert.Contains("TxtCoin: 1000", game.Screen);
            Assert.Contains("== UiOnLineBack", game.Screen);
            Assert.DoesNotContain("BtnGetDouble] (disabled)", game.Screen);
        }

        [Fact]
        public void MustCloseVideoFollowsTheFriendCoinsOfAVisit()
        {
            using var game = new GameSession();
            game.LoginAsGuest();
            game.Do("click UiOnLineBack/BtnGet");
            game.Do("click UiNewGuide/BtnJump");
            game.Do("toggle UiBottomToggles/TogFriend");
            game.Do("toggle UiFriendship2/TogPage");
            game.Do("click UiFriendship2/GoVisit/VisiFriPanel/mFriList/0/BtnVisit");
            game.Do("click UiFriVisitInfo/BtnVisit");
            Assert.Contains("TxtTips: 获得1友谊金币", game.Screen);
            // Claiming the friend-coin dialog plays a full-screen video, which shows up only in
            // the log.
            string log = Logged(() => game.Do("click UiDlgTipGetFriCoin/BtnGet"));
            Assert.Contains("FullScreenVideoAd show", log);
        }

        [Theory]
        [InlineData(100, true)]
        [InlineData(0, false)]
        public void AProsperityTaskShowsAMustCloseVideoByTheBoxWeight(int weight, bool shown)
        {
            using var server = GameServer.Start();
            // The server is started here so that initParams is changed before the session's first
            // request. Weight 100 shows the video and 0 does not.
            GameSession.Change(server, "index/initParams", r => r["data"]["WeightShowMustClose"] = new JArray(weight));
            using var game = new GameSession(null, server);
            game.LoginAsGuest();
            game.Do("click UiOnLineBack/BtnGet");
            game.Do("click UiNewGuide/BtnJump");
            game.Do("click UiNewGameMain/BtnAddProsperous");
            string log = Logged(() =>
            {
                game.Do("click UiProsperousAdd/mList/0/BtnCD");
                Assert.Contains("[mList/0/BtnCD] (disabled)", game.Screen);
                // The wait runs inside Logged because the video follows the task's countdown, not
                // the click itself.
                game.Do("wait 2");
            });
            Assert.Equal(shown, log.Contains("FullScreenVideoAd show"));
        }

        [Fact]
        public void FriendScreensShowTheBanner()
        {
            using var game = new GameSession();
            game.LoginAsGuest();
            game.Do("click UiOnLineBack/BtnGet");
            game.Do("click UiNewGuide/BtnJump");
            game.Do("toggle UiBottomToggles/TogFriend");
            game.Do("toggle UiFriendship2/TogPage");
            string log = Logged(() => game.Do("click UiFriendship2/GoVisit/VisiFriPanel/mFriList/AddCell/BtnFriListAdd"));
            Assert.Contains("== UiFriAdd", game.Screen);
            Assert.Contains("BannerAd OnAdShow", log);
        }

        [Fact]
        public void SplashAdShowsAfterAnAutomaticLoginOnly()
        {
            // Both sessions share a fresh data directory. The first logs in by hand and shows no
            // splash; the second logs in from the saved data and does show it. The directory is
            // deleted even if an assertion fails.
            string data = GameSession.NewDataDir();
            try
            {
                string first = Logged(() =>
                {
                    using var game = new GameSession(data);
                    game.LoginAsGuest();
                    Assert.Contains("== UiNewGameMain", game.Screen);
                });
                Assert.DoesNotContain("FullScreenVideoAd show", first);
                string second = Logged(() =>
                {
                    using var game = new GameSession(data);
                    Assert.Contains("== UiNewGameMain", game.Screen);
                });
                Assert.Contains("FullScreenVideoAd show", second);
            }
            finally { Directory.Delete(data, true); }
        }

        [Fact]
        public void AFlaggedRewardReplyStopsTheNextAd()
        {
            using var game = new GameSession();
            // The home data carries a device message, and the watch_ads reply flags the reward.
            game.Change("index/index", r => r["data"]["user_data"]["device_spite_msg"] = "设备异常");
            game.Change("index/watch_ads", r => r["data"]["is_spite"] = 1);
            game.LoginAsGuest();
            game.Do("click UiOnLineBack/BtnGetDouble");
            game.Do("click UiNewGuide/BtnJump");
            game.Do("toggle UiBottomToggles/TogDiamond");
            // After the flagged double reward, the next task ad does not play. No task/watch_ads
            // is sent, the device message is toasted, and the watch button stays enabled.
            string log = Logged(() => game.Do("click UiDiamondsGet/mList/0/BtnWatch"));
            Assert.DoesNotContain("expressRewardAd show", log);
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "task/watch_ads");
            Assert.Contains("TxtTips: 设备异常", game.Screen);
            Assert.DoesNotContain("BtnWatch] (disabled)", game.Screen);
        }

        [Fact]
        public void AdControlOfARewardReplyPicksTheNextAdsNetwork()
        {
            using var game = new GameSession();
            game.Change("index/index", r => r["data"]["street"]["prosperity"] = 150);
            game.Change("index/watch_ads", r =>
            {
                // This reply enables ad control with a rotation list, so the next ad, the coin
                // one, is reported with rv_0002 instead of the rv_0001 the first ad used.
                r["data"]["ads_play"]["ads_is_enable_control"] = true;
                r["data"]["ads_play"]["rotation"] = new JArray(1);
            });
            game.LoginAsGuest();
            game.Do("click UiOnLineBack/BtnGetDouble");
            Assert.Equal("rv_0001", (string)Body(game, "index/watch_ads")["ads_id"]);
            game.Do("click UiNewGameMain/BtnGetCoin");
            Assert.Equal("rv_0002", (string)Body(game, "report/adsup_v2")["ads_id"]);
        }
    }
}
