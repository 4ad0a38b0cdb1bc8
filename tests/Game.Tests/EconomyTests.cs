/*
 * Checks the shop, warehouse, compose, trade, draws, wheels, diamond tasks and log, diamond
 * giving, rank, prosperity tasks and selling by driving GameSession with text commands and reading
 * panels, toasts and server requests. Main writes the street's prosperity and the seller flag into
 * the home reply before login, so screens gated on them open as required; Staples goes on to the
 * warehouse's rare tab. Reply changes passed as before, or set on a server started ahead of time,
 * take effect from the first request. Failures are made with Fail or raw JSON in Server.Overrides,
 * and tests check both the toast and that no request or state change followed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using GameServerStandIn;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The economy jobs (issue 8), run from the main screen after a guest login.
	/// </summary>
	public class EconomyTests
	{
		/// <summary>Logs in as a guest with the street's prosperity and seller state the home data gives, collects the offline income and leaves the tutorial.</summary>
		static GameSession Main(int prosperity = 0, bool seller = false, Action<GameSession> before = null, GameServer server = null)
		{
			// A null server leaves the choice to GameSession. A passed one lets start parameters
			// be changed before this session exists.
			var game = new GameSession(server: server);
			game.Change("index/index", d =>
			{
				d["data"]["street"]["prosperity"] = prosperity;
				d["data"]["possession"]["is_seller"] = seller;
			});
			// The caller's changes run after the home-data change, so they can still override
			// prosperity or seller state.
			before?.Invoke(game);
			game.LoginAsGuest();
			game.Do("click UiOnLineBack/BtnGet");
			// The tutorial masks the bottom bar until it is skipped (it ends by itself past 100 prosperity).
			if (prosperity <= 100) game.Do("click UiNewGuide/BtnJump");
			return game;
		}


		/// <summary>
		/// Routes come back in request order with duplicates kept, for counting repeats and for
		/// order checks.
		/// </summary>
		static List<string> Routes(GameSession game) => game.Server.Requests.Select(r => r.Route).ToList();

		/// <summary>The body of the last request to a route, as JSON.</summary>
		static JObject Body(GameSession game, string route) =>
			JObject.Parse(game.Server.Requests.Last(r => r.Route == route).Body);

		// ---- shop

		[Fact]
		public void ShopTabListsFoodsAndBuyingOneSpendsDiamonds()
		{
			using var game = Main();
			game.Do("toggle UiBottomToggles/TogShop");
			Assert.Contains("ScrollView/0/TxtName: 烤红薯", game.Panel("UiDemoShopView"));
			game.Do("click UiDemoShopView/ScrollView/0/BtnBuy");
			// Row 0 costs 20 diamonds, shown in the buy confirm before anything is sent.
			Assert.Contains("TxtBuyTip: 花费：20钻石", game.Panel("UiShopBuy"));
			game.Do("click UiShopBuy/BtnBuy");
			Assert.Equal("101", (string)Body(game, "shop/buy_foods")["good_id"]);
			// The buy sends the good id as a form string; the diamond count shown afterwards comes
			// from the reply.
			Assert.Contains("TxtJewel: 480", game.Panel("UiNewGameMain"));
			Assert.Contains("TxtTips: 购买成功", game.Panel("UiToast"));
		}

		[Fact]
		public void ShopInReviewModeReadsTheCheckShop()
		{
			// The start parameters come before the session's first screen.
			using var server = GameServer.Start();
			// is_apple_login switches the shop to the review listing, which fetches
			// shop/check_shop and never shop/index.
			GameSession.Change(server, "index/initParams", d => d["data"]["is_apple_login"] = true);
			using var game = Main(server: server);
			game.Do("toggle UiBottomToggles/TogShop");
			Assert.Contains("shop/check_shop", Routes(game));
			Assert.DoesNotContain("shop/index", Routes(game));
		}

		[Fact]
		public void BuyingAFoodDearerThanTheDiamondsHeldAsksNothing()
		{
			using var game = Main();
			game.Do("toggle UiBottomToggles/TogShop");
			game.Do("click UiDemoShopView/ScrollView/2/BtnBuy");
			game.Do("click UiShopBuy/BtnBuy");
			// Row 2 costs more than the diamonds held, so the buy is refused on the client with no
			// request.
			Assert.Contains("TxtTips: 钻石不足", game.Panel("UiToast"));
			Assert.DoesNotContain("shop/buy_foods", Routes(game));
		}

		[Fact]
		public void AFailedBuyToastsAndKeepsTheDiamonds()
		{
			using var game = Main();
			game.Fail("shop/buy_foods", 0, "库存不足");
			game.Do("toggle UiBottomToggles/TogShop");
			game.Do("click UiDemoShopView/ScrollView/0/BtnBuy");
			game.Do("click UiShopBuy/BtnBuy");
			Assert.Contains("TxtTips: 库存不足", game.Panel("UiToast"));
			// After the failed buy, the diamond count shown stays at the starting 20.
			Assert.Contains("TxtJewel: 20", game.Panel("UiNewGameMain"));
		}

		[Fact]
		public void FriendCoinsBuyAShopItemOnlyWhenEnoughAreHeld()
		{
			using var game = Main();
			// With only 50 friend coins, the 100-coin item is refused on the client.
			game.Change("friend/index", r => r["data"]["user_fcoin"] = 50);
			game.Do("toggle UiBottomToggles/TogFriend");
			game.Do("toggle UiFriendship2/TogPage");
			game.Do("click UiFriendship2/GoVisit/BtnExchange");
			game.Do("click UiFriCoinShop/ScrollView/0/BtnClick");
			Assert.Contains("TxtTips: 友谊金币不足", game.Panel("UiToast"));

			game.Do("click UiFriCoinShop/BtnClose");
			// The override is dropped, and the page toggle is flipped off and on so the friend
			// screen loads again, this time with enough coins for the 100-coin price.
			game.Server.Overrides.TryRemove("friend/index", out _);
			game.Do("toggle UiFriendship2/TogPage");
			game.Do("toggle UiFriendship2/TogPage");
			game.Do("click UiFriendship2/GoVisit/BtnExchange");
			game.Do("click UiFriCoinShop/ScrollView/0/BtnClick");
			Assert.Contains("TxtBuyTip: 花费：100友谊金币", game.Panel("UiShopBuy"));
			game.Do("click UiShopBuy/BtnBuy");
			Assert.Contains("integral/give_goods", Routes(game));
			Assert.Contains("TxtTips: 兑换成功", game.Panel("UiToast"));
		}

		// ---- warehouse, compose, trade

		static GameSession Staples(Action<GameSession> before = null)
		{
			var game = Main(before: before);
			// Staples opens the warehouse and then its rare tab; before runs ahead of login like
			// Main's.
			game.Do("click UiNewGameMain/BtnWerehouse");
			game.Do("toggle UiWarehouse/TogRare");
			return game;
		}

		[Fact]
		public void WarehouseListsFoodsAndTheRareTabListsStaples()
		{
			using var game = Main();
			game.Do("click UiNewGameMain/BtnWerehouse");
			Assert.Contains("mList/0/TxtNum: 3个", game.Panel("UiWarehouse"));
			Assert.Contains("staple/foodslist_v2", Routes(game));
			game.Do("toggle UiWarehouse/TogRare");
			string warehouse = game.Panel("UiWarehouse");
			// Fragments come before the staples.
			Assert.Contains("mStapleList/0/TxtLevel: 佛跳墙残页", warehouse);
			Assert.Contains("mStapleList/2/TxtLevel: 1级", warehouse);
			Assert.Contains("TxtSpecNum: 特效水饺：3个", warehouse);
		}

		[Fact]
		public void TheStapleNoticeShowsUntilItIsConfirmedOnce()
		{
			using var game = Staples(g => g.Change("staple/user_staple_v3", d => d["data"]["is_show"] = 1));
			// With is_show set, opening the rare tab raises the compose-rule notice.
			Assert.Contains("三个同级原料可合成一个高一级原料", game.Panel("UiNotice"));
			game.Do("click UiNotice/BtnOK");
			game.Do("click UiWarehouse/BtnClose");
			game.Do("click UiNewGameMain/BtnWerehouse");
			game.Do("toggle UiWarehouse/TogRare");
			// After one OK, closing and reopening the tab shows no notice, even though nothing in
			// the test resets the flag.
			Assert.DoesNotContain("三个同级原料", game.Panel("UiNotice"));
		}

		[Fact]
		public void EnoughFragmentsComposeARareFood()
		{
			using var game = Staples();
			game.Do("click UiWarehouse/mStapleList/0/BtnComp");
			// Row 0 has enough fragments, so compose sends its fragment id and the rare food's row
			// count becomes 1.
			Assert.Equal("9001", (string)Body(game, "staple/fragment_compose")["fragment_id"]);
			Assert.Contains("TxtCookTip: 恭喜获得一份佛跳墙", game.Panel("UiCookTip"));
			Assert.Contains("mStapleList/0/TxtNameAndNum: 1个", game.Panel("UiWarehouse"));
		}

		[Theory]
		[InlineData("mStapleList/1/BtnComp", "需要5个才能合成")]
		[InlineData("mStapleList/0/BtnTrade", "暂未开放，敬请期待！")]
		[InlineData("mStapleList/2/BtnTrade", "至少2级才能售卖")]
		public void StapleRowsRefuseWhatTheyCannotDo(string button, string toast)
		{
			// Row 1 lacks fragments (5 are needed), row 0 cannot be traded, and row 2 is level 1
			// while trading needs level 2. Each is refused with its toast before any compose or
			// seller request.
			using var game = Staples();
			game.Do("click UiWarehouse/" + button);
			Assert.Contains("TxtTips: " + toast, game.Panel("UiToast"));
			Assert.DoesNotContain(Routes(game), r => r == "staple/fragment_compose" || r == "staple/staple_seller");
		}

		[Fact]
		public void ComposingAStapleRaisesItsLevel()
		{
			using var game = Staples();
			game.Do("click UiWarehouse/mStapleList/2/BtnComp");
			// The dialog states the rule that three of level 1 make one of level 2, together with
			// the sell price of the result.
			Assert.Contains("TxtTips: 3个1级合成1个2级（可售20钻石）", game.Panel("UiCompStaple"));
			game.Do("click UiCompStaple/BtnConfirm");
			// The compose sends the staple id, and the tip names what the reply gave.
			Assert.Equal(1, (int)Body(game, "staple/staple_compose")["staple_id"]);
			Assert.Contains("TxtTips: 获得1个2级面粉", game.Panel("UiCompStapleTip"));
		}

		[Fact]
		public void AStapleWithNoFragmentsComposesAsAStaple()
		{
			// Even with the first staple's fragment count at zero, row 2 opens the level compose
			// dialog and never calls fragment compose.
			using var game = Staples(g => g.Change("staple/user_staple_v3", d => d["data"]["list"][0]["fragment_num"] = 0));
			game.Do("click UiWarehouse/mStapleList/2/BtnComp");
			Assert.Contains("TxtTips: 3个1级合成1个2级（可售20钻石）", game.Panel("UiCompStaple"));
			Assert.DoesNotContain("staple/fragment_compose", Routes(game));
		}

		[Fact]
		public void AFailedComposeShowsTheLoss()
		{
			using var game = Staples();
			// A raw reply with a non-zero code and a message counts as a failed compose. The tip
			// shows the loss, and the warehouse row is shown updated.
			game.Server.Overrides["staple/staple_compose"] = "{\"code\":2,\"msg\":\"合成失败\"}";
			game.Do("click UiWarehouse/mStapleList/2/BtnComp");
			game.Do("click UiCompStaple/BtnConfirm");
			string tip = game.Panel("UiCompStapleTip");
			Assert.Contains("TxtTitle: 合成失败", tip);
			Assert.Contains("TxtTips: 损失1个1级面粉", tip);
			Assert.Contains("mStapleList/2/TxtNameAndNum: 4个", game.Panel("UiWarehouse"));
		}

		[Fact]
		public void EffectComposeSpendsSpecialDumplings()
		{
			using var game = Staples();
			game.Do("click UiWarehouse/mStapleList/3/BtnComp");
			game.Do("click UiCompStaple/BtnEffect");
			// Effect compose is announced as using 2 special dumplings before confirming. The
			// count held (3) covers it, so staple_compose_v2 is sent.
			Assert.Contains("即将消耗2个水饺", game.Panel("UiCompStapleEff"));
			game.Do("click UiCompStapleEff/BtnConfirm");
			Assert.Equal(2, (int)Body(game, "staple/staple_compose_v2")["staple_id"]);
			Assert.Contains("TxtTips: 获得1个3级五花肉", game.Panel("UiCompStapleTip"));
		}

		[Fact]
		public void EffectComposeNeedsEnoughSpecialDumplings()
		{
			// Holding only 1 special dumpling against the 2 needed makes the confirm refuse, with
			// no request.
			using var game = Staples(g => g.Change("staple/user_staple_v3", d => d["data"]["user_spec_num"] = 1));
			game.Do("click UiWarehouse/mStapleList/3/BtnComp");
			game.Do("click UiCompStaple/BtnEffect");
			game.Do("click UiCompStapleEff/BtnConfirm");
			Assert.Contains("TxtTips: 特效水饺数量不足", game.Panel("UiToast"));
			Assert.DoesNotContain("staple/staple_compose_v2", Routes(game));
		}

		[Fact]
		public void TradingAStapleListsItAtTheChosenPrice()
		{
			using var game = Staples();
			game.Do("click UiWarehouse/mStapleList/3/BtnTrade");
			// The trade price starts at 10 diamonds; one add raises it to 12, which is sent as the
			// price.
			Assert.Contains("TxtDiaNum: 10钻石", game.Panel("UiCompTrade"));
			game.Do("click UiCompTrade/BtnAdd");
			game.Do("click UiCompTrade/BtnOK");
			JObject body = Body(game, "staple/staple_seller");
			Assert.Equal(2, (int)body["staple_id"]);
			Assert.Equal(12, (int)body["price"]);
			Assert.Contains("恭喜！上架成功！", game.Panel("UiCompTradeTip"));
		}

		[Theory]
		[InlineData("BtnAdd", 4, "售价不能再高了", "18钻石")]
		[InlineData("BtnMinus", 2, "售价不能再低了", "8钻石")]
		public void TradePriceStopsAtTheEndsOfItsChoices(string button, int clicks, string toast, string price)
		{
			using var game = Staples();
			game.Do("click UiWarehouse/mStapleList/3/BtnTrade");
			// The price moves in steps between fixed ends. After the given clicks it sits at 18 or
			// 8, and the last click toasts that it can go no further.
			for (int i = 0; i < clicks; i++) game.Do("click UiCompTrade/" + button);
			Assert.Contains("TxtTips: " + toast, game.Panel("UiToast"));
			Assert.Contains("TxtDiaNum: " + price, game.Panel("UiCompTrade"));
		}

		[Fact]
		public void AFailedTradeToastsAndListsNothing()
		{
			using var game = Staples();
			game.Fail("staple/staple_seller", 0, "上架失败");
			game.Do("click UiWarehouse/mStapleList/3/BtnTrade");
			game.Do("click UiCompTrade/BtnOK");
			Assert.Contains("TxtTips: 上架失败", game.Panel("UiToast"));
			// A failed listing toasts the server's message and no success tip appears anywhere on
			// screen.
			Assert.DoesNotContain("上架成功", game.Screen);
		}

		[Fact]
		public void DecomposingAFoodTakesOneFromTheWarehouse()
		{
			using var game = Main();
			game.Do("click UiNewGameMain/BtnWerehouse");
			game.Do("click UiWarehouse/mList/0/BtnDecomp");
			Assert.Contains("TxtTips: 分解1个烤红薯可获得面粉", game.Panel("UiCompose"));
			game.Do("click UiCompose/BtnConfirm");
			Assert.Equal(101, (int)Body(game, "staple/break_down")["foods_id"]);
			// Decomposing row 0 sends its food id, and the count falls from 3 to 2.
			Assert.Contains("mList/0/TxtNum: 2个", game.Panel("UiWarehouse"));
			Assert.Contains("恭喜！分解成功！", game.Panel("UiCompTip"));
		}

		// ---- snack and staple draw

		[Fact]
		public void FullProsperityDrawsASnack()
		{
			// Prosperity 250 enables the draw without the tutorial; Main skips the tutorial only
			// at 100 or below.
			using var game = Main(prosperity: 250);
			game.Do("click UiNewGameMain/BtnConsume");
			Assert.Contains("TxtTitle: 抽取小吃", game.Panel("UiSnackDraw"));
			game.Do("click UiSnackDraw/BtnCompound");
			// The wait lets the draw animation finish before the result request and panel.
			game.Do("wait 6");
			Assert.Contains("shop/lottery_result_v2", Routes(game));
			string result = game.Panel("UiSnackDrawGet");
			Assert.Contains("TxtGetType: 恭喜获得1份糖葫芦", result);
			Assert.Contains("TxtBtn: 去售卖", result);
		}

		[Fact]
		public void APaperMoneyPrizeLeadsToTheWallet()
		{
			// This changed lottery reply makes the prize paper money worth 0.5, so collecting it
			// opens the wallet and fetches the balance.
			using var game = Main(prosperity: 250, before: g => g.Change("shop/lottery_result_v2", d =>
			{
				d["data"]["food_info"]["is_paper"] = true;
				d["data"]["food_info"]["paper_money"] = "0.5";
			}));
			game.Do("click UiNewGameMain/BtnConsume");
			game.Do("click UiSnackDraw/BtnCompound");
			game.Do("wait 6");
			Assert.Contains("TxtGetType: 0.5元现金", game.Panel("UiSnackDrawGet"));
			game.Do("click UiSnackDrawGet/BtnGet");
			Assert.Contains("== UiMyWallet", game.Screen);
			Assert.Contains("money/get_my_money", Routes(game));
		}

		[Fact]
		public void ASnackPrizeUnlocksSellingByAnAd()
		{
			using var game = Main(prosperity: 250);
			game.Do("click UiNewGameMain/BtnConsume");
			game.Do("click UiSnackDraw/BtnCompound");
			game.Do("wait 6");
			game.Do("click UiSnackDrawGet/BtnGet");
			// Watching the unlock ad calls index/update_seller, and the next dialog leads to the
			// sell screen's first order.
			game.Do("click UiDlgWatchAdsForUnlockSale/BtnWatch");
			Assert.Contains("index/update_seller", Routes(game));
			Assert.Contains("售卖功能已解锁", game.Panel("UiDlgGo2Sale"));
			game.Do("click UiDlgGo2Sale/BtnOK");
			Assert.Contains("mOderList/0/TxtTitle: 新手小吃礼包", game.Panel("UiSellView"));
		}

		[Fact]
		public void TheSwitchDrawsAStaple()
		{
			using var game = Main(prosperity: 250);
			game.Do("click UiNewGameMain/BtnConsume");
			// The switch changes the draw to staples, which ends with staple/staple_result and a
			// go-compose button.
			game.Do("click UiSnackDraw/BtnSwitch");
			Assert.Contains("TxtTitle: 抽取原料", game.Panel("UiSnackDraw"));
			game.Do("click UiSnackDraw/BtnCompound");
			game.Do("wait 6");
			Assert.Contains("staple/staple_result", Routes(game));
			string result = game.Panel("UiSnackDrawGet");
			Assert.Contains("TxtGetType: 恭喜获得1份五花肉", result);
			Assert.Contains("TxtBtn: 去合成", result);
		}

		[Fact]
		public void APickOneStapleDrawTakesTheChosenStaple()
		{
			// With is_spec_result set, the staple draw hides the compound button and lets the
			// player pick; row 1 sends staple_id 2 (row index plus one).
			using var game = Main(prosperity: 250, before: g => g.Change("staple/staple_lottery_v2", d => d["data"]["is_spec_result"] = true));
			game.Do("click UiNewGameMain/BtnConsume");
			game.Do("click UiSnackDraw/BtnSwitch");
			Assert.DoesNotContain("BtnCompound", game.Panel("UiSnackDraw"));
			game.Do("click UiSnackDraw/mList/1/BtnSel");
			Assert.Contains("TxtTitle: 确定", game.Panel("UiSnackDrawGet"));
			game.Do("click UiSnackDrawGet/BtnGet");
			Assert.Equal(2, (int)Body(game, "staple/staple_result_spec")["staple_id"]);
			Assert.Contains("TxtTitle: 恭喜获得", game.Panel("UiSnackDrawGet"));
		}

		[Fact]
		public void ProsperityPastAHundredTellsTheNextMilestone()
		{
			using var game = Main(prosperity: 150);
			game.Do("click UiNewGameMain/BtnConsume");
			// At 150 prosperity the consume button tells of the next milestone at 200, and the
			// count shown rises by one to 151.
			Assert.Contains("繁荣度到达<color=#ff0000FF>200</color>", game.Panel("UiDlgTipsOnProspectAdd"));
			Assert.Contains("TxtProsperity: 151", game.Panel("UiNewGameMain"));
		}

		// ---- wheels

		[Fact]
		public void LuckyWheelSpinsThenOffersSpinsForAVideo()
		{
			using var game = Main(prosperity: 150);
			game.Do("click UiNewGameMain/BtnLuckyWheel");
			Assert.Contains("TxtNum: 剩余次数：3", game.Panel("UiLuckyWheelView"));
			// Each spin needs the wait so its result request finishes before the next start; three
			// spins use up the three shown.
			for (int i = 0; i < 3; i++)
			{
				game.Do("click UiLuckyWheelView/BtnStart");
				game.Do("wait 6");
			}
			Assert.Equal(3, Routes(game).Count(r => r == "lottery/get_result"));
			Assert.Contains("TxtNum: 剩余次数：0", game.Panel("UiLuckyWheelView"));
			game.Do("click UiLuckyWheelView/BtnStart");
			Assert.Contains("是否观看视频增加2次转盘机会？", game.Panel("UiLuckyWheelTip"));
			game.Do("click UiLuckyWheelTip/BtnOK");
			// At zero spins, start asks to watch a video. OK reports the ad as draw_addtimes, and
			// the remaining count is shown again as 3.
			Assert.Equal("draw_addtimes", (string)Body(game, "report/adsup_v2")["ads_type"]);
			Assert.Contains("TxtNum: 剩余次数：3", game.Panel("UiLuckyWheelView"));
		}

		[Fact]
		public void JewelWheelSpendsPointsAndRefusesWithoutEnough()
		{
			using var game = Main();
			game.Do("toggle UiBottomToggles/TogDiamond");
			game.Do("click UiDiamondsGet/mList/2/BtnGo");
			Assert.Contains("TxtPoint: 当前积分：150", game.Panel("UiLuckyWheelJewel"));
			// The draw tip has to be accepted before the spin; the wait lets the reward request
			// run.
			game.Do("click UiLuckyWheelJewel/BtnStart");
			game.Do("click UiDlgTipsOnDraw/BtnGet");
			game.Do("wait 6");
			Assert.Contains("diamondlottery/get_reward", Routes(game));
			// A spin costs 100 points: 150 falls to 50, so the second try is refused and
			// get_reward is sent only once.
			Assert.Contains("TxtPoint: 当前积分：50", game.Panel("UiLuckyWheelJewel"));
			Assert.Contains("TxtJewel: 520", game.Panel("UiNewGameMain"));

			game.Do("click UiLuckyWheelJewel/BtnStart");
			game.Do("click UiDlgTipsOnDraw/BtnGet");
			Assert.Contains("TxtTips: 积分不足", game.Panel("UiToast"));
			Assert.Single(Routes(game), r => r == "diamondlottery/get_reward");
		}

		// ---- diamonds

		[Fact]
		public void DiamondTabReportsDiamondsThenListsTasks()
		{
			using var game = Main();
			game.Do("toggle UiBottomToggles/TogDiamond");
			var routes = Routes(game);
			// The diamond report has to come before the task list is fetched.
			Assert.True(routes.IndexOf("report/diamondsup") < routes.IndexOf("task/my_achievement"));
			string tasks = game.Panel("UiDiamondsGet");
			Assert.Contains("mList/0/TxtProgress: 2/5", tasks);
			// With the unchanged task list, no game try row appears.
			Assert.DoesNotContain("试玩小游戏", tasks);
			Assert.Contains("TxtJewel: 500", game.Panel("UiNewGameMain"));
		}

		[Fact]
		public void WatchingAnAdCountsForTheTaskAndClaimingPaysIt()
		{
			using var game = Main();
			game.Do("toggle UiBottomToggles/TogDiamond");
			game.Do("click UiDiamondsGet/mList/0/BtnWatch");
			// Watching the ad sends the task id and ad id, and progress moves from 2/5 to 3/5
			// while the watch button stays enabled.
			Assert.Equal("1", (string)Body(game, "task/watch_ads")["task_id"]);
			Assert.Equal("ad_task_1", (string)Body(game, "task/watch_ads")["ads_id"]);
			Assert.Contains("mList/0/TxtProgress: 3/5", game.Panel("UiDiamondsGet"));
			Assert.DoesNotContain("BtnWatch] (disabled)", game.Panel("UiDiamondsGet"));

			game.Do("click UiDiamondsGet/mList/1/BtnGet");
			// Claiming row 1 sends task id 2 and turns the row into its received state.
			Assert.Equal("2", (string)Body(game, "task/receive")["task_id"]);
			Assert.Contains("[mList/1/BtnIsReceive]", game.Panel("UiDiamondsGet"));
			Assert.Contains("TxtTips: 领取成功", game.Panel("UiToast"));
		}

		[Fact]
		public void AGameTaskGoesToTheDevicesGameCenter()
		{
			// With is_dlg false on the fourth task, going to it calls the device's game centre
			// instead of opening a dialog.
			using var game = Main(before: g => g.Change("task/my_achievement", d => d["data"]["list"][3]["is_dlg"] = false));
			game.Do("toggle UiBottomToggles/TogDiamond");
			game.Do("click UiDiamondsGet/mList/3/BtnGo");
			var calls = (System.Collections.IEnumerable)game.Type("UnityStandIn", "UnityEngine.AndroidJavaObject").GetField("Calls").GetValue(null);
			Assert.Contains(calls.Cast<object>(), c => c.ToString().Contains("OpenGameCenter"));
		}

		[Fact]
		public void DiamondLogListsTheChanges()
		{
			using var game = Main();
			game.Do("click UiNewGameMain/BtnDiamondDetail");
			string log = game.Panel("UiBalanceDetail");
			Assert.Contains("TxtTitle: 钻石明细", log);
			Assert.Contains("LogDataMgr/0/TxtRemark: 等级奖励", log);
			// The diamond log offers a give button and is fetched from shop/diamond_log; back
			// closes it.
			Assert.Contains("[BtnGive]", log);
			Assert.Contains("shop/diamond_log", Routes(game));
			game.Do("click UiBalanceDetail/BtnBack");
			Assert.DoesNotContain("== UiBalanceDetail", game.Screen);
		}

		[Fact]
		public void GivingDiamondsFindsTheFriendAndSendsTheAmount()
		{
			using var game = Main();
			game.Do("click UiNewGameMain/BtnDiamondDetail");
			game.Do("click UiBalanceDetail/BtnGive");
			Assert.Contains("TxtCoinNum: 拥有钻石数量：20", game.Panel("UiDiamondGive"));
			game.Do("type UiDiamondGive/InputId 12345");
			// Typing the friend's id looks up and shows the friend's name before the amount is
			// entered.
			Assert.Contains("TxtUserName: 夜市阿美", game.Panel("UiDiamondGive"));
			game.Do("type UiDiamondGive/InputNum 5");
			game.Do("click UiDiamondGive/BtnOK");
			JObject body = Body(game, "shop/give_diamond");
			Assert.Equal("12345", (string)body["invite_id"]);
			// The id and amount are sent as form strings; the diamond count shown afterwards comes
			// from the reply.
			Assert.Equal("5", (string)body["give_diamond"]);
			Assert.Contains("TxtTips: 转赠成功", game.Panel("UiToast"));
			Assert.Contains("TxtJewel: 400", game.Panel("UiNewGameMain"));
		}

		[Theory]
		[InlineData("", "5", "请输入好友ID")]
		[InlineData("12345", "", "请输入转赠数量")]
		[InlineData("12345", "5.5", "数量格式错误，请重新输入")]
		[InlineData("12345", "5.0", "转增的数量需要为整数")]
		public void GivingDiamondsChecksTheIdAndAmount(string id, string amount, string toast)
		{
			using var game = Main();
			game.Do("click UiNewGameMain/BtnDiamondDetail");
			game.Do("click UiBalanceDetail/BtnGive");
			// An empty value is never typed, so the field keeps its initial empty text.
			if (id != "") game.Do("type UiDiamondGive/InputId " + id);
			if (amount != "") game.Do("type UiDiamondGive/InputNum " + amount);
			game.Do("click UiDiamondGive/BtnOK");
			// Checks run in order: id, then amount present, then format, then whole number. "5.5"
			// fails the format check, while "5.0" passes it and fails the whole-number check;
			// either way nothing is sent.
			Assert.Contains("TxtTips: " + toast, game.Panel("UiToast"));
			Assert.DoesNotContain("shop/give_diamond", Routes(game));
		}

		[Fact]
		public void AFailedGiftToastsAndKeepsTheDialog()
		{
			using var game = Main();
			game.Fail("shop/give_diamond", 0, "好友不存在");
			game.Do("click UiNewGameMain/BtnDiamondDetail");
			game.Do("click UiBalanceDetail/BtnGive");
			game.Do("type UiDiamondGive/InputId 12345");
			game.Do("type UiDiamondGive/InputNum 5");
			game.Do("click UiDiamondGive/BtnOK");
			Assert.Contains("TxtTips: 好友不存在", game.Panel("UiToast"));
			Assert.Contains("== UiDiamondGive", game.Screen);
			// A failed gift keeps the dialog open and the diamond count at 20.
			Assert.Contains("TxtJewel: 20", game.Panel("UiNewGameMain"));
		}

		// ---- rank, prosperity

		[Fact]
		public void RankShowsProsperityThenEarningsAndPagesOn()
		{
			using var game = Main(prosperity: 150);
			game.Do("click UiNewGameMain/BtnRank");
			// The rank opens on prosperity (type 1); the earnings toggle asks type 0 and relabels
			// the score column.
			Assert.Equal("1", (string)Body(game, "index/rank")["type"]);
			Assert.Contains("RankList/0/TxtVol: 9.8万", game.Panel("UiRankView"));
			game.Do("toggle UiRankView/TogPrimo");
			Assert.Equal("0", (string)Body(game, "index/rank")["type"]);
			string rank = game.Panel("UiRankView");
			Assert.Contains("RankList/0/TxtVol: 128.5元", rank);
			Assert.Contains("TxtUserScoreOrCash: 累计收益", rank);
			game.Do("click UiRankView/RankList/BtnLoadMore");
			// Load more asks for page 2 and appends rows from index 5.
			Assert.Equal("2", (string)Body(game, "index/rank")["page"]);
			Assert.Contains("RankList/5/TxtName: 摊主阿明", game.Panel("UiRankView"));
		}

		[Fact]
		public void ProsperityTaskCountsDownThenPaysAfterAnAd()
		{
			using var game = Main();
			game.Do("click UiNewGameMain/BtnAddProsperous");
			Assert.Contains("mList/1/TxtCD: 已维护", game.Panel("UiProsperousAdd"));
			game.Do("click UiProsperousAdd/mList/0/BtnCD");
			// Row 0 is started. While its countdown runs, starting row 2 is refused with a wait
			// toast.
			game.Do("click UiProsperousAdd/mList/2/BtnCD");
			Assert.Contains("TxtTips: 请等待打扫卫生完成", game.Panel("UiToast"));
			game.Do("wait 35");
			// After the 35-second wait, row 0's reward follows an ad. It sends task id 1, shows
			// the +20 tip and resets the row to its start label.
			game.Do("click UiProsperousAdd/mList/0/BtnGet");
			JObject body = Body(game, "prosperitytask/watch_ads");
			Assert.Equal("1", (string)body["task_id"]);
			Assert.Contains("TxtTips: 恭喜获得繁荣度+20", game.Panel("UiProsperousAddSuccedTip"));
			Assert.Contains("mList/0/TxtCD: 去完成", game.Panel("UiProsperousAdd"));
		}

		[Fact]
		public void ProsperityRuleShowsTheServersText()
		{
			using var game = Main();
			game.Do("click UiNewGameMain/BtnPrograssRule");
			// The rule text shown comes from the server.
			Assert.Contains("TxtContent: 繁荣度越高，摊位收益越多。", game.Panel("UiProsperousRule"));
		}

		// ---- sell

		[Fact]
		public void SellingAnOrderAsksTheRealNameFirst()
		{
			using var game = Main(prosperity: 150, seller: true);
			game.Do("click UiNewGameMain/BtnSell");
			game.Do("click UiSellView/mOderList/0/BtnSell");
			game.Do("type UiSellAuthen/InputNameField 张三");
			// Selling first asks for the real name; applying sends it with order id 1, and the tip
			// shows immediate payment rather than a waiting line.
			game.Do("click UiSellAuthen/BtnApply");
			JObject body = Body(game, "shop/buy_order");
			Assert.Equal(1, (int)body["order_id"]);
			Assert.Equal("张三", (string)body["real_name"]);
			string tip = game.Panel("UiSellSuccedTip");
			Assert.Contains("TxtDone: 出售成功，收益已到账", tip);
			Assert.DoesNotContain("TxtWait", tip);
		}

		[Fact]
		public void AnOrderWithoutWeChatShowsTheQrCode()
		{
			using var game = Main(prosperity: 150, seller: true);
			// Code -300 with QR data from the order route keeps the sell dialog open and asks for
			// a WeChat scan instead of the success tip.
			game.Server.Overrides["shop/buy_order"] = "{\"code\":-300,\"msg\":\"请先绑定微信\",\"data\":{\"oauth_url\":\"https://wx.example/qr\",\"oauth_qr\":\"qr.png\"}}";
			game.Do("click UiNewGameMain/BtnSell");
			game.Do("click UiSellView/mOderList/0/BtnSell");
			game.Do("type UiSellAuthen/InputNameField 张三");
			game.Do("click UiSellAuthen/BtnApply");
			Assert.DoesNotContain("== UiSellSuccedTip", game.Screen);
			Assert.Contains("TxtTip: 请用微信扫码进行微信授权", game.Panel("UiSellAuthen"));
		}

		[Fact]
		public void RareSnacksSellOnlyWhenTheyCan()
		{
			using var game = Main(prosperity: 150, seller: true);
			game.Do("click UiNewGameMain/BtnSell");
			// The rare tab fetches staple/seller_order. Row 1 is an effect snack and is refused,
			// while row 0 asks for confirmation.
			game.Do("toggle UiSellView/TogRare");
			Assert.Contains("staple/seller_order", Routes(game));
			game.Do("click UiSellView/mListRare/1/BtnSell");
			Assert.Contains("TxtTips: 特效小吃无法售卖", game.Panel("UiToast"));
			game.Do("click UiSellView/mListRare/0/BtnSell");
			Assert.Contains("确定出售佛跳墙？", game.Panel("UiSellTip"));
		}

		[Fact]
		public void SellLogListsPastOrders()
		{
			using var game = Main(prosperity: 150, seller: true);
			game.Do("click UiNewGameMain/BtnSell");
			game.Do("click UiSellView/BtnSellDetail");
			Assert.Contains("shop/sell_log_v2", Routes(game));
			// The log fetches shop/sell_log_v2 and shows statuses; the orders button switches back
			// to the order list, which has none.
			Assert.Contains("/1/TxtStatus: 审核中", game.Panel("UiSellView"));
			game.Do("click UiSellView/BtnOder");
			Assert.DoesNotContain("TxtStatus", game.Panel("UiSellView"));
			// Closed while the log shows, the screen opens again with its orders; the log starts again at page 1.
			game.Do("click UiSellView/BtnSellDetail");
			game.Do("click UiSellView/BtnClose");
			game.Do("click UiNewGameMain/BtnSell");
			game.Do("click UiSellView/BtnSellDetail");
			// Reopening the screen and the log asks for page 1 again.
			Assert.Equal("1", (string)Body(game, "shop/sell_log_v2")["page"]);
		}
	}
}
