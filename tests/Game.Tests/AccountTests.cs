/*
 * Drives the game through GameSession to check the personal-centre jobs: profile, settings, logout
 * and account cancel, social contact, sign-in, wallet and withdraw, details, level rewards,
 * inviting and help. Main, My and Wallet build the session in layers, each going one screen
 * deeper. Their callbacks run before the guest login, so changed replies are already in place for
 * the first requests. Each test then sends text commands through Do and reads back the rendered
 * panels, the toast and the list of routes the server received. Checks on "[Button]\n" confirm
 * that a button's line ends right after its name, so it carries no "(disabled)" mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The account jobs (issue 7), run from the main screen after a guest login and the skipped tutorial.
	/// </summary>
	public class AccountTests
	{
		/// <summary>Logs in as a guest, collects the offline income and skips the tutorial; before runs first (reply changes).</summary>
		static GameSession Main(Action<GameSession> before = null)
		{
			// The hook runs before LoginAsGuest so that reply changes made with Change already
			// shape the home data the login fetches.
			var game = new GameSession();
			before?.Invoke(game);
			game.LoginAsGuest();
			game.Do("click UiOnLineBack/BtnGet");
			// The tutorial has to be skipped here: EconomyTests notes that it masks the bottom
			// bar, which My needs for its toggle.
			game.Do("click UiNewGuide/BtnJump");
			return game;
		}

		/// <summary>The main screen, then the personal centre (the bottom bar's "my" tab).</summary>
		static GameSession My(Action<GameSession> before = null)
		{
			var game = Main(before);
			game.Do("toggle UiBottomToggles/TogMy");
			return game;
		}

		/// <summary>The personal centre, then the wallet.</summary>
		static GameSession Wallet(Action<JObject> money = null)
		{
			// The money edit to the get_my_money reply goes in through My's before hook, so the
			// wallet's first balance fetch already sees it. A null money leaves the reply as the
			// server gives it.
			var game = My(g => { if (money != null) g.Change("money/get_my_money", money); });
			game.Do("click UiMyView/BtnWallet");
			return game;
		}


		/// <summary>
		/// A closed panel renders as the empty string, so any text at all means the panel is on
		/// screen.
		/// </summary>
		static bool Open(GameSession game, string name) => game.Panel(name) != "";

		/// <summary>
		/// Routes come back in request order with duplicates kept, so tests can count repeats or
		/// prove a route was never hit.
		/// </summary>
		static List<string> Routes(GameSession game) => game.Server.Requests.Select(r => r.Route).ToList();

		/// <summary>The body of the last request to a route, as JSON.</summary>
		static JObject Body(GameSession game, string route) =>
			JObject.Parse(game.Server.Requests.Last(r => r.Route == route).Body);

		/// <summary>
		/// The toast is read like any other panel; tests match its TxtTips line against the
		/// expected message.
		/// </summary>
		static string Toast(GameSession game) => game.Panel("UiToast");

		/// <summary>
		/// Uses reflection to read the static Calls list from the AndroidJavaObject type the
		/// session loaded, and turns each recorded device call into text so a test can search it
		/// for a Java method name.
		/// </summary>
		static IEnumerable<string> DeviceCalls(GameSession game) =>
			((System.Collections.IEnumerable)game.Type("UnityStandIn", "UnityEngine.AndroidJavaObject").GetField("Calls").GetValue(null))
				.Cast<object>().Select(c => c.ToString());

		// ---- my view and settings

		[Fact]
		public void TheMyTabShowsThePlayersCardFromGetInfo()
		{
			// Opening the my tab must fetch user/get_info; the name, ID and cash lines shown come
			// from that reply.
			using var game = My();
			Assert.Contains("user/get_info", Routes(game));
			string view = game.Panel("UiMyView");
			Assert.Contains("TxtName: 街角小老板", view);
			Assert.Contains("TxtId: ID:628401", view);
			Assert.Contains("TxtMyCash: ¥ 12.5", view);
		}

		[Fact]
		public void SettingsShowTheAccountAndLogoutReturnsToTheLoginScreenForGood()
		{
			using var game = My();
			game.Do("click UiMyView/BtnSetting");
			Assert.Contains("TxtMobile: 13800001234", game.Panel("UiMySetting"));
			game.Do("click UiMySetting/BtnLogout");
			Assert.True(Open(game, "UiLogin"));
			Assert.False(Open(game, "UiNewGameMain"));
			// A second session on the same data directory and server opens at the login screen.
			// This shows the logout is kept in the session's data, not only in memory.
			using var again = new GameSession(game.DataDir, game.Server);
			Assert.True(Open(again, "UiLogin"));
		}

		[Fact]
		public void AccountCancelAsksFirstThenUnsubscribesAndLogsOut()
		{
			using var game = My();
			game.Do("click UiMyView/BtnSetting");
			game.Do("click UiMySetting/BtnCancel");
			Assert.Contains("确认注销账号", game.Panel("UiNotice"));
			// The cancel button only raises a confirm notice; unsubscribe goes out after OK, then
			// the game drops to the login screen and toasts.
			Assert.DoesNotContain("user/unsubscribe", Routes(game));
			game.Do("click UiNotice/BtnOK");
			Assert.Contains("user/unsubscribe", Routes(game));
			Assert.True(Open(game, "UiLogin"));
			Assert.Contains("TxtTips: 账号已注销", Toast(game));
		}

		[Fact]
		public void AFailingAccountCancelShowsItsMessageAndStaysOnSettings()
		{
			using var game = My();
			// Code 0 with a message makes the route fail. The message becomes the toast, the
			// cancel button stays enabled, and the login screen is never reached.
			game.Fail("user/unsubscribe", 0, "有未完成的提现");
			game.Do("click UiMyView/BtnSetting");
			game.Do("click UiMySetting/BtnCancel");
			game.Do("click UiNotice/BtnOK");
			Assert.Contains("TxtTips: 有未完成的提现", Toast(game));
			Assert.Contains("[BtnCancel]\n", game.Panel("UiMySetting"));
			Assert.False(Open(game, "UiLogin"));
		}

		[Fact]
		public void SettingsOpenTheAgreementPages()
		{
			using var game = My();
			game.Do("click UiMyView/BtnSetting");
			game.Do("click UiMySetting/BtnService");
			// The agreement page address is built from the server's base URL plus a sign query, so
			// the check composes it the same way.
			Assert.Contains("TxtTitle: 服务协议\n  TxtPage: " + game.Server.BaseUrl + "index/index/text?sign=agreement", game.Panel("UiWebPage"));
		}

		[Fact]
		public void EarningsShowTheTotalAndTheBalance()
		{
			using var game = My();
			game.Do("click UiMyView/BtnEarnings");
			string page = game.Panel("UiMyEarnings");
			// The page shows two figures: the total earned, from its own field, and the current
			// balance (12.5) that the my view also shows.
			Assert.Contains("TxtAmount: 36.8元", page);
			Assert.Contains("TxtMyMoney: 12.5元", page);
		}

		// ---- social contact

		[Fact]
		public void SocialContactSavesBothAccounts()
		{
			using var game = My();
			game.Do("click UiMyView/BtnSetting");
			game.Do("click UiMySetting/BtnSocial");
			// The WeChat field comes pre-filled from the server. Only QQ is typed, and the save
			// sends both accounts plus is_visible as form strings, then closes the popup.
			Assert.Contains("InputWechatField = \"jiejiao_boss\"", game.Panel("UiSocialMes"));
			game.Do("type UiSocialMes/InputQQField 12345");
			game.Do("click UiSocialMes/BtnSave");
			var body = Body(game, "user/social_contact");
			Assert.Equal("jiejiao_boss", (string)body["wx_account"]);
			Assert.Equal("12345", (string)body["qq_account"]);
			Assert.Equal("1", (string)body["is_visible"]);
			Assert.Contains("TxtTips: 保存成功", Toast(game));
			Assert.False(Open(game, "UiSocialMes"));
		}

		[Fact]
		public void SocialContactWithBothAccountsEmptyIsNotSaved()
		{
			using var game = My();
			game.Do("click UiMyView/BtnSetting");
			game.Do("click UiMySetting/BtnSocial");
			// Typing nothing clears the pre-filled WeChat field. With QQ also empty, the save is
			// refused on the client, the popup stays open and no request is sent.
			game.Do("type UiSocialMes/InputWechatField ");
			game.Do("click UiSocialMes/BtnSave");
			Assert.Contains("TxtTips: 社交信息不能保存为空", Toast(game));
			Assert.True(Open(game, "UiSocialMes"));
			Assert.DoesNotContain("user/social_contact", Routes(game));
		}

		// ---- sign-in

		[Fact]
		public void SignInListsTheStreakRewardsAndClaimsAReachedDay()
		{
			// Prosperity is raised to 150 because at the default the sign-in button is hidden, as
			// the last test of this section shows.
			using var game = Main(g => g.Change("index/index", d => d["data"]["street"]["prosperity"] = 150));
			game.Do("click UiNewGameMain/BtnSignin");
			string page = game.Panel("UiMySignin");
			Assert.Contains("TxtDays: 已连续签到3天", page);
			Assert.Contains("mList/1/TxtSignTask: 连续签到3天", page);
			// With a three-day streak, row 0 is disabled, row 1 (the three-day reward) is
			// claimable, and row 2 has no button yet.
			Assert.Contains("[mList/0/BtnAccept] (disabled)", page);
			Assert.DoesNotContain("mList/2/BtnAccept", page);
			game.Do("click UiMySignin/mList/1/BtnAccept");
			// Claiming row 1 sends id 2, the row index plus one, and afterwards that row's button
			// turns disabled.
			Assert.Equal(2, (int)Body(game, "signin/signin_receive")["id"]);
			Assert.Contains("[mList/1/BtnAccept] (disabled)", game.Panel("UiMySignin"));
		}

		[Fact]
		public void AFailingSignInClaimShowsItsMessageAndTheDayStaysClaimable()
		{
			using var game = Main(g => g.Change("index/index", d => d["data"]["street"]["prosperity"] = 150));
			game.Fail("signin/signin_receive", 0, "请先观看视频");
			game.Do("click UiNewGameMain/BtnSignin");
			game.Do("click UiMySignin/mList/1/BtnAccept");
			Assert.Contains("TxtTips: 请先观看视频", Toast(game));
			// After the failed claim, row 1's button stays enabled so the day can be claimed
			// again.
			Assert.Contains("[mList/1/BtnAccept]\n", game.Panel("UiMySignin"));
		}

		[Fact]
		public void BelowOneHundredProsperityTheSignInButtonIsHidden()
		{
			using var game = Main();
			Assert.True(Open(game, "UiNewGameMain"));
			// At the default prosperity, below 100, the main screen opens without any sign-in
			// button.
			Assert.DoesNotContain("BtnSignin", game.Panel("UiNewGameMain"));
		}

		// ---- wallet and withdraw

		[Fact]
		public void TheWalletShowsTheBalanceAndTheOptionsAndWithdrawsTheSmallestDirectly()
		{
			using var game = Wallet();
			string wallet = game.Panel("UiMyWallet");
			Assert.Contains("TxtMyMoney: <size=80>12.5<size=60>元</size></size>", wallet);
			Assert.Contains("mList/3/TxtMoney: 50元", wallet);
			// Row 0, the smallest option, is selected by default and goes out with no confirm
			// notice, as option id 1.
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.False(Open(game, "UiNotice"));
			Assert.Equal(1, (int)Body(game, "pay/pay_user_wx_account_v2")["id"]);
			string result = game.Panel("UiMyWathdraw");
			Assert.Contains("TxtStatus: 提现申请已提交", result);
			// The result splits the withdraw into the amount paid out and the fee kept back.
			Assert.Contains("TxtWithdrawNum: ¥ 4.85", result);
			Assert.Contains("TxtFeeNum: ¥ 0.15", result);
			game.Do("click UiMyWathdraw/BtnDone");
			Assert.False(Open(game, "UiMyWathdraw"));
			// Done closes the result and fetches the balance again, so get_my_money is counted
			// twice: once for the wallet and once after.
			Assert.Equal(2, Routes(game).Count(r => r == "money/get_my_money"));
		}

		[Fact]
		public void ALargerWeChatWithdrawIsConfirmedFirst()
		{
			using var game = Wallet();
			game.Do("click UiMyWallet/mList/1/BtnSel");
			game.Do("click UiMyWallet/BtnWithdraw");
			// Row 1 (5 yuan) needs a confirm, and nothing reaches the pay route until OK, which
			// sends option id 2.
			Assert.Contains("TxtTip: 确认提现到微信5元", game.Panel("UiNotice"));
			Assert.DoesNotContain("pay/pay_user_wx_account_v2", Routes(game));
			game.Do("click UiNotice/BtnOK");
			Assert.Equal(2, (int)Body(game, "pay/pay_user_wx_account_v2")["id"]);
			Assert.True(Open(game, "UiMyWathdraw"));
		}

		[Fact]
		public void AnOptionAboveTheBalanceIsRefused()
		{
			using var game = Wallet();
			// Row 3 is the 50-yuan option, above the 12.5 balance, so it is refused before any pay
			// route is called.
			game.Do("click UiMyWallet/mList/3/BtnSel");
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.Contains("TxtTips: 当前余额不足", Toast(game));
			Assert.Contains("[BtnWithdraw]\n", game.Panel("UiMyWallet"));
			Assert.DoesNotContain(Routes(game), r => r.StartsWith("pay/"));
		}

		[Fact]
		public void AFailingWithdrawClosesTheResultAndShowsItsMessage()
		{
			using var game = Wallet();
			game.Fail("pay/pay_user_wx_account_v2", 0, "今日已提现");
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.Contains("TxtTips: 今日已提现", Toast(game));
			// On failure the result panel is not left open, and the wallet's withdraw button is
			// usable again.
			Assert.False(Open(game, "UiMyWathdraw"));
			Assert.Contains("[BtnWithdraw]\n", game.Panel("UiMyWallet"));
		}

		[Fact]
		public void AnUnauthorisedWeChatAccountGetsTheQrScreen()
		{
			using var game = Wallet();
			// Code -300 from the pay route opens the WeChat QR authorisation screen instead of the
			// result; its back button returns to the wallet.
			game.Fail("pay/pay_user_wx_account_v2", -300, "请先授权");
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.True(Open(game, "UiMyWechatAuthen"));
			Assert.False(Open(game, "UiMyWathdraw"));
			game.Do("click UiMyWechatAuthen/BtnBack");
			Assert.False(Open(game, "UiMyWechatAuthen"));
			Assert.True(Open(game, "UiMyWallet"));
		}

		[Fact]
		public void WithoutRealNameTheWithdrawAsksForItAndThenWithdraws()
		{
			// Setting authentication to 0 and the balance to 100 makes row 2 affordable but puts
			// the real-name form in front of it. Applying sends the audit route with option id 3
			// and the typed name and ID number, then opens the result directly, without the payee
			// form.
			using var game = Wallet(m => { m["data"]["authentication"] = 0; m["data"]["user_money"] = 100; });
			game.Do("click UiMyWallet/mList/2/BtnSel");
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.Contains("请填写真实姓名", game.Panel("UiMyAuthen"));
			Assert.DoesNotContain(Routes(game), r => r.StartsWith("pay/"));
			game.Do("type UiMyAuthen/InputNameField 张三");
			game.Do("type UiMyAuthen/InputIDNumField 110101199001011234");
			game.Do("click UiMyAuthen/BtnApply");
			var body = Body(game, "pay/pay_user_aduit_v2");
			Assert.Equal(3, (int)body["id"]);
			Assert.Equal("张三", (string)body["real_name"]);
			Assert.Equal("110101199001011234", (string)body["idcard_no"]);
			Assert.False(Open(game, "UiMyAuthen"));
			Assert.False(Open(game, "UiMyWXMes"));
			Assert.True(Open(game, "UiMyWathdraw"));
		}

		[Fact]
		public void AnAuditedWithdrawNeedsTheWeChatPayeeThenAppliesForAudit()
		{
			// With authentication left as the server gives it, the row 2 confirm opens the WeChat
			// payee form. Once that is saved, the same withdraw goes to the audit route carrying
			// the saved name and ID number.
			using var game = Wallet(m => m["data"]["user_money"] = 100);
			game.Do("click UiMyWallet/mList/2/BtnSel");
			game.Do("click UiMyWallet/BtnWithdraw");
			game.Do("click UiNotice/BtnOK");
			Assert.True(Open(game, "UiMyWXMes"));
			game.Do("type UiMyWXMes/InputNameField 张三");
			game.Do("type UiMyWXMes/InputIDNumField 110101199001011234");
			game.Do("click UiMyWXMes/BtnSave");
			Assert.Contains("TxtTips: 保存成功", Toast(game));
			Assert.False(Open(game, "UiMyWXMes"));
			game.Do("click UiMyWallet/BtnWithdraw");
			game.Do("click UiNotice/BtnOK");
			var body = Body(game, "pay/pay_user_aduit_v2");
			Assert.Equal(3, (int)body["id"]);
			Assert.Equal("张三", (string)body["real_name"]);
			Assert.Equal("110101199001011234", (string)body["idcard_no"]);
		}

		[Fact]
		public void AlipayNeedsItsPayeeThenWithdrawsToIt()
		{
			using var game = Wallet();
			// The Alipay and WeChat toggles are exclusive. The first withdraw only asks for the
			// Alipay payee; the second confirms, then sends option id 1 with the saved account and
			// name.
			game.Do("toggle UiMyWallet/TogAli");
			Assert.Contains("<TogWechat> off", game.Panel("UiMyWallet"));
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.True(Open(game, "UiMyAliMes"));
			game.Do("type UiMyAliMes/InputNameField 张三");
			game.Do("type UiMyAliMes/InputAccountField zs@example.com");
			game.Do("type UiMyAliMes/InputIDNumField 110101199001011234");
			game.Do("click UiMyAliMes/BtnSave");
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.Contains("TxtTip: 确认提现到支付宝0.3元", game.Panel("UiNotice"));
			game.Do("click UiNotice/BtnOK");
			var body = Body(game, "pay/pay_user_alipay_account");
			Assert.Equal("1", (string)body["id"]);
			Assert.Equal("zs@example.com", (string)body["alipay_account"]);
			Assert.Equal("张三", (string)body["alipay_realname"]);
			Assert.True(Open(game, "UiMyWathdraw"));
		}

		[Fact]
		public void ThePayeeButtonsOpenTheirFormsEachTime()
		{
			using var game = Wallet();
			// Each payee form must open again after being closed with the navigation back button.
			// The first open and close checks the close, the second open checks the reopen.
			foreach (var (button, panel) in new[] { ("BtnWXSet", "UiMyWXMes"), ("BtnAliSet", "UiMyAliMes") })
			{
				game.Do("click UiMyWallet/" + button);
				game.Do("click UiNavigation/BtnBack");
				Assert.False(Open(game, panel));
				game.Do("click UiMyWallet/" + button);
				Assert.True(Open(game, panel));
				game.Do("click UiNavigation/BtnBack");
			}
		}

		[Theory]
		[InlineData("UiMyWXMes", "BtnWXSet", "请填写微信信息")]
		[InlineData("UiMyAliMes", "BtnAliSet", "请填写支付宝信息")]
		public void PayeeInfoWithAnEmptyFieldIsNotSaved(string panel, string button, string toast)
		{
			using var game = Wallet();
			// Only the name is typed, leaving the other fields empty, so each form refuses with
			// its own toast and stays open.
			game.Do("click UiMyWallet/" + button);
			game.Do("type " + panel + "/InputNameField 张三");
			game.Do("click " + panel + "/BtnSave");
			Assert.Contains("TxtTips: " + toast, Toast(game));
			Assert.True(Open(game, panel));
		}

		[Fact]
		public void ExchangingToDiamondsShowsTheCountAndAsksFirst()
		{
			using var game = Wallet();
			game.Do("toggle UiMyWallet/TogJewels");
			game.Do("click UiMyWallet/mList/1/BtnSel");
			// The diamonds toggle turns the options into exchanges. Row 1 shows 500 diamonds, and
			// the confirm asks before sending.
			Assert.Contains("TxtNumJewel: 500钻石", game.Panel("UiMyWallet"));
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.Contains("TxtTip: 确认兑换500钻石", game.Panel("UiNotice"));
			game.Do("click UiNotice/BtnOK");
			Assert.Equal("2", (string)Body(game, "pay/pay_exchange")["id"]);
			Assert.Contains("TxtTips: 兑换成功", Toast(game));
			// After the exchange the balance is fetched again: 12.5 minus the 5 yuan of row 1 (the
			// amount the WeChat confirm shows for that row) leaves 7.5.
			Assert.Contains("TxtMyMoney: <size=80>7.5<size=60>元</size></size>", game.Panel("UiMyWallet"));
		}

		[Fact]
		public void AnExchangeWithNoOptionToSelectIsRefused()
		{
			// With an empty option list nothing can be selected, so the exchange is refused with a
			// retry-later toast.
			using var game = Wallet(m => m["data"]["withdraw_option"] = new JArray());
			game.Do("toggle UiMyWallet/TogJewels");
			game.Do("click UiMyWallet/BtnWithdraw");
			Assert.Contains("TxtTips: 请稍后再试", Toast(game));
			Assert.Contains("[BtnWithdraw]\n", game.Panel("UiMyWallet"));
			Assert.DoesNotContain(Routes(game), r => r.StartsWith("pay/"));
		}

		[Fact]
		public void ClosingTheConfirmSendsNothing()
		{
			using var game = Wallet();
			game.Do("click UiMyWallet/mList/1/BtnSel");
			game.Do("click UiMyWallet/BtnWithdraw");
			game.Do("click UiNotice/BtnClose");
			Assert.False(Open(game, "UiNotice"));
			Assert.Contains("[BtnWithdraw]\n", game.Panel("UiMyWallet"));
			// Closing the confirm instead of pressing OK sends no pay request and leaves the
			// withdraw button enabled.
			Assert.DoesNotContain(Routes(game), r => r.StartsWith("pay/"));
		}

		// ---- details

		[Fact]
		public void BalanceDetailsLoadPageByPageUpToTheLast()
		{
			using var game = Wallet();
			game.Do("click UiMyWallet/BtnDetails");
			string page = game.Panel("UiBalanceDetail");
			Assert.Contains("TxtTitle: 余额明细", page);
			Assert.Contains("LogDataMgr/0/TxtRemark: 好友进贡转入", page);
			// The first page asked for is "1", sent as a form string.
			Assert.Equal("1", (string)Body(game, "money/get_money_detail")["page"]);
			game.Do("click UiBalanceDetail/LogDataMgr/BtnLoadMore");
			Assert.Equal("2", (string)Body(game, "money/get_money_detail")["page"]);
			Assert.Contains("LogDataMgr/5/", game.Panel("UiBalanceDetail"));
			game.Do("click UiBalanceDetail/LogDataMgr/BtnLoadMore");
			// Load more asks for page 2 and adds rows from index 5 onward. A third click sends
			// nothing because page 2 is the last, so the route count stays at 2.
			Assert.Equal(2, Routes(game).Count(r => r == "money/get_money_detail"));
		}

		// ---- level

		[Fact]
		public void TheLevelListClaimsAReachedReward()
		{
			using var game = My();
			game.Do("click UiMyView/BtnLevel");
			string page = game.Panel("UiMyLevel");
			Assert.Contains("TxtMyLevel: 当前等级：3", page);
			Assert.Contains("[LvDataMgr/0/BtnGetReward] (disabled)", page);
			// The current level is 3. Row 3 lies above it and is disabled, like row 0.
			Assert.Contains("[LvDataMgr/3/BtnGetReward] (disabled)", page);
			game.Do("click UiMyLevel/LvDataMgr/2/BtnGetReward");
			// Row 2 claims level 3 (row index plus one). After success its button turns disabled
			// and the main screen's diamond count is refreshed.
			Assert.Equal("3", (string)Body(game, "useraddons/level_reward")["level"]);
			Assert.Contains("TxtTips: 领取成功", Toast(game));
			Assert.Contains("[LvDataMgr/2/BtnGetReward] (disabled)", game.Panel("UiMyLevel"));
			Assert.Contains("TxtJewel: 650", game.Panel("UiNewGameMain"));
		}

		[Fact]
		public void AFailingLevelRewardLeavesTheRewardClaimable()
		{
			using var game = My();
			game.Fail("useraddons/level_reward", 0, "领取失败");
			game.Do("click UiMyView/BtnLevel");
			game.Do("click UiMyLevel/LvDataMgr/2/BtnGetReward");
			Assert.Contains("TxtTips: 领取失败", Toast(game));
			// A failed claim keeps row 2's button enabled and shows the server's message.
			Assert.Contains("[LvDataMgr/2/BtnGetReward]\n", game.Panel("UiMyLevel"));
		}

		// ---- inviter, invite code, invite friends

		[Fact]
		public void BindingAnInviterSendsTheCodeAndShowsTheInviterAfterwards()
		{
			using var game = My();
			game.Do("click UiMyView/BtnBind");
			game.Do("type UiMyBind/InputCode 8A21");
			game.Do("click UiMyBind/BtnBind");
			// Binding sends the typed code, then closes the popup and removes the bind button from
			// the my view.
			Assert.Equal("8A21", (string)Body(game, "user/user_bind_list")["invite_code"]);
			Assert.Contains("TxtTips: 绑定成功", Toast(game));
			Assert.False(Open(game, "UiMyBind"));
			Assert.DoesNotContain("BtnBind", game.Panel("UiMyView"));
			// Once bound, the inviter button opens the inviter's info, with the name and WeChat
			// from the server; unbound, it opens the bind popup, as the next test shows.
			game.Do("click UiMyView/BtnInviter");
			string info = game.Panel("UiInviterInfo");
			Assert.Contains("TxtName: 巷口面馆", info);
			Assert.Contains("TxtWechat: xiangkou_noodle", info);
		}

		[Fact]
		public void BindingWithoutACodeAsksForOne()
		{
			using var game = My();
			game.Do("click UiMyView/BtnInviter");
			Assert.True(Open(game, "UiMyBind"));
			game.Do("click UiMyBind/BtnBind");
			Assert.Contains("TxtTips: 请输入邀请码", Toast(game));
			// An empty code is refused before any request is made.
			Assert.DoesNotContain("user/user_bind_list", Routes(game));
		}

		[Fact]
		public void AFailingBindShowsItsMessageAndKeepsThePopup()
		{
			using var game = My();
			game.Fail("user/user_bind_list", 0, "邀请码不存在");
			game.Do("click UiMyView/BtnBind");
			game.Do("type UiMyBind/InputCode 999");
			game.Do("click UiMyBind/BtnBind");
			Assert.Contains("TxtTips: 邀请码不存在", Toast(game));
			Assert.Contains("[BtnBind]\n", game.Panel("UiMyBind"));
			// A failed bind keeps both the popup's button and the my view's bind button.
			Assert.Contains("[BtnBind]", game.Panel("UiMyView"));
		}

		[Fact]
		public void MyInviteCodeShowsTheMasterAndCopiesTheCode()
		{
			using var game = My();
			game.Do("click UiMyView/BtnInviteCode");
			// Opening the invite code screen fetches tribute/invite; the code shown and copied
			// comes from that reply.
			Assert.Contains("tribute/invite", Routes(game));
			Assert.Contains("TxtCode: 517263", game.Panel("UiMyInvitecode"));
			game.Do("click UiMyInvitecode/BtnCopyCode");
			Assert.Contains("TxtTips: 复制成功", Toast(game));
		}

		[Fact]
		public void InviteFriendsLoadsTheBackgroundsOnceAndSharesTheChosenOne()
		{
			using var game = My();
			game.Do("click UiMyView/BtnInviteFriend");
			Assert.Contains("TxtInviteCode: 邀请码：628401", game.Panel("UiMyInviteFriend"));
			Assert.Contains("[mList/2/BtnSel]", game.Panel("UiMyInviteFriend"));
			game.Do("click UiMyInviteFriend/mList/1/BtnSel");
			game.Do("click UiMyInviteFriend/BtnShare");
			// Choosing row 1 sends the raw form bg_id=2. The returned link lands on the clipboard,
			// which is read back through reflection.
			Assert.Equal("bg_id=2", game.Server.Requests.Last(r => r.Route == "useraddons/my_share_link").Body);
			Assert.Equal("https://game-api.example/static/share/10086_2.png", (string)game.Type("UnityStandIn", "UniClipboard").GetMethod("GetText").Invoke(null, null));
			Assert.Contains("TxtTips: 复制成功", Toast(game));
			game.Do("click UiMyInviteFriend/BtnClose");
			game.Do("click UiMyView/BtnInviteFriend");
			Assert.True(Open(game, "UiMyInviteFriend"));
			// After closing and reopening the screen, the backgrounds are kept, so
			// useraddons/background is fetched only once.
			Assert.Equal(1, Routes(game).Count(r => r == "useraddons/background"));
		}

		// ---- help centre

		[Fact]
		public void HelpCentreRowsOpenTheirArticlesByCategory()
		{
			using var game = My();
			game.Do("click UiMyView/BtnHelp");
			Assert.Contains("hotList/0/TxtQues: 如何提现到微信？", game.Panel("UiMyHelpCenter"));
			Assert.Contains("otherList/0/TxtQues: 怎样开店？", game.Panel("UiMyHelpCenter"));
			game.Do("toggle UiMyHelpCenter/Tog3");
			game.Do("toggle UiMyHelpCenter/Tog1");
			// Category toggles are exclusive: switching from Tog3 to Tog1 turns Tog3 off and swaps
			// the other list for Tog1's questions.
			Assert.Contains("otherList/0/TxtQues: 提现需要实名吗？", game.Panel("UiMyHelpCenter"));
			Assert.Contains("<Tog3> off", game.Panel("UiMyHelpCenter"));
			game.Do("click UiMyHelpCenter/otherList/0/BtnClick");
			// A row opens the help detail page for that article's id in the web page panel.
			Assert.Contains("TxtTitle: 帮助中心\n  TxtPage: https://game-api.example/index/help/detail?id=301", game.Panel("UiWebPage"));
		}

		[Fact]
		public void CustomerServiceGoesToTheDevice()
		{
			using var game = My();
			game.Do("click UiMyView/BtnHelp");
			game.Do("click UiMyHelpCenter/BtnCustomService");
			// Customer service makes two device calls: it logs in to the service, then opens the
			// contact.
			Assert.Contains(DeviceCalls(game), c => c.Contains("LoginCustomerService"));
			Assert.Contains(DeviceCalls(game), c => c.Contains("ContactCustomerService"));
		}

		// ---- notices, web pages, game try

		[Fact]
		public void ANoticeAlreadyReadIsNotShown()
		{
			// The notice reply is changed to mark the first notice as read.
			using var game = Main(g => g.Change("systems/notice", d => d["data"]["list"][0]["is_read"] = 1));
			using var again = new GameSession(game.DataDir, game.Server);
			Assert.Contains("systems/notice", Routes(again));
			// The second session logs in on its own from the shared data and still fetches
			// systems/notice, but shows no announcement.
			Assert.False(Open(again, "UiAnnounce"));
		}

		[Theory]
		[InlineData(0, "BtnGift", "神秘礼品", "index/activity/gift?token=tok-guest-10086")]
		[InlineData(150, "BtnLimitActivitie", "限时活动", "index/activity/index?token=tok-guest-10086")]
		public void TheMainScreenPagesOpenInTheWebPagePanel(int prosperity, string button, string title, string page)
		{
			// Prosperity 0 serves the gift button and 150 the limited activity button. Each page
			// address carries the session token.
			using var game = Main(g => g.Change("index/index", d => d["data"]["street"]["prosperity"] = prosperity));
			game.Do("click UiNewGameMain/" + button);
			Assert.Contains("TxtTitle: " + title + "\n  TxtPage: " + game.Server.BaseUrl + page, game.Panel("UiWebPage"));
		}

		[Fact]
		public void TheGroupGameTaskOpensTheGameTryDialog()
		{
			// The third achievement task is made a group game. Going to it fetches my_achievement
			// again (two requests in all) and opens the game try dialog.
			using var game = Main(g => g.Change("task/my_achievement", d => d["data"]["list"][2]["task_type"] = "group_game"));
			game.Do("toggle UiBottomToggles/TogDiamond");
			game.Do("click UiDiamondsGet/mList/2/BtnGo");
			Assert.Equal(2, Routes(game).Count(r => r == "task/my_achievement"));
			Assert.Contains("试玩小游戏", game.Panel("UiDlgGameTry"));
			game.Do("click UiDlgGameTry/BtnClose");
			Assert.False(Open(game, "UiDlgGameTry"));
		}
	}
}
