/*
 * Exercises the friendship screen and its visit page through player commands. Each test asserts on
 * the screen panels, on the request bodies the server recorded, and sometimes on the clipboard.
 * Every test starts from a guest who has taken the offline income and skipped the tutorial, on the
 * friends tab, and the visit tests toggle over to the visit page. Reply changes made by a before
 * action are installed after boot but before login. Failure cases call Fail once a screen is open
 * so that only the action being tested fails, then check its toast and that the shown totals and
 * lists are unchanged. The local Panel gives null for a closed panel, where GameSession.Panel
 * gives "".
 */
using System;
using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The social jobs (issue 9): the friendship screen with its tribute, ranks, logs, friends, inviter,
    /// invite and channel, and its visit page with visits, friends, visit log and friend coins.
    /// </summary>
    public class SocialTests
    {
        /// <summary>
        /// Page is the friendship screen's panel name. FriList is the path prefix of the visit
        /// page's friend rows, to which a row index and a button are appended, e.g. FriList +
        /// "1/BtnVisit".
        /// </summary>
        const string Page = "UiFriendship2";
        const string FriList = "UiFriendship2/GoVisit/VisiFriPanel/mFriList/";

        /// <summary>A guest on the main screen (income taken, tutorial skipped), then the friends tab.</summary>
        static GameSession OpenFriends(Action<GameSession> before = null, GameServer server = null)
        {
            // A server passed in stays with the test, so tests that start one set its replies
            // before boot and dispose it themselves.
            var game = new GameSession(server: server);
            // Runs after boot and before login, so any overrides it sets answer the login and
            // every screen after it.
            before?.Invoke(game);
            game.LoginAsGuest();
            // Taking the income with the plain button and skipping the tutorial unmask the bottom
            // bar, so the friends toggle works.
            game.Do("click UiOnLineBack/BtnGet");
            game.Do("click UiNewGuide/BtnJump");
            game.Do("toggle UiBottomToggles/TogFriend");
            return game;
        }

        /// <summary>The visit page of the friendship screen.</summary>
        static GameSession OpenVisits(Action<GameSession> before = null)
        {
            var game = OpenFriends(before);
            // TogPage switches the friendship screen from its tribute page to its visit page.
            game.Do("toggle UiFriendship2/TogPage");
            return game;
        }

        /// <summary>
        /// The bodies of every request for the route, in the order they were sent; the array is
        /// empty when the route was never asked, which Assert.Single and Assert.Empty rely on.
        /// </summary>
        static string[] Asked(GameSession game, string route) =>
            game.Server.Requests.Where(r => r.Route == route).Select(r => r.Body).ToArray();

        /// <summary>The lines the screen shows for one open panel.</summary>
        static string Panel(string screen, string name)
        {
            // The last header of that name wins when it appears more than once; the "\n" after the
            // name keeps "UiFriendship" from matching "UiFriendship2".
            int at = screen.LastIndexOf("== " + name + "\n", StringComparison.Ordinal);
            // A closed panel gives null here, so Assert.Null can check that a page is absent.
            if (at < 0) return null;
            // The search starts at at + 3, past this header's own "== ", and finds the next
            // header; the slice keeps the newline before it (end - at + 1), so checks such as
            // "/BtnUpChanel]\n" can match the last line.
            int end = screen.IndexOf("\n== ", at + 3, StringComparison.Ordinal);
            return end < 0 ? screen.Substring(at) : screen.Substring(at, end - at + 1);
        }

        // ---- A. Friendship / tribute screen ----

        [Fact]
        public void FriendsTabShowsTheTributeScreenWithEarningsInviterChannelAndBubbles()
        {
            using var game = OpenFriends();
            string page = Panel(game.Screen, Page);
            // The earned text, friend count, all-time total, inviter, channel state and bubble row
            // 3 all come from the first replies.
            Assert.Contains("TxtGetNumTip: 已获得<color=#FF8364>1.25元</color>", page);
            Assert.Contains("TxtFriendNum: 我的好友：6人", page);
            Assert.Contains("TxtAllEarning: 12.8元", page);
            Assert.Contains("InviteName: 摊主小王", page);
            Assert.Contains("TxtChannelState: 升级渠道", page);
            Assert.Contains("mList/3/TxtGetNum: 0.05元", page);
            Assert.Contains("/BtnGetAll]", page);
            // Opening the tab fetches tribute/index and tribute/bubble exactly once each.
            Assert.Single(Asked(game, "tribute/index"));
            Assert.Single(Asked(game, "tribute/bubble"));
        }

        [Fact]
        public void WithoutTheVisitPageTheOlderTributeScreenOpens()
        {
            // is_show_visit 0 in index/index makes the friends tab open the older UiFriendship
            // panel instead of UiFriendship2, so the Page panel is absent.
            using var game = OpenFriends(g => g.Change("index/index", r => r["data"]["is_show_visit"] = 0));
            Assert.Null(Panel(game.Screen, Page));
            string page = Panel(game.Screen, "UiFriendship");
            Assert.Contains("TxtFriendNum: 我的好友：6人", page);
            Assert.Contains("mList/0/TxtGetNum: 0.12元", page);
            // Collecting row 0, worth 0.12, raises the total in the older panel from 12.8 to
            // 12.92.
            game.Do("click UiFriendship/mList/0/BtnGet");
            Assert.Contains("TxtAllEarning: 12.92元", Panel(game.Screen, "UiFriendship"));
        }

        [Fact]
        public void CollectingOneBubbleAsksForItAddsItToTheTotalsAndRemovesIt()
        {
            using var game = OpenFriends();
            // Collecting bubble 0 sends its id 101 to tribute/receive.
            game.Do("click UiFriendship2/GoFriendship/mList/0/BtnGet");
            Assert.Contains("\"id\":101", Asked(game, "tribute/receive").Single());
            string page = Panel(game.Screen, Page);
            // The 0.12 is added to earned (1.25 → 1.37) and to the all-time total (12.8 → 12.92).
            // The list closes up, so row 0 now shows 0.08, row 3 is gone and collect-all is
            // hidden.
            Assert.Contains("已获得<color=#FF8364>1.37元</color>", page);
            Assert.Contains("TxtTodayEarning: 0.48元", page);
            Assert.Contains("TxtAllEarning: 12.92元", page);
            Assert.Contains("mList/0/TxtGetNum: 0.08元", page);
            Assert.DoesNotContain("mList/3/", page);
            Assert.DoesNotContain("/BtnGetAll]", page);
        }

        [Fact]
        public void AFailedCollectShowsItsMessageAndKeepsTheBubble()
        {
            using var game = OpenFriends();
            // The failure is installed after the screen opened, so only the collect fails. Row 0
            // keeps 0.12 and its button, and the total stays 12.8.
            game.Fail("tribute/receive", 0, "领取失败");
            game.Do("click UiFriendship2/GoFriendship/mList/0/BtnGet");
            Assert.Contains("TxtTips: 领取失败", Panel(game.Screen, "UiToast"));
            string page = Panel(game.Screen, Page);
            Assert.Contains("mList/0/TxtGetNum: 0.12元", page);
            Assert.Contains("TxtAllEarning: 12.8元", page);
            Assert.Contains("/mList/0/BtnGet]", page);
        }

        [Fact]
        public void CollectAllEmptiesTheBubblesAndTellsWhatWentToTheBalance()
        {
            using var game = OpenFriends();
            // Collect-all sends one batch request. Its toast reports the amount collected and the
            // amount moved to the balance, and no bubble rows remain.
            game.Do("click UiFriendship2/GoFriendship/BtnGetAll");
            Assert.Single(Asked(game, "tribute/batch_receive"));
            Assert.Contains("TxtTips: 累计收取0.45，1.7已转入余额。", Panel(game.Screen, "UiToast"));
            string page = Panel(game.Screen, Page);
            Assert.DoesNotContain("mList/0/", page);
            // The all-time total grows by the collected amount: 12.8 + 0.45 = 13.25.
            Assert.Contains("TxtAllEarning: 13.25元", page);
        }

        [Fact]
        public void TheTributeDataIsFetchedAgainOnlyAfterTheOperateTime()
        {
            // The start reads the parameters, so they are set before the game boots.
            using var server = GameServer.Start();
            GameSession.Change(server, "index/initParams", r => r["data"]["operate_time"] = 30);
            // using var disposes game before server, in reverse order of declaration, so the
            // session shuts down while its server is still running.
            using var game = OpenFriends(server: server);
            // Leaving and returning within the 30 s operate_time reuses the fetched data, so
            // tribute/index is still asked only once.
            game.Do("toggle UiBottomToggles/TogHome");
            game.Do("toggle UiBottomToggles/TogFriend");
            Assert.Single(Asked(game, "tribute/index"));
            // Thirty-one seconds passes the operate_time of 30, so the next return fetches again.
            game.Do("wait 31");
            game.Do("toggle UiBottomToggles/TogHome");
            game.Do("toggle UiBottomToggles/TogFriend");
            Assert.Equal(2, Asked(game, "tribute/index").Length);
        }

        [Theory]
        [InlineData("GoFriendship/BtnRank", "tribute/rank", "TxtTitle: 共同经营排行", "FriRankDataMgr/0/TxtTotalNum: 86.5元")]
        [InlineData("GoVisit/BtnPointRank", "friend/friend_rank", "TxtTitle: 友谊金币", "FriRankDataMgr/0/TxtTotalNum: 1520.5")]
        public void RanksListTheirPageThenTheNext(string button, string route, string title, string firstRow)
        {
            // Visit-page ranks are reached from the visit page, so those rows open it first.
            using var game = button.StartsWith("GoVisit") ? OpenVisits() : OpenFriends();
            game.Do("click UiFriendship2/" + button);
            string rank = Panel(game.Screen, "UiFriendShipRank");
            Assert.Contains(title, rank);
            Assert.Contains(firstRow, rank);
            // Row 4 is absent until load-more asks for the next page; it then appears numbered 5.
            Assert.DoesNotContain("FriRankDataMgr/4/", rank);
            game.Do("click UiFriendShipRank/FriRankDataMgr/BtnLoadMore");
            Assert.Contains("FriRankDataMgr/4/TxtIndex: 5", Panel(game.Screen, "UiFriendShipRank"));
            // Both requests send their numbers as strings with pagesize 10 and pnum 0, page 1 and
            // then page 2.
            Assert.Equal(new[] { "{\"page\":\"1\",\"pagesize\":\"10\",\"pnum\":\"0\"}", "{\"page\":\"2\",\"pagesize\":\"10\",\"pnum\":\"0\"}" }, Asked(game, route));
        }

        [Fact]
        public void TributeLogListsDaysAndADayListsItsFriends()
        {
            using var game = OpenFriends();
            // Opening the log asks tribute/log for page 1 and lists the days.
            game.Do("click UiFriendship2/GoFriendship/EarningCell/FriendShipLog");
            Assert.Contains("FriLogDataMgr(Clone)/0/TxtTime: 2024/01/05", Panel(game.Screen, "UiFriendShipLog"));
            Assert.Contains("\"page\":\"1\"", Asked(game, "tribute/log").Single());
            // Clicking a day row opens its friend list and asks user_tribute_rank with that day
            // written as digits only.
            game.Do("click UiFriendShipLog/RootTran/FriLogDataMgr(Clone)/0/BtnDateLog");
            string log = Panel(game.Screen, "UiFriendShipLog");
            Assert.Contains("Txt02: 2024/01/05", log);
            Assert.Contains("FriDateTribDataMgr(Clone)/0/TxtName: 煎饼老李", log);
            Assert.Contains("\"days\":\"20240105\"", Asked(game, "tribute/user_tribute_rank").Single());
            // The friends tab answers only from the date list.
            game.Do("toggle UiFriendShipLog/TogFri");
            Assert.Empty(Asked(game, "tribute/loglist"));
        }

        [Fact]
        public void TributeLogFriendsTabListsTheFriendsTotals()
        {
            using var game = OpenFriends();
            game.Do("click UiFriendship2/GoFriendship/EarningCell/FriendShipLog");
            // The log's friends tab asks tribute/loglist once and lists each friend's total
            // contribution.
            game.Do("toggle UiFriendShipLog/TogFri");
            string log = Panel(game.Screen, "UiFriendShipLog");
            Assert.Contains("Txt02: 累计贡献", log);
            Assert.Contains("FriTributeDataMgr(Clone)/0/TxtLevel: 0.21元", log);
            Assert.Single(Asked(game, "tribute/loglist"));
        }

        [Fact]
        public void MyFriendsAsksEachTabWithItsLevelAndShowsTheCounts()
        {
            using var game = OpenFriends();
            // The first tab asks tribute/friends and shows the first-level count and rows.
            game.Do("click UiFriendship2/GoFriendship/MyFriend");
            string mine = Panel(game.Screen, "UiFriendMyInvite");
            Assert.Contains("TxtOneNum: 一级好友(4)", mine);
            Assert.Contains("FriendDataMgr(Clone)/0/TxtName: 煎饼老李", mine);
            game.Do("toggle UiFriendMyInvite/TogTwo");
            game.Do("toggle UiFriendMyInvite/TogThree");
            // The three tabs each ask tribute/friends, and their level/is_withdraw pairs arrive in
            // tab order: 1/1, 2/1, then 0/0.
            var bodies = Asked(game, "tribute/friends").Select(JObject.Parse).ToArray();
            Assert.Equal(new[] { "1/1", "2/1", "0/0" }, bodies.Select(b => b["level"] + "/" + b["is_withdraw"]));
        }

        [Fact]
        public void SearchingFriendsSendsTheNameAndListsTheResults()
        {
            using var game = OpenFriends();
            game.Do("click UiFriendship2/GoFriendship/MyFriend");
            // The typed name goes out as like_name with page 1, and the matching row is listed in
            // the search dialog.
            game.Do("click UiFriendMyInvite/BtnSearch");
            game.Do("type UiFriendSearch/InputSearch 老李");
            game.Do("click UiFriendSearch/BtnSearch");
            var body = JObject.Parse(Asked(game, "tribute/search_firend").Single());
            Assert.Equal("老李", (string)body["like_name"]);
            Assert.Equal(1, (int)body["page"]);
            Assert.Contains("ScrollPrefab(Clone)/0/TxtName: 老李", Panel(game.Screen, "UiFriendSearch"));
        }

        [Fact]
        public void AFailedSearchShowsTheEmptyBackgroundAndItsNotice()
        {
            using var game = OpenFriends();
            game.Do("click UiFriendship2/GoFriendship/MyFriend");
            game.Do("click UiFriendMyInvite/BtnSearch");
            // The search fails only after the dialog is open: the no-data toast shows, and no
            // result row 0 is listed.
            game.Fail("tribute/search_firend");
            game.Do("click UiFriendSearch/BtnSearch");
            Assert.Contains("TxtTips: 暂无数据，请稍后再试。", Panel(game.Screen, "UiToast"));
            Assert.DoesNotContain("/0/TxtName", Panel(game.Screen, "UiFriendSearch"));
        }

        [Fact]
        public void InviterCardsShowTheContactsAndCopyThem()
        {
            using var game = OpenFriends();
            // The inviter card shows the inviter's name and contacts.
            game.Do("click UiFriendship2/GoFriendship/BtnMyInviterCall");
            string card = Panel(game.Screen, "UiInviterInfo");
            Assert.Contains("TxtTitle: 我的邀请人", card);
            Assert.Contains("TxtName: 摊主小王", card);
            // Copying puts the contact on the clipboard of the session's own engine copy, read
            // back through UniClipboard.GetText.
            game.Do("click UiInviterInfo/BtnCopyWeChat");
            Assert.Contains("TxtTips: 复制成功", Panel(game.Screen, "UiToast"));
            Assert.Equal("wang_tanzhu", game.Type("UnityStandIn", "UniClipboard").GetMethod("GetText").Invoke(null, null));
            game.Do("click UiInviterInfo/BtnClose");
            // The star inviter has no contacts in the reply: nothing to copy.
            game.Do("click UiFriendship2/GoFriendship/BtnStarInvite");
            card = Panel(game.Screen, "UiInviterInfo");
            Assert.Contains("TxtTitle: 星级邀请人", card);
            Assert.Contains("[BtnCopyWeChat] (disabled)", card);
        }

        [Fact]
        public void InviteOpensTheInvitePageWithItsBackgrounds()
        {
            // The same page as the personal centre's invite, whose test checks that the backgrounds are fetched once.
            using var game = OpenFriends();
            game.Do("click UiFriendship2/GoFriendship/BtnInvite");
            // The invite page lists a selectable background at row 1.
            Assert.Contains("[mList/1/BtnSel]", Panel(game.Screen, "UiMyInviteFriend"));
        }

        [Fact]
        public void ChannelTipShowsTheIntro()
        {
            using var game = OpenFriends();
            // The channel tip opens the shared text-tip panel with the channel intro.
            game.Do("click UiFriendship2/GoFriendship/ChannelCell/BtnChannelTip");
            string tip = Panel(game.Screen, "UiTxtTip");
            Assert.Contains("TxtTitle: 渠道说明", tip);
            Assert.Contains("TxtTip: 累计获得足够收益后可申请成为渠道", tip);
        }

        [Fact]
        public void AnOpenedChannelShowsItsEarningsAndDetail()
        {
            // is_channel 3 in tribute/index gives the opened-channel layout: no apply button and
            // the channel earnings shown. The detail button asks tribute/channel_info once.
            using var game = OpenFriends(g => g.Change("tribute/index", r => r["data"]["channel"]["is_channel"] = 3));
            string page = Panel(game.Screen, Page);
            Assert.DoesNotContain("/BtnUpChanel]", page);
            Assert.Contains("TxtAllChannelEarning: 3.6元", page);
            game.Do("click UiFriendship2/GoFriendship/ChannelCell/BtnChannelDetail");
            Assert.Contains("== UiChannelDetail", game.Screen);
            Assert.Single(Asked(game, "tribute/channel_info"));
        }

        [Fact]
        public void ApplyingForAChannelLeavesItPending()
        {
            using var game = OpenFriends();
            // One apply request goes out; the apply dialog says it was sent, and the page disables
            // the button and shows the pending state.
            game.Do("click UiFriendship2/GoFriendship/ChannelCell/BtnUpChanel");
            Assert.Single(Asked(game, "tribute/apply_channel"));
            Assert.Contains("TxtTip: 申请已提交", Panel(game.Screen, "UiApplyChannel"));
            string page = Panel(game.Screen, Page);
            Assert.Contains("/BtnUpChanel] (disabled)", page);
            Assert.Contains("TxtChannelState: 申请中", page);
        }

        [Fact]
        public void ARefusedChannelApplicationShowsWhyAndKeepsTheButton()
        {
            using var game = OpenFriends();
            // On a refusal the reason shows in the apply dialog. The button stays enabled, since
            // the "]\n" match rules out a " (disabled)" suffix, and the state text is unchanged.
            game.Fail("tribute/apply_channel", 0, "收益未达标");
            game.Do("click UiFriendship2/GoFriendship/ChannelCell/BtnUpChanel");
            Assert.Contains("收益未达标", Panel(game.Screen, "UiApplyChannel"));
            string page = Panel(game.Screen, Page);
            Assert.Contains("/BtnUpChanel]\n", page);
            Assert.Contains("TxtChannelState: 升级渠道", page);
        }

        [Fact]
        public void RulesOpenTheJointOperationPage()
        {
            using var game = OpenFriends();
            // The rules button opens the web page panel on the server's base URL plus the
            // joint_operation text path.
            game.Do("click UiFriendship2/GoFriendship/BtnPlay");
            string web = Panel(game.Screen, "UiWebPage");
            Assert.Contains("TxtTitle: 共同经营", web);
            Assert.Contains(game.Server.BaseUrl + "index/index/text?sign=joint_operation", web);
        }

        // ---- B. Visit page and friend coins ----

        [Fact]
        public void VisitPageListsFriendsWithTheMasterFirstAndTheCoins()
        {
            using var game = OpenVisits();
            // Opening the visit page asks friend/index once.
            Assert.Single(Asked(game, "friend/index"));
            string page = Panel(game.Screen, Page);
            // The master is row 0 with a master marker appended; row 1's name ends at the newline,
            // so it carries no marker.
            Assert.Contains("mFriList/0/TxtName: 师傅老周<size=36><color=#ED755D> (师傅)</color></size>", page);
            Assert.Contains("mFriList/1/TxtName: 邻摊小陈\n", page);
            // Friend coin totals are shown with three decimals.
            Assert.Contains("TxtAllPointAdd: 128.750", page);
            Assert.Contains("TxtTodayPointAdd: 3.500", page);
            Assert.Contains("/BtnFriListAdd]", page);
        }

        [Fact]
        public void OtherFriendsWaitUntilTheMasterIsVisited()
        {
            using var game = OpenVisits();
            // Visiting row 1 before the master shows a toast and opens no visit card.
            game.Do("click " + FriList + "1/BtnVisit");
            Assert.Contains("TxtTips: 请先拜访完师傅", Panel(game.Screen, "UiToast"));
            Assert.DoesNotContain("== UiFriVisitInfo", game.Screen);
        }

        [Fact]
        public void VisitingWithFreeBeerGivesCoinsAndStartsTheCountdown()
        {
            using var game = OpenVisits();
            // With free beer left, the master's card shows the x2 label.
            game.Do("click " + FriList + "0/BtnVisit");
            string card = Panel(game.Screen, "UiFriVisitInfo");
            Assert.Contains("TxtUserName: 师傅老周", card);
            Assert.Contains("TxtBtn: <sprite=1><size=50>x2</size>拜访", card);
            // The visit sends the friend id and rewards 1 coin. Once it is taken, the card's
            // button is disabled and shows the preparing text, and the page total grows from
            // 128.750 to 129.750.
            game.Do("click UiFriVisitInfo/BtnVisit");
            Assert.Contains("\"friend_id\":\"400001\"", Asked(game, "friend/visit_friend").Single());
            Assert.Contains("TxtTips: 获得1友谊金币", Panel(game.Screen, "UiDlgTipGetFriCoin"));
            game.Do("click UiDlgTipGetFriCoin/BtnGet");
            Assert.Contains("[BtnVisit] (disabled)", Panel(game.Screen, "UiFriVisitInfo"));
            Assert.Contains("TxtBtn: 准备中..", Panel(game.Screen, "UiFriVisitInfo"));
            Assert.Contains("TxtAllPointAdd: 129.750", Panel(game.Screen, Page));
        }

        [Fact]
        public void WithoutBeerAVisitIsPaidByAnAd()
        {
            // free_watch_num 0 leaves no free beer. The card shows the ad label, and the visit
            // goes out as friend/watch_ads with the ad id instead of visit_friend, rewarding 2.
            using var game = OpenVisits(g => g.Change("friend/index", r => r["data"]["free_watch_num"] = 0));
            game.Do("click " + FriList + "0/BtnVisit");
            Assert.Contains("TxtBtn: <sprite=0>拜访", Panel(game.Screen, "UiFriVisitInfo"));
            game.Do("click UiFriVisitInfo/BtnVisit");
            Assert.Contains("TxtTips: 获得2友谊金币", Panel(game.Screen, "UiDlgTipGetFriCoin"));
            Assert.Contains("\"ads_id\":\"rv_0001\"", Asked(game, "friend/watch_ads").Single());
            Assert.Empty(Asked(game, "friend/visit_friend"));
        }

        [Fact]
        public void FriendProfileShowsContributionsAndDeletesTheFriend()
        {
            using var game = OpenVisits();
            // Row 1's profile asks find_friend with its id and shows the contribution.
            game.Do("click " + FriList + "1/BtnHead");
            Assert.Contains("{\"friend_id\":\"400002\"}", Asked(game, "friend/find_friend").Single());
            Assert.Contains("TxtHeContr: 26.5", Panel(game.Screen, "UiFriOfMine"));
            // Delete asks for confirmation, sends del_friend, shows a toast and drops the name
            // from the page.
            game.Do("click UiFriOfMine/BtnDelete");
            Assert.Contains("TxtFriName: 邻摊小陈", Panel(game.Screen, "UiFriAddDelete"));
            game.Do("click UiFriAddDelete/BtnOK");
            Assert.Contains("\"friend_id\":\"400002\"", Asked(game, "friend/del_friend").Single());
            Assert.Contains("TxtTips: 删除成功", Panel(game.Screen, "UiToast"));
            Assert.DoesNotContain("邻摊小陈", Panel(game.Screen, Page));
        }

        [Fact]
        public void TheMasterCannotBeDeleted()
        {
            using var game = OpenVisits();
            // Deleting the master is refused at once with a toast, and no confirmation opens.
            game.Do("click " + FriList + "0/BtnHead");
            game.Do("click UiFriOfMine/BtnDelete");
            Assert.Contains("TxtTips: 不能删除自己的师傅", Panel(game.Screen, "UiToast"));
            Assert.DoesNotContain("== UiFriAddDelete", game.Screen);
        }

        [Fact]
        public void AddingAFriendByIdPutsThemInTheList()
        {
            using var game = OpenVisits();
            // Adding by id sends the id as invite_id, closes the dialog and adds the new friend as
            // row 3, after the listed ones.
            game.Do("click UiFriendship2/GoVisit/VisiFriPanel/mFriList/AddCell/BtnFriListAdd");
            game.Do("type UiFriAdd/InputNameField 500001");
            game.Do("click UiFriAdd/BtnOK");
            Assert.Contains("\"invite_id\":\"500001\"", Asked(game, "friend/add_friend").Single());
            Assert.Contains("TxtTips: 添加成功", Panel(game.Screen, "UiToast"));
            Assert.DoesNotContain("== UiFriAdd", game.Screen);
            Assert.Contains("mFriList/3/TxtName: 新朋友", Panel(game.Screen, Page));
        }

        [Theory]
        [InlineData("", "请输入好友ID")]
        [InlineData("12a", "ID格式错误，请重新输入")]
        public void AddByIdChecksTheIdBeforeAsking(string id, string toast)
        {
            using var game = OpenVisits();
            game.Do("click UiFriendship2/GoVisit/VisiFriPanel/mFriList/AddCell/BtnFriListAdd");
            game.Do("type UiFriAdd/InputNameField " + id);
            game.Do("click UiFriAdd/BtnOK");
            Assert.Contains("TxtTips: " + toast, Panel(game.Screen, "UiToast"));
            Assert.Contains("[BtnOK]", Panel(game.Screen, "UiFriAdd"));
            Assert.Empty(Asked(game, "friend/add_friend"));
        }

        [Fact]
        public void ARefusedAddShowsWhyAndKeepsTheDialog()
        {
            using var game = OpenVisits();
            // After a refused add, the dialog keeps the typed 999 and the friend list gets no new
            // row.
            game.Fail("friend/add_friend", 0, "好友不存在");
            game.Do("click UiFriendship2/GoVisit/VisiFriPanel/mFriList/AddCell/BtnFriListAdd");
            game.Do("type UiFriAdd/InputNameField 999");
            game.Do("click UiFriAdd/BtnOK");
            Assert.Contains("TxtTips: 好友不存在", Panel(game.Screen, "UiToast"));
            Assert.Contains("InputNameField = \"999\"", Panel(game.Screen, "UiFriAdd"));
            Assert.DoesNotContain("mFriList/3/", Panel(game.Screen, Page));
        }

        [Fact]
        public void VisitLogTabsAndAddingAVisitor()
        {
            using var game = OpenVisits();
            // In the visit log, row 1 offers an add button and row 0 does not.
            game.Do("click UiFriendship2/GoVisit/BtnVisitRecord");
            string log = Panel(game.Screen, "UiFriVisitLog");
            Assert.Contains("FriVisitLogDataMgr(Clone)/1/TxtUserName: 路过的阿杰", log);
            Assert.DoesNotContain("(Clone)/0/BtnAdd", log);
            // Adding row 1's visitor confirms, sends its id and removes that row's add button.
            game.Do("click UiFriVisitLog/RootTran/FriVisitLogDataMgr(Clone)/1/BtnAdd");
            game.Do("click UiFriAddDelete/BtnOK");
            Assert.Contains("\"invite_id\":\"400009\"", Asked(game, "friend/add_friend").Single());
            Assert.DoesNotContain("(Clone)/1/BtnAdd", Panel(game.Screen, "UiFriVisitLog"));
            game.Do("toggle UiFriVisitLog/TogMe");
            // visit_log is asked with type 1 twice before the TogMe tab asks with type 2.
            Assert.Equal(new[] { "1", "1", "2" }, Asked(game, "friend/visit_log").Select(b => (string)JObject.Parse(b)["type"]));
        }

        [Fact]
        public void VisitHelpShowsTheVisitRules()
        {
            using var game = OpenVisits();
            game.Do("click UiFriendship2/GoVisit/BtnVisitHelp");
            string tip = Panel(game.Screen, "UiTxtTip");
            Assert.Contains("TxtTitle: 拜访说明", tip);
            Assert.Contains("TxtTip: 每天可拜访好友获得友谊金币，需先拜访师傅。", tip);
        }

        [Fact]
        public void EachPageShowsAloneAndKeepsItsCellsWithoutAChannelAndWithFiveFriends()
        {
            // is_show_channel false in tribute/index removes the channel cell from the friendship
            // page.
            using var game = OpenVisits(g => g.Change("tribute/index", r => r["data"]["is_show_channel"] = false));
            // Two adds on top of the three listed friends make five rows, indexes 0 to 4; the add
            // cell then gives way to the visit page's own add button.
            foreach (string id in new[] { "500001", "500002" })
            {
                game.Do("click " + FriList + "AddCell/BtnFriListAdd");
                game.Do("type UiFriAdd/InputNameField " + id);
                game.Do("click UiFriAdd/BtnOK");
            }
            string page = Panel(game.Screen, Page);
            Assert.Contains("mFriList/4/TxtName: 新朋友", page);
            Assert.Contains("[GoVisit/BtnAddFri]", page);
            Assert.DoesNotContain("AddCell", page);
            // The visit page shows without the friendship section.
            Assert.DoesNotContain("GoFriendship", page);
            // Toggling back shows the friendship page alone, with its earning cell and no channel
            // cell.
            game.Do("toggle UiFriendship2/TogPage");
            page = Panel(game.Screen, Page);
            Assert.Contains("GoFriendship/EarningCell/TxtAllEarning: 12.8元", page);
            Assert.DoesNotContain("ChannelCell", page);
            Assert.DoesNotContain("GoVisit", page);
        }

        [Fact]
        public void LogTabsAreOneChoiceAndReopenOnTheFirst()
        {
            using var game = OpenVisits();
            game.Do("click UiFriendship2/GoVisit/BtnCoinDetail");
            // Each tab group allows one choice: turning on the friend tab turns off the date tab,
            // and the exchange tab turns off income and give.
            game.Do("toggle UiFriCoinLog/TogGroup/TogFri");
            Assert.Contains("<TogGroup/TogData> off\n  <TogGroup/TogFri> on", Panel(game.Screen, "UiFriCoinLog"));
            game.Do("toggle UiFriCoinLog/TogExchange");
            Assert.Contains("<TogIncome> off\n  <TogGive> off\n  <TogExchange> on", Panel(game.Screen, "UiFriCoinLog"));
            game.Do("click UiFriCoinLog/BtnClose");
            // Reopening the coin log resets both groups to their first tab.
            game.Do("click UiFriendship2/GoVisit/BtnCoinDetail");
            string log = Panel(game.Screen, "UiFriCoinLog");
            Assert.Contains("<TogIncome> on\n  <TogGive> off\n  <TogExchange> off", log);
            Assert.Contains("<TogGroup/TogData> on\n  <TogGroup/TogFri> off", log);
        }

        [Theory]
        [InlineData(null, "friend/my_visit_log", "FriCoinLogDateDataMgr(Clone)/0/TxtTime: 2024/01/05")]
        [InlineData("TogGroup/TogFri", "friend/friend_fcoin_log", "FriCoinLogFriDataMgr(Clone)/0/TxtName: 邻摊小陈")]
        [InlineData("TogGive", "friend/fcoin_give_log", "FriCoinGiveLogDataMgr(Clone)/0/TxtKind: 赠送给TA")]
        [InlineData("TogExchange", "friend/fcoin_log", "FriCoinExchangeLogDataMgr(Clone)/0/TxtKind: 兑换 钻石x10")]
        public void CoinLogTabsListTheirRecords(string tab, string route, string row)
        {
            using var game = OpenVisits();
            game.Do("click UiFriendship2/GoVisit/BtnCoinDetail");
            // A null tab means the default tab; each tab lists its rows from a single request on
            // its own route.
            if (tab != null) game.Do("toggle UiFriCoinLog/" + tab);
            Assert.Contains(row, Panel(game.Screen, "UiFriCoinLog"));
            Assert.Single(Asked(game, route));
        }

        [Fact]
        public void GivingCoinsFindsTheFriendThenGivesOverTheEncryptedClient()
        {
            using var game = OpenVisits();
            // The give dialog shows the coins owned, with the same three decimals as the page.
            game.Do("click UiFriendship2/GoVisit/BtnGive");
            Assert.Contains("TxtCoinNum: 拥有友谊金币：128.750", Panel(game.Screen, "UiFriCoinGive"));
            // Typing the id alone sends the search_user lookup, which fills in the receiver's
            // name.
            game.Do("type UiFriCoinGive/InputId 400002");
            Assert.Contains("\"invite_id\":\"400002\"", Asked(game, "friend/search_user").Single());
            Assert.Contains("TxtUserName: 夜市阿美", Panel(game.Screen, "UiFriCoinGive"));
            game.Do("type UiFriCoinGive/InputNum 5");
            game.Do("click UiFriCoinGive/BtnOK");
            // Only the friend id and the give_coin field name are checked in the body.
            string body = Asked(game, "friend/give_fcoin").Single();
            Assert.Contains("400002", body);
            Assert.Contains("give_coin", body);
            Assert.Contains("TxtTips: 赠送成功", Panel(game.Screen, "UiToast"));
            Assert.DoesNotContain("== UiFriCoinGive", game.Screen);
            // After the gift, the toast shows, the dialog closes and the page total shows 118.750.
            Assert.Contains("TxtAllPointAdd: 118.750", Panel(game.Screen, Page));
        }

        [Theory]
        [InlineData("", "5", "请输入好友ID")]
        [InlineData("4a", "5", "ID格式错误")]
        [InlineData("400002", "", "请输入转赠数量")]
        [InlineData("400002", "abc", "数量格式错误")]
        [InlineData("400002", "1.5", "转增的数量需要为整数")]
        public void GivingChecksIdThenAmountBeforeAsking(string id, string amount, string toast)
        {
            using var game = OpenVisits();
            game.Do("click UiFriendship2/GoVisit/BtnGive");
            game.Do("type UiFriCoinGive/InputId " + id);
            game.Do("type UiFriCoinGive/InputNum " + amount);
            game.Do("click UiFriCoinGive/BtnOK");
            Assert.Contains("TxtTips: " + toast, Panel(game.Screen, "UiToast"));
            Assert.Contains("== UiFriCoinGive", game.Screen);
            Assert.Empty(Asked(game, "friend/give_fcoin"));
        }

        [Fact]
        public void ARefusedGiftShowsWhyAndKeepsTheCoins()
        {
            using var game = OpenVisits();
            // On a refused gift the toast gives the reason, and both the dialog's count and the
            // page total stay at 128.750.
            game.Fail("friend/give_fcoin", 0, "今日赠送已达上限");
            game.Do("click UiFriendship2/GoVisit/BtnGive");
            game.Do("type UiFriCoinGive/InputId 400002");
            game.Do("type UiFriCoinGive/InputNum 5");
            game.Do("click UiFriCoinGive/BtnOK");
            Assert.Contains("TxtTips: 今日赠送已达上限", Panel(game.Screen, "UiToast"));
            Assert.Contains("TxtCoinNum: 拥有友谊金币：128.750", Panel(game.Screen, "UiFriCoinGive"));
            Assert.Contains("TxtAllPointAdd: 128.750", Panel(game.Screen, Page));
        }
    }
}
