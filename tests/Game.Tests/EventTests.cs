/*
 * Drives a scripted GameSession through each street event after a guest login and checks the
 * rendered panels, the running coin and jewel totals, and the requests the fake server recorded.
 * Street rewrites the home reply before login so that only one role walks the street and each
 * explore level deals a chosen card type. Body reads back the latest request sent to a route. Each
 * test then clicks, waits and asserts in the order the game's screens require.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The street events: the explorer's card draw, the courier, the takeout, the scholar and the tycoon,
    /// each reached by tapping its marker on the street after a guest login.
    /// </summary>
    public class EventTests
    {
        /// <summary>
        /// These numbers match the role field in the home reply's role_list. The requests the tests
        /// expect carry a role_id one higher: Courier 0 sends 1, Takeout 1 sends 2, Tycoon 2 sends
        /// 3, Scholar 3 sends 4.
        /// </summary>
        const int Explorer = 4, Courier = 0, Takeout = 1, Tycoon = 2, Scholar = 3;

        /// <summary>
        /// Logs in with a home reply whose street sends only the given role (every 3 s, so that a marker that
        /// has left is not yet back when the screen is read), and whose explore
        /// levels each deal one card type (the other rows weigh 0); then waits for the marker.
        /// </summary>
        static GameSession Street(int role, params string[] deals)
        {
            // The Change callback edits the home reply in place and must be registered before
            // LoginAsGuest, which is what fetches index/index.
            var game = new GameSession();
            game.Change("index/index", home =>
            {
                var npc = home["data"]["npc_npc"];
                // Only the requested role keeps a nonzero chance, so the marker the tests tap is
                // the only one that can appear.
                foreach (var r in npc["role_list"]) r["chance"] = (int)r["role"] == role ? 1 : 0;
                npc["cooling_sec_min"] = npc["cooling_sec_max"] = 3;
                var levels = home["data"]["explore_data"]["list"];
                // Level i gets the i-th deal. Levels beyond the deals keep the reply's own
                // weights, and more deals than levels would index past the list.
                for (int i = 0; i < deals.Length; i++)
                    foreach (var row in levels[i]["list"]) row["lv"] = (string)row["type"] == deals[i] ? 1 : 0;
            });
            game.LoginAsGuest();
            // Clicks BtnGet on UiOnLineBack, then waits one 3 s cooling period so the single
            // role's marker is on the street when Street returns.
            game.Do("click UiOnLineBack/BtnGet");
            game.Do("wait 3");
            return game;
        }

        /// <summary>
        /// Takes the last matching request, so a route called more than once is judged by its
        /// latest body.
        /// </summary>
        static string Body(GameSession game, string route) => game.Server.Requests.LastOrDefault(r => r.Route == route).Body;

        [Fact]
        public void TheExplorerOpensTheExploreViewWithTodaysCount()
        {
            using var game = Street(Explorer);
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            // The explore view shows the remaining count from explore/index, and the test also
            // expects that request to have been sent.
            Assert.Contains("TxtNum: 今日剩余探险次数：2/3", game.Panel("UiExlporeView"));
            Assert.Contains(game.Server.Requests, r => r.Route == "explore/index");
        }

        [Fact]
        public void TheDrawAddsTheCardThenTheLastLevelsRewardIsCollected()
        {
            using var game = Street(Explorer, "coin", "diamond");
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            game.Do("click UiExlporeView/BtnStart");
            // Collecting is off until at least one card has been drawn.
            Assert.Contains("[BtnGetReward] (disabled)", game.Panel("UiExlporeDrawView"));
            game.Do("click UiExlporeDrawView/mList/2/BtnOpen");
            game.Do("wait 2");
            string draw = game.Panel("UiExlporeDrawView");
            // Drawing card 2 on the coin level adds 200 coins and advances to level 2 of 2, which
            // is also reported through report/exploreup.
            Assert.Contains("TxtLevel: 第2/2关", draw);
            Assert.Contains("TxtCoinNum: 200", draw);
            Assert.Contains(game.Server.Requests, r => r.Route == "report/exploreup");

            game.Do("click UiExlporeDrawView/mList/0/BtnOpen");
            game.Do("wait 2");
            string reward = game.Panel("UiExlporeGetReward");
            // Drawing on the last level opens the reward panel with the whole haul: 200 coins from
            // level 1 plus 5 diamonds from the level 2 diamond card.
            Assert.Contains("TxtRewardCoinNum: x200", reward);
            Assert.Contains("TxtRewardDiamondNum: x5", reward);
            game.Do("click UiExlporeGetReward/BtnGet");
            Assert.Contains(game.Server.Requests, r => r.Route == "report/explorefinish");
            // 4600 coins + 200 = 4800 and 20 jewels + 5 = 25. The 4600 and 20 starting totals are
            // what the other tests see before any claim.
            Assert.Contains("TxtCoin: 4800", game.Screen);
            Assert.Contains("TxtJewel: 25", game.Screen);
            Assert.DoesNotContain("UiExlporeDrawView", game.Screen);
            Assert.DoesNotContain("UiItemGameTanXian", game.Screen);

            // Once the explorer leaves, a failed count on the next visit must leave Start
            // disabled. The 3 s wait lets the marker come back.
            game.Fail("explore/index");
            game.Do("wait 3");
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            Assert.Contains("[BtnStart] (disabled)", game.Panel("UiExlporeView"));
        }

        [Fact]
        public void ARefusedCountLeavesStartOff()
        {
            using var game = Street(Explorer);
            // A code of 0 with a message stands for a refusal: the message is toasted and Start
            // stays off.
            game.Fail("explore/index", 0, "今日探险次数已用完");
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            Assert.Contains("TxtTips: 今日探险次数已用完", game.Screen);
            Assert.Contains("[BtnStart] (disabled)", game.Panel("UiExlporeView"));
        }

        [Fact]
        public void ABombOpensTheExitAndAnAdRelievesIt()
        {
            using var game = Street(Explorer, "bomb");
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            game.Do("click UiExlporeView/BtnStart");
            // A one-level bomb deal means the first card drawn is a bomb, which opens the exit
            // panel instead of advancing.
            game.Do("click UiExlporeDrawView/mList/0/BtnOpen");
            game.Do("wait 2");
            Assert.Contains("[BtnWatch]", game.Panel("UiExlporeExit"));
            game.Do("click UiExlporeExit/BtnWatch");
            // Watching the ad sends explore/relieve with watch_ads set to 1. The run then
            // continues on level 2 of 2, so the level count comes from the home reply, not from
            // the number of deals.
            Assert.Contains("\"watch_ads\":1", Body(game, "explore/relieve"));
            Assert.DoesNotContain("UiExlporeExit", game.Screen);
            Assert.Contains("TxtLevel: 第2/2关", game.Panel("UiExlporeDrawView"));
        }

        [Fact]
        public void GivingUpOnABombLosesWhatWasGatheredAndSendsTheExplorerOn()
        {
            using var game = Street(Explorer, "coin", "bomb");
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            game.Do("click UiExlporeView/BtnStart");
            game.Do("click UiExlporeDrawView/mList/0/BtnOpen");
            game.Do("wait 2");
            game.Do("click UiExlporeDrawView/mList/0/BtnOpen");
            game.Do("wait 2");
            // The exit panel shows the 200 coins from level 1 that giving up will forfeit.
            Assert.Contains("TxtRewardCoinNum: x200", game.Panel("UiExlporeExit"));
            game.Do("click UiExlporeExit/BtnGiveUp");
            Assert.DoesNotContain("UiExlporeDrawView", game.Screen);
            Assert.DoesNotContain("UiItemGameTanXian", game.Screen);
            // The coin total stays at the starting 4600 and no finish is reported, so nothing
            // gathered in the run is kept.
            Assert.Contains("TxtCoin: 4600", game.Screen);
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "report/explorefinish");
        }

        [Theory]
        [InlineData("diamond", "TxtDiamondNum: 2")]
        [InlineData("prosperity", "TxtProsperityNum: 5")]
        public void EachCardTypeAddsToItsOwnTotal(string type, string total)
        {
            // A single dealt type on level 1, so any card drawn adds only to that type's total
            // while the coin total stays 0.
            using var game = Street(Explorer, type);
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            game.Do("click UiExlporeView/BtnStart");
            game.Do("click UiExlporeDrawView/mList/1/BtnOpen");
            game.Do("wait 2");
            string draw = game.Panel("UiExlporeDrawView");
            Assert.Contains(total, draw);
            Assert.Contains("TxtCoinNum: 0", draw);
        }

        [Fact]
        public void TheExplainPagesLeadFromOneToFour()
        {
            using var game = Street(Explorer);
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            game.Do("click UiExlporeView/BtnHelp");
            foreach (var page in new[] { "One", "Two", "Three", "Four" })
            {
                // Each explain page's BtnOK leads to the next, from One through Four.
                Assert.Contains("== UiExlporeViewExplain" + page, game.Screen);
                game.Do("click UiExlporeViewExplain" + page + "/BtnOK");
            }
            // The prefix also matches every explain page, so this proves that the last OK closed
            // the explore view and all its pages.
            Assert.DoesNotContain("== UiExlporeView", game.Screen);
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            // BtnStart must be followed directly by a newline, with no disabled suffix. Stripping
            // carriage returns makes the check independent of line endings.
            Assert.Contains("[BtnStart]\n", game.Screen.Replace("\r", ""));
        }

        [Fact]
        public void AFailedExploreCountToastsAndLeavesTheCountEmpty()
        {
            using var game = Street(Explorer);
            game.Fail("explore/index", 0, "探险未开放");
            game.Do("click UiGameEffect/UiItemGameTanXian/BtnClick");
            Assert.Contains("TxtTips: 探险未开放", game.Panel("UiToast"));
            // A failed count shows no TxtNum line at all, rather than an empty or zero count.
            Assert.DoesNotContain("TxtNum:", game.Panel("UiExlporeView"));
        }

        [Fact]
        public void TheCourierOpensABoxThenOneMoreByAdAndTheClaimEndsHim()
        {
            using var game = Street(Courier);
            game.Do("click UiGameEffect/UiItemGameKuaiDi/BtnClick");
            game.Do("click UiEMSView/BtnOne");
            Assert.Contains("TxtOne: 金币+", game.Panel("UiEMSView"));
            game.Do("click UiEMSView/BtnTwo");
            // Only one box opens for free. Tapping the second toasts the ad hint and leaves it
            // closed.
            Assert.Contains("TxtTips: 观看视频可再开一个宝箱", game.Panel("UiToast"));
            Assert.DoesNotContain("TxtTwo:", game.Panel("UiEMSView"));

            game.Do("click UiEMSView/BtnWatch");
            // The ad is reported through report/get_express_out, which unlocks the second box.
            Assert.Contains(game.Server.Requests, r => r.Route == "report/get_express_out");
            game.Do("click UiEMSView/BtnTwo");
            Assert.Contains("TxtTwo: ", game.Panel("UiEMSView"));
            game.Do("click UiEMSView/BtnGet");
            Assert.Contains("\"role_id\":1", Body(game, "booth/get_reward"));
            // 4600 + 300 = 4900. The claim closes the panel and removes the courier from the
            // street.
            Assert.Contains("TxtCoin: 4900", game.Screen);
            Assert.DoesNotContain("UiEMSView", game.Screen);
            Assert.DoesNotContain("UiItemGameKuaiDi", game.Screen);
        }

        [Fact]
        public void AFailedCourierClaimToastsAndKeepsTheBoxesOpen()
        {
            using var game = Street(Courier);
            game.Fail("booth/get_reward", 0, "领取失败");
            game.Do("click UiGameEffect/UiItemGameKuaiDi/BtnClick");
            game.Do("click UiEMSView/BtnOne");
            game.Do("click UiEMSView/BtnGet");
            Assert.Contains("TxtTips: 领取失败", game.Panel("UiToast"));
            // On a failed claim the panel keeps its Get button, the coins stay at 4600 and the
            // courier remains, so the player can retry.
            Assert.Contains("[BtnGet]", game.Panel("UiEMSView"));
            Assert.Contains("TxtCoin: 4600", game.Screen);
            Assert.Contains("UiItemGameKuaiDi", game.Screen);
        }

        [Fact]
        public void TakeoutTapsFillTheOrderThenTheAdRewardIsCollected()
        {
            using var game = Street(Takeout);
            // Three taps are not enough to fill the order. The fourth opens the tip and sends
            // role/open_take_away.
            for (int i = 0; i < 3; i++) game.Do("click UiGameEffect/UiItemWaiMai/BtnClick");
            Assert.DoesNotContain("UiTakeOutTip", game.Screen);
            game.Do("click UiGameEffect/UiItemWaiMai/BtnClick");
            Assert.Contains("== UiTakeOutTip", game.Screen);
            Assert.Contains("\"role_id\":2", Body(game, "role/open_take_away"));

            game.Do("click UiTakeOutTip/BtnWatch");
            Assert.Contains("\"role_id\":2", Body(game, "report/get_waimai_reward"));
            Assert.Contains("TxtGetNum: 金币+", game.Panel("UiTakeoutGet"));
            game.Do("click UiTakeoutGet/BtnGet");
            // Only checks that the coin total has moved off its starting 4600; the amount is not
            // pinned.
            Assert.DoesNotContain("TxtCoin: 4600", game.Panel("UiNewGameMain"));
            Assert.DoesNotContain("UiItemWaiMai", game.Screen);
        }

        [Fact]
        public void TheScholarsRightAnswerClaimsHisReward()
        {
            using var game = Street(Scholar);
            game.Do("click UiGameEffect/UiItemGameXueZhe/BtnClick");
            string view = game.Panel("UiQuestionView");
            Assert.Contains("TxtQuestion: 煎饼果子起源于哪座城市？", view);
            // Option 0 is the right answer in the home reply's question data.
            Assert.Contains("mList/0/TxtQuestion: 天津", view);
            game.Do("click UiQuestionView/mList/0");
            Assert.Contains("\"role_id\":4", Body(game, "booth/get_reward"));
            // A right answer claims at once through booth/get_reward with no further click, adding
            // 300 coins.
            Assert.Contains("TxtCoin: 4900", game.Screen);
            Assert.DoesNotContain("UiQuestionView", game.Screen);
            Assert.DoesNotContain("UiItemGameXueZhe", game.Screen);
        }

        [Fact]
        public void AWrongAnswerToastsClaimsNothingAndTheScholarLeaves()
        {
            using var game = Street(Scholar);
            game.Do("click UiGameEffect/UiItemGameXueZhe/BtnClick");
            game.Do("click UiQuestionView/mList/1");
            Assert.Contains("TxtTips: 回答错误", game.Panel("UiToast"));
            // A wrong answer sends no claim, and the scholar still leaves the street.
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "booth/get_reward");
            Assert.DoesNotContain("UiQuestionView", game.Screen);
            Assert.DoesNotContain("UiItemGameXueZhe", game.Screen);
        }

        [Fact]
        public void TheTycoonGivesDiamondsForAnAd()
        {
            using var game = Street(Tycoon);
            game.Do("click UiGameEffect/UiItemGameTuHao/BtnClick");
            game.Do("click UiMillionaire/BtnWatch");
            Assert.Contains("\"role_id\":3", Body(game, "report/get_rich_reward"));
            Assert.Contains("TxtGetNum: 钻石+", game.Panel("UiMillionaireGet"));
            game.Do("click UiMillionaireGet/BtnGet");
            // As with the takeout, this only checks that the jewel total is no longer the starting
            // 20.
            Assert.DoesNotContain("TxtJewel: 20", game.Panel("UiNewGameMain"));
            Assert.DoesNotContain("UiMillionaireGet", game.Screen);
            Assert.DoesNotContain("UiItemGameTuHao", game.Screen);
        }
    }
}
