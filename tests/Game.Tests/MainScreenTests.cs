/*
 * Drives the game's main street screen through player commands and checks three things: the screen
 * text, the requests the server recorded, and static game state read by reflection. Most tests
 * begin with Login, which boots a session and changes server replies before the guest login so the
 * starting data fits the case. Saved-progress tests run two sessions one after the other on the
 * same data folder. The second session boots without logging in, and the test deletes the folder
 * itself, because a session given a folder leaves it in place. Said and Npc tune the street's talk
 * and characters so that timed events show up within a few one-second waits.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
    public class MainScreenTests
    {
        /// <summary>Logs in as a guest, with no offline income, after changing the server's index/index and init data; prosperity above 100 ends the tutorial.</summary>
        static GameSession Login(Action<JObject> home = null, string dataDir = null, Action<JObject> init = null)
        {
            var game = new GameSession(dataDir);
            // Answering offline_update with code 1 and an empty data object keeps the offline
            // income dialog from opening over the main screen after login.
            game.Server.Overrides["index/offline_update"] = "{\"code\":1,\"data\":{}}";
            // The overrides are installed before LoginAsGuest so the replies the login reads
            // already carry the changes; only r["data"] is passed on, so helpers such as
            // Prosperity edit the payload directly.
            if (home != null) game.Change("index/index", r => home((JObject)r["data"]));
            if (init != null) game.Change("index/initParams", r => init((JObject)r["data"]));
            game.LoginAsGuest();
            return game;
        }

        /// <summary>
        /// Used as a home action to set the starting prosperity that thresholds are counted from,
        /// e.g. 199 so that a single press reaches 200.
        /// </summary>
        static void Prosperity(JObject data, long value) => data["street"]["prosperity"] = value;

        /// <summary>
        /// The body of the latest request for the route; Last throws when the route was never
        /// asked, so a missing request fails the test instead of yielding null.
        /// </summary>
        static string Body(GameSession game, string route) => game.Server.Requests.Last(r => r.Route == route).Body;

        [Fact]
        public void ProsperityPlusOnePaysItsCoins()
        {
            using var game = Login();
            // Skipping the tutorial first makes BtnConsume a plain main-screen press; the
            // assertions show one press moves prosperity from 0 to 1 and leaves 990 coins.
            game.Do("click UiNewGuide/BtnJump");
            game.Do("click UiNewGameMain/BtnConsume");
            Assert.Contains("TxtProsperity: 1", game.Screen);
            Assert.Contains("TxtCoin: 990", game.Screen);
        }

        /// <summary>
        /// Each start value is one press below the prosperity at which its dialog opens, since a
        /// press adds one: 199 + 1 = 200 opens the snack draw.
        /// </summary>
        [Theory]
        [InlineData(199, "UiSnackDraw")]
        [InlineData(104, "UiDlgWatchAdsForUnlockSale")]
        public void ProsperityThresholdsOpenTheirDialogs(long start, string panel)
        {
            using var game = Login(d => Prosperity(d, start));
            game.Do("click UiNewGameMain/BtnConsume");
            Assert.Contains("== " + panel, game.Screen);
        }

        [Fact]
        public void TheProsperityMilestoneTipClosesEachTimeItShows()
        {
            using var game = Login(d => Prosperity(d, 120));
            // Three rounds close the milestone tip with BtnClose, then BtnOK twice, so the tip
            // must come back after each kind of close.
            foreach (string close in new[] { "BtnClose", "BtnOK", "BtnOK" })
            {
                // Up to 30 presses per round until the tip shows; an unlock-sale dialog raised on
                // the way is closed so the next press reaches the main screen.
                for (int i = 0; i < 30 && game.Panel("UiDlgTipsOnProspectAdd") == ""; i++)
                {
                    game.Do("click UiNewGameMain/BtnConsume");
                    if (game.Panel("UiDlgWatchAdsForUnlockSale") != "") game.Do("click UiDlgWatchAdsForUnlockSale/BtnClose");
                }
                // The tip's buttons must be enabled before the click, or the close would not be
                // tried.
                Assert.DoesNotContain("(disabled)", game.Panel("UiDlgTipsOnProspectAdd"));
                game.Do("click UiDlgTipsOnProspectAdd/" + close);
            }
            Assert.Equal("", game.Panel("UiDlgTipsOnProspectAdd"));
        }

        [Fact]
        public void ProsperityWithTooFewCoinsShowsAToastAndPaysNothing()
        {
            // With only 5 coins a press cannot be paid: a toast shows and both prosperity and the
            // coin count stay as they were.
            using var game = Login(d => d["possession"]["coin"] = 5);
            game.Do("click UiNewGuide/BtnJump");
            game.Do("click UiNewGameMain/BtnConsume");
            Assert.Contains("TxtTips: 金币不足！", game.Screen);
            Assert.Contains("TxtProsperity: 0", game.Screen);
            Assert.Contains("TxtCoin: 5", game.Screen);
        }

        [Fact]
        public void GetCoinsByAdAddsTheCoinsAndStartsTheCooldown()
        {
            using var game = Login(d => Prosperity(d, 150));
            // One ad grant reports its ad id and type to adsup_v2, shows the tip with +120, raises
            // coins to 1120 and swaps BtnGetCoin for its cooldown button.
            game.Do("click UiNewGameMain/BtnGetCoin");
            Assert.Contains("\"ads_id\":\"rv_0001\"", Body(game, "report/adsup_v2"));
            Assert.Contains("\"ads_type\":\"add_coin\"", Body(game, "report/adsup_v2"));
            Assert.Contains("== UiGetCoinTip", game.Screen);
            Assert.Contains("TxtCoin: 金币+120", game.Screen);
            Assert.Contains("TxtCoin: 1120", game.Screen);
            Assert.Contains("[BtnGetCoinTime]", game.Screen);
            Assert.DoesNotContain("[BtnGetCoin]", game.Screen);
        }

        [Fact]
        public void GetCoinsWithNoAdsLeftShowsTheComeTomorrowButton()
        {
            // coin_task_num 0 leaves no ad grants, so the no-more button shows right after login,
            // before any click.
            using var game = Login(d => { Prosperity(d, 150); d["coin_data"]["coin_task_num"] = 0; });
            Assert.Contains("[BtnGetCoinNo]", game.Screen);
            Assert.DoesNotContain("[BtnGetCoin]", game.Screen);
        }

        [Fact]
        public void SpeedUpSpendsPowerAndReportsIt()
        {
            using var game = Login(d => Prosperity(d, 150));
            // Speed-up sets the engine time scale to 3, and power drops into 98–99; the range
            // allows for the frames that already ran.
            game.Do("click UiNewGameMain/BtnAddSpeedOn");
            Assert.Equal(3f, TimeScale(game));
            Assert.InRange((float)game.Get("DataMng", "Instance", "HomeIndex", "data", "userpower", "power"), 98f, 99f);
            // After eight seconds the power use is reported to update_power with a consume field;
            // cancelling brings the time scale back to 1.
            game.Do("wait 8");
            Assert.Contains("consume", Body(game, "index/update_power"));
            game.Do("click UiNewGameMain/BtnAddSpeedCancel");
            Assert.Equal(1f, TimeScale(game));
        }

        [Fact]
        public void SpeedUpWithNoPowerOffersPowerByAd()
        {
            // With power 0 the speed-up button opens the ad offer instead and leaves the time
            // scale at 1; watching asks add_power, and power becomes 100.
            using var game = Login(d => { Prosperity(d, 150); d["userpower"]["power"] = 0; });
            game.Do("click UiNewGameMain/BtnAddSpeedOn");
            Assert.Contains("== UiDlgWatchAdsForAddSpeed", game.Screen);
            Assert.Equal(1f, TimeScale(game));
            game.Do("click UiDlgWatchAdsForAddSpeed/BtnWatch");
            Assert.Contains(game.Server.Requests, r => r.Route == "index/add_power");
            Assert.Equal(100f, (float)game.Get("DataMng", "Instance", "HomeIndex", "data", "userpower", "power"));
        }

        /// <summary>
        /// Reads Time.timeScale from the session's own copy of the engine assembly: each session
        /// loads its assemblies in a context of its own, so the test assembly's reference would
        /// read a different static.
        /// </summary>
        static float TimeScale(GameSession game) =>
            (float)game.Type("UnityStandIn", "UnityEngine.Time").GetProperty("timeScale").GetValue(null);

        [Fact]
        public void TheTutorialGoesFromTheFirstRentToItsEndInOneSession()
        {
            using var game = Login(d => Prosperity(d, 95));
            // The first tutorial rent shows a level 1 booth and leaves 900 coins; the later steps
            // follow the guide's tips in order.
            game.Do("click UiNewGuide/BtnRent");
            Assert.Contains("摊位等级 Lv.1", game.Screen);
            Assert.Contains("TxtCoin: 900", game.Screen);
            game.Do("click UiBoothGet/BtnOk");
            Assert.Contains("TxtTips: 点击顾客快速获得金币。", game.Screen);
            game.Do("click UiGameEffect/TouristNewHand");
            Assert.Contains("TxtTips: 再来开一家糖葫芦店铺吧。", game.Screen);
            game.Do("click UiNewGuide/BtnRent");
            // After the second rent the progress text counts 2 of 6 booths.
            Assert.Contains("开启所有摊位<color=#FF0000FF>2/6</color>", game.Screen);
            game.Do("click UiBoothGet/BtnOk");
            game.Do("click UiNewGuide/BtnStart");
            Assert.Contains("TxtTips: 用金币提升繁荣度，每提升100就能获得一种小吃！", game.Screen);
            game.Do("click UiNewGuide/BtnCoin");
            // The newline right after the state proves the bottom tab is enabled: a masked tab
            // prints " (disabled)" there instead.
            Assert.Contains("<TogMy> off\n", game.Screen.Replace("\r", ""));
            // Presses until the unlock-sale dialog appears, at most 20, then walks through the
            // sale flow back to the guide.
            for (int i = 0; i < 20 && !game.Screen.Contains("== UiDlgWatchAdsForUnlockSale"); i++) game.Do("click UiNewGameMain/BtnConsume");
            game.Do("click UiDlgWatchAdsForUnlockSale/BtnWatch");
            game.Do("click UiDlgGo2Sale/BtnOK");
            game.Do("click UiSellView/BtnClose");
            Assert.Contains("== UiNewGuide", game.Screen);
            Assert.Contains("<TogMy> off (disabled)", game.Screen);
            game.Do("click UiNewGuide/BtnCoin");
            Assert.DoesNotContain("== UiNewGuide", game.Screen);
            Assert.Contains("<TogMy> off\n", game.Screen.Replace("\r", ""));
            // StepCurNovice at int.MaxValue marks the tutorial as finished; it is read by
            // reflection from the static DataMng.mUserData.
            Assert.Equal(int.MaxValue, (int)game.Get("DataMng", "mUserData", "StepCurNovice"));
        }

        [Fact]
        public void TheTutorialRentWithTooFewCoinsShowsAToast()
        {
            // 50 coins are too few for the tutorial rent: a toast shows, no booth dialog opens and
            // the coin count stays 50.
            using var game = Login(d => d["possession"]["coin"] = 50);
            game.Do("click UiNewGuide/BtnRent");
            Assert.Contains("TxtTips: 金币不足", game.Screen);
            Assert.DoesNotContain("== UiBoothGet", game.Screen);
            Assert.Contains("TxtCoin: 50", game.Screen);
        }

        [Fact]
        public void ARentedBoothsBadgeUpgradesItsLevel()
        {
            // The caller owns this folder so a second session can boot on the saved game; the
            // Delete at the end removes it.
            string dir = GameSession.NewDataDir();
            using (var game = Login(dataDir: dir))
            {
                game.Do("click UiNewGuide/BtnRent");
                game.Do("click UiBoothGet/BtnOk");
                // One rent creates only the first booth, Shop0, at level 1.
                Assert.Contains("Shop0/Txt: Lv.1", game.Screen);
                Assert.DoesNotContain("Shop1/", game.Screen);
                // From the 900 coins left after the rent, the upgrade brings the count to 400; the
                // request carries level 2, and both the booth text and the badge show Lv.2.
                game.Do("click UiGameEffect/Shop0/Btn");
                Assert.Contains("TxtLevel: Lv.1 → Lv.2", game.Screen);
                game.Do("click UiBoothUpLevel/BtnUp");
                Assert.Contains("\"level\":2", Body(game, "booth/upgrade_booth"));
                Assert.Contains("摊位等级 Lv.2", game.Screen);
                Assert.Contains("Shop0/Txt: Lv.2", game.Screen);
                Assert.Contains("TxtCoin: 400", game.Screen);
            }
            // Booting again on the same folder, with no login, must still show the level 2 badge.
            using (var again = new GameSession(dir))
                Assert.Contains("Shop0/Txt: Lv.2", again.Screen);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ABoothUpgradeWithTooFewCoinsShowsAToast()
        {
            // Starting with 500 coins, the rent leaves 400, which is too few for the upgrade: a
            // toast shows, no upgrade request is sent, and the level and coins stay as they were.
            using var game = Login(d => d["possession"]["coin"] = 500);
            game.Do("click UiNewGuide/BtnRent");
            game.Do("click UiBoothGet/BtnOk");
            game.Do("click UiGameEffect/Shop0/Btn");
            game.Do("click UiBoothUpLevel/BtnUp");
            Assert.Contains("TxtTips: 金币不足！", game.Screen);
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "booth/upgrade_booth");
            Assert.Contains("Shop0/Txt: Lv.1", game.Screen);
            Assert.Contains("TxtCoin: 400", game.Screen);
        }

        [Fact]
        public void ABoothAndACustomerTalkOnTheStreetAndATapOnTheBoardOffersAnAd()
        {
            // boothtalk_space is set in initParams; the expected lines are then read from the
            // server's initParams reply, so the talk must come from booth_level[0].talk_list and
            // customertalk.
            using var game = Login(init: d => d["boothtalk_space"] = "12-12");
            var init = JObject.Parse(game.Server.Reply("index/initParams", ""))["data"];
            game.Do("click UiNewGuide/BtnRent");
            game.Do("click UiBoothGet/BtnOk");
            string board = "Shop0/TanFan/GoBoard/TxtTanFan";
            Assert.Contains(Said(game, board, 15), init["booth_level"][0]["talk_list"].Values<string>());
            // The board text must disappear within four more one-second waits after it was said.
            for (int i = 0; i < 4 && game.Screen.Contains(board); i++) game.Do("wait 1");
            Assert.DoesNotContain(board, game.Screen);
            Assert.Contains(Said(game, "UiItemGameTalkOnAi/TxtTips", 20), init["customertalk"].Values<string>());
            // Tapping the booth's board opens the ad offer for the AI helper panel.
            game.Do("click UiGameEffect/Shop0/TanFan/BtnClick");
            Assert.Contains("== UiDlgWatchAdsForAi", game.Screen);
        }

        /// <summary>Waits up to the given seconds for a line of the street layer; returns what it says.</summary>
        static string Said(GameSession game, string path, int seconds)
        {
            // Checks at 0 through the given number of seconds inclusive, waiting one second after
            // each miss; it returns null when the line never shows, which Assert.Contains then
            // rejects.
            for (int s = 0; s <= seconds; s++, game.Do("wait 1"))
            {
                // First throws when the screen has no UiGameEffect panel.
                string street = game.Screen.Split("== ").First(p => p.StartsWith("UiGameEffect"));
                string line = street.Split('\n').FirstOrDefault(l => l.StartsWith("  " + path + ": "));
                // Street lines are indented two spaces, so Substring(path.Length + 4) skips those
                // two, the path and ": "; e.g. "  A/B: hi" gives "hi".
                if (line != null) return line.Substring(path.Length + 4).TrimEnd('\r');
            }
            return null;
        }

        static void Npc(JObject data, int role, int cooling = 2)
        {
            var npc = data["npc_npc"];
            // Keeps only the first role_list entry of the given role, so just one kind of street
            // character can appear; First throws when the reply has no such role.
            var first = (JObject)npc["role_list"].First(r => (int)r["role"] == role);
            first["waiting_sec"] = 5;
            npc["role_list"] = new JArray(first);
            // Equal minimum and maximum cooling fix the gap before the character appears.
            npc["cooling_sec_min"] = cooling;
            npc["cooling_sec_max"] = cooling;
            // Prosperity 150 puts the street past the tutorial.
            Prosperity(data, 150);
        }

        [Fact]
        public void AnUntappedStreetRoleLeavesAfterItsWait()
        {
            using var game = Login(d => Npc(d, 2, 6));
            // Role 2 with cooling 6 must appear within 8 one-second waits and, left untapped, be
            // gone within 4 more.
            for (int i = 0; i < 8 && !game.Screen.Contains("UiItemGameTuHao/BtnClick"); i++) game.Do("wait 1");
            Assert.Contains("UiItemGameTuHao/BtnClick", game.Screen);
            for (int i = 0; i < 4 && game.Screen.Contains("UiItemGameTuHao/BtnClick"); i++) game.Do("wait 1");
            Assert.DoesNotContain("UiItemGameTuHao/BtnClick", game.Screen);
        }

        [Fact]
        public void TheTutorialMasksTheBottomBarAndTheSkipIsSaved()
        {
            string dir = GameSession.NewDataDir();
            using (var game = Login(dataDir: dir))
            {
                // During the tutorial the bottom bar's tab is masked; skipping removes the guide
                // and enables the tab.
                Assert.Contains("<TogMy> off (disabled)", game.Screen);
                game.Do("click UiNewGuide/BtnJump");
                Assert.DoesNotContain("== UiNewGuide", game.Screen);
                Assert.Contains("<TogMy> off\n", game.Screen.Replace("\r", ""));
            }
            using (var again = new GameSession(dir))
            {
                // The saved skip holds on the next boot: the main screen opens with no guide.
                Assert.DoesNotContain("== UiNewGuide", again.Screen);
                Assert.Contains("== UiNewGameMain", again.Screen);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ARestartResumesTheSavedTutorialStep()
        {
            string dir = GameSession.NewDataDir();
            using (var game = Login(dataDir: dir))
                game.Do("click UiNewGuide/BtnRent");
            using (var again = new GameSession(dir))
            {
                again.Do("wait 2");
                Assert.Contains("TxtTips: 点击顾客快速获得金币。", again.Screen);
                Assert.DoesNotContain("[BtnRent]", again.Screen);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TutorialStepFiveEndsWithAProsperityPress()
        {
            // With rand_num 0 the login lands on the prosperity step of the tutorial; one press
            // ends the guide, and StepCurNovice becomes 6.
            using var game = Login(d => d["possession"]["rand_num"] = 0);
            Assert.Contains("TxtTips: 用金币提升繁荣度，每提升100就能获得一种小吃！", game.Screen);
            game.Do("click UiNewGameMain/BtnConsume");
            Assert.DoesNotContain("== UiNewGuide", game.Screen);
            Assert.Equal(6, (int)game.Get("DataMng", "mUserData", "StepCurNovice"));
        }

        [Fact]
        public void OfflineIncomeCollectedByAdIsDoubledAndReported()
        {
            // Login is not used here, so offline income stays on: the dialog opens with 3600 coins
            // shown, and collecting by ad reports watch_ads, closes it and shows 8200.
            using var game = new GameSession();
            game.LoginAsGuest();
            Assert.Contains("TxtCoin: 3600", game.Screen);
            game.Do("click UiOnLineBack/BtnGetDouble");
            Assert.Contains("ads_id", Body(game, "index/watch_ads"));
            Assert.DoesNotContain("== UiOnLineBack", game.Screen);
            Assert.Contains("TxtCoin: 8200", game.Screen);
        }

        [Fact]
        public void AnUnreadNoticeOpensOnTheNextStartAndIsMarkedRead()
        {
            string dir = GameSession.NewDataDir();
            using (var game = Login(dataDir: dir))
            {
                game.Do("click UiNewGuide/BtnJump");
                // The first session, which logs in, never asks for notices.
                Assert.DoesNotContain(game.Server.Requests, r => r.Route == "systems/notice");
            }
            using (var again = new GameSession(dir))
            {
                // The next start asks for the notice and opens it; closing it reports its id as
                // read.
                Assert.Contains("TxtTitle: 端午活动开启", again.Screen);
                again.Do("click UiAnnounce/BtnClose");
                Assert.Equal("{\"notice_id\":\"12\"}", Body(again, "systems/read_notice"));
                Assert.DoesNotContain("== UiAnnounce", again.Screen);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AFailingNoticeReplyShowsItsToastAndNoAnnouncement()
        {
            string dir = GameSession.NewDataDir();
            using (var game = Login(dataDir: dir))
                game.Do("click UiNewGuide/BtnJump");
            // A separate server lets the notice override be set before the second session boots; a
            // session given a server does not dispose it, hence the Dispose below.
            var server = GameServerStandIn.GameServer.Start();
            server.Overrides["systems/notice"] = "{\"code\":0,\"msg\":\"notice failed\"}";
            using (var again = new GameSession(dir, server))
            {
                // The failing reply's message shows as a toast, no announcement opens, and the
                // main screen still shows.
                Assert.Contains("TxtTips: notice failed", again.Screen);
                Assert.DoesNotContain("== UiAnnounce", again.Screen);
                Assert.Contains("== UiNewGameMain", again.Screen);
            }
            server.Dispose();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheBottomBarOpensItsPages()
        {
            using var game = Login();
            game.Do("click UiNewGuide/BtnJump");
            // TogMy opens the personal page, and TogHome closes it again.
            game.Do("toggle UiBottomToggles/TogMy");
            Assert.Contains("== UiMyView", game.Screen);
            game.Do("toggle UiBottomToggles/TogHome");
            Assert.DoesNotContain("== UiMyView", game.Screen);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(1, true)]
        public void SoundFollowsTheSavedMusicConfig(int bgm, bool on)
        {
            string dir = GameSession.NewDataDir();
            Directory.CreateDirectory(dir);
            // The music config is written before boot so the start reads it: bgm 0 gives
            // AudioManager.IsOn false, and 1 gives true.
            File.WriteAllText(Path.Combine(dir, "MusicConfig.json"), "{\"bgm\":" + bgm + ",\"effect\":0}");
            using (var game = Login(dataDir: dir))
            {
                Assert.Contains("== UiNewGameMain", game.Screen);
                Assert.Equal(on, (bool)game.Get("CL.AudioManager", "IsOn"));
            }
            Directory.Delete(dir, true);
        }
    }
}
