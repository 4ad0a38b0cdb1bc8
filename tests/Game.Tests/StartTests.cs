/*
 * Tests of the game's start and login flow. Each test starts a GameSession, sometimes against a
 * GameServer whose replies were first edited with Change, Overrides or Fail. It drives the screens
 * with text commands through Do ("click", "toggle", "type", "wait"). It then asserts on the text
 * dump in Screen (or one Panel) and on the server's request log. Reusing DataDir and Server in a
 * second session checks what survives a restart.
 */
using System.Collections.Generic;
using System.Linq;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        /// <summary>The value of the preload bar (UiLoadingRes, hidden once the main screen is open).</summary>
        static float PreloadBar(GameSession game)
        {
            // The game's types are reached only by reflection: Type resolves a type by assembly
            // and full name, and OpenPanels is a static property, so it is read with a null target
            // and cast to the non-generic IEnumerable.
            var panels = (System.Collections.IEnumerable)game.Type("UnityStandIn", "QFramework.UIKit").GetProperty("OpenPanels").GetValue(null);
            // UiLoadingRes stays in OpenPanels after it is hidden, so it can still be read here.
            // If it is missing, First throws and the test fails.
            object panel = panels.Cast<object>().First(p => p.GetType().Name == "UiLoadingRes");
            // BarPrecent is the field name exactly as the panel declares it.
            object slider = panel.GetType().GetField("BarPrecent").GetValue(panel);
            return (float)slider.GetType().GetProperty("value").GetValue(slider);
        }

        /// <summary>
        /// Every matching request is counted, retries included.
        /// </summary>
        static int Count(GameSession game, string route) => game.Server.Requests.Count(r => r.Route == route);

        /// <summary>
        /// Uses the latest request to the route; Last throws if the route was never called.
        /// </summary>
        static string Body(GameSession game, string route) => game.Server.Requests.Last(r => r.Route == route).Body;

        /// <summary>Agrees through the toggle of the login screen (the agreement panel is tested on its own).</summary>
        static void Agree(GameSession game) => game.Do("toggle UiLogin/TogAgree");

        // ---- start and must-update ----

        [Fact]
        public void StartShowsTheLoginScreenAfterTheVersionCheck()
        {
            using var game = new GameSession();
            Assert.Contains("== UiLogin", game.Screen);
            // The version check is the first request, and its body carries the app's platform and
            // version string, compared exactly.
            Assert.Equal("{\"app_system\":\"and1.0.0\"}", Body(game, "index/initParams"));
        }

        [Fact]
        public void ANewerServerVersionShowsTheMustUpdateScreenWhoseButtonUpdatesTheApp()
        {
            using var server = GameServer.Start();
            // The reply is edited before the session exists because the version check runs during
            // start-up.
            GameSession.Change(server, "index/initParams", r => r["data"]["version"] = "1.0.1");
            using var game = new GameSession(server: server);
            Assert.Contains("发现新版本，请更新后继续游戏", game.Screen);
            Assert.DoesNotContain("== UiLogin", game.Screen);
            game.Do("click UiNotice/BtnOK");
            // Calls is a static list recording each method invoked on the Android object, so the
            // update button's effect shows up there.
            var calls = (List<(string Method, object[] Args)>)game.Type("UnityStandIn", "UnityEngine.AndroidJavaObject").GetField("Calls").GetValue(null);
            Assert.Contains(calls, c => c.Method == "AppUpdate");
        }

        [Fact]
        public void AServerVersionNoNewerThanTheAppsGoesOnToLogin()
        {
            using var server = GameServer.Start();
            // A missing part counts 0: the same version.
            GameSession.Change(server, "index/initParams", r => r["data"]["version"] = "1.0");
            // With "1.0" against the app's "1.0.0", the missing third part counts as 0, so the
            // versions are equal and login goes on.
            using var game = new GameSession(server: server);
            Assert.DoesNotContain("== UiNotice", game.Screen);
            Assert.Contains("== UiLogin", game.Screen);
        }

        [Fact]
        public void AFailingVersionCheckShowsItsMessageAndIsTriedFourTimes()
        {
            using var server = GameServer.Start();
            // A raw reply with code 0 is a failure, and its msg becomes the toast.
            server.Overrides["index/initParams"] = "{\"code\":0,\"msg\":\"维护中\"}";
            using var game = new GameSession(server: server);
            Assert.Contains("TxtTips: 维护中", game.Screen);
            Assert.DoesNotContain("== UiLogin", game.Screen);
            // Exactly four requests reach the server before the game gives up and leaves the
            // message shown.
            Assert.Equal(4, Count(game, "index/initParams"));
        }

        // ---- user agreement ----

        [Fact]
        public void GuestLoginNeedsTheAgreementThenReachesTheMainScreen()
        {
            using var game = new GameSession();
            game.Do("click UiLogin/BtnTourist");
            Assert.Contains("== UiUserAgree", game.Screen);
            // The first tap without agreement only opens the agreement panel; no login request is
            // sent.
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "user/user_apple_login");
            game.Do("click UiUserAgree/BtnAgree");
            game.Do("click UiLogin/BtnTourist");
            Assert.Contains("== UiNewGameMain", game.Screen);
            // Nothing was changed here, so 1000 comes from the server's default home reply.
            Assert.Contains("TxtCoin: 1000", game.Screen);
        }

        [Fact]
        public void DisagreeingClosesTheAgreementAndTheNextTapAsksAgain()
        {
            using var game = new GameSession();
            game.Do("click UiLogin/BtnTourist");
            // While the agreement panel is open, the login screen's guest button is shown
            // disabled.
            Assert.Contains("[BtnTourist] (disabled)", game.Screen);
            game.Do("click UiUserAgree/BtnDisAgree");
            Assert.DoesNotContain("== UiUserAgree", game.Screen);
            Assert.Contains("<TogAgree> off", game.Screen);
            game.Do("click UiLogin/BtnTourist");
            Assert.Contains("== UiUserAgree", game.Screen);
            // Panel limits the check to the agreement panel, so the guest button's earlier
            // disabled state cannot match.
            Assert.DoesNotContain("(disabled)", game.Panel("UiUserAgree"));
            Assert.Equal(0, Count(game, "user/user_apple_login"));
        }

        [Theory]
        [InlineData("UiLogin/BtnService", "服务协议", "sign=agreement")]
        [InlineData("UiLogin/BtnPrivacy", "隐私政策", "sign=privacy_policy")]
        [InlineData("UiUserAgree/BtnService", "服务协议", "sign=agreement")]
        [InlineData("UiUserAgree/BtnPrivacy", "隐私政策", "sign=privacy_policy")]
        public void TheServiceAndPrivacyPagesOpenInTheWebPagePanel(string button, string title, string sign)
        {
            using var game = new GameSession();
            // The agreement panel's own buttons only exist after a guest tap without agreement
            // opens it.
            if (button.StartsWith("UiUserAgree")) game.Do("click UiLogin/BtnTourist");
            game.Do("click " + button);
            // Line ends are normalized so the expected lines match. The page address is BaseUrl
            // plus the text route and the sign for that page.
            Assert.Contains("== UiWebPage\n  TxtTitle: " + title + "\n  TxtPage: " + game.Server.BaseUrl + "index/index/text?" + sign, game.Screen.Replace("\r", ""));
        }

        // ---- login ----

        [Fact]
        public void GuestLoginSendsANewRandomIdAndASecondStartSkipsTheLoginScreen()
        {
            using var game = new GameSession();
            game.LoginAsGuest();
            var body = JObject.Parse(Body(game, "user/user_apple_login"));
            // The guest id is checked only by its length of 28 characters.
            Assert.Equal(28, ((string)body["apple_id"]).Length);
            Assert.Equal(0, (int)body["client_type"]);
            game.Do("click UiLogin/BtnTourist");
            // The second session shares the data folder and the server, so it starts with the
            // saved token. Its request log is the same one the first session wrote.
            using var again = new GameSession(game.DataDir, game.Server);
            Assert.DoesNotContain("== UiLogin", again.Screen);
            Assert.Contains("== UiNewGameMain", again.Screen);
            // Still only one login request: neither the restart nor the extra tap sent another.
            Assert.Equal(1, Count(again, "user/user_apple_login"));
        }

        [Fact]
        public void ASavedTokenThatTheServerNoLongerKnowsShowsTheLoginScreen()
        {
            using var game = new GameSession();
            game.LoginAsGuest();
            // The next version check reports the saved token as invalid, so the restart falls back
            // to login.
            game.Change("index/initParams", r => r["data"]["token_is_valid"] = 0);
            using var again = new GameSession(game.DataDir, game.Server);
            Assert.Contains("== UiLogin", again.Screen);
            Assert.DoesNotContain("== UiNewGameMain", again.Screen);
        }

        [Fact]
        public void AFailingLoginShowsItsMessageAndStaysOnTheLoginScreen()
        {
            using var game = new GameSession();
            game.Fail("user/user_apple_login", 0, "账号已封禁");
            game.LoginAsGuest();
            Assert.Contains("TxtTips: 账号已封禁", game.Screen);
            Assert.Contains("== UiLogin", game.Screen);
            // Loading never began, because the home route was never requested.
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "index/index");
        }

        [Fact]
        public void WeChatLoginRegistersTheCodeOfTheSignInAndReachesTheMainScreen()
        {
            using var game = new GameSession();
            Agree(game);
            game.Do("click UiLogin/BtnLogin");
            // The WeChat sign-in's code is passed on unchanged in the register body.
            Assert.Contains("\"code\":\"wx-code-0001\"", Body(game, "user/wechat_register"));
            Assert.Contains("== UiNewGameMain", game.Screen);
        }

        [Fact]
        public void PhoneLoginGetsACodeCountsDownAndLogsIn()
        {
            using var game = new GameSession();
            Agree(game);
            game.Do("click UiLogin/BtnAndroidPhone");
            game.Do("type UiLoginPhone/InputPhone 13800000000");
            game.Do("click UiLoginPhone/BtnVerifyCode");
            // The code request sends the mobile number as a JSON number, type 3 and is_test 0.
            Assert.Equal("{\"mobile\":13800000000,\"type\":3,\"is_test\":0}", Body(game, "getverifycode/get_code_v2"));
            Assert.Contains("TxtTips: 验证码发送成功", game.Screen);
            Assert.Contains("[BtnVerifyCode] (disabled)", game.Screen);
            // The button text becomes a seconds countdown.
            Assert.Contains("s可重发", game.Screen);
            // Advancing 60 seconds ends the countdown, which restores the label and re-enables the
            // button.
            game.Do("wait 60");
            Assert.Contains("TxtVerifyCode: 获取验证码", game.Screen);
            Assert.DoesNotContain("[BtnVerifyCode] (disabled)", game.Screen);
            game.Do("type UiLoginPhone/InputCode 0123");
            game.Do("click UiLoginPhone/BtnConfirmLogin");
            // Login sends mobile and type as strings. Only the start of the body is pinned, so any
            // later fields may vary.
            Assert.StartsWith("{\"mobile\":\"13800000000\",\"code\":\"0123\",\"type\":\"0\",\"client_type\":0", Body(game, "user/user_mobile_login"));
            Assert.Contains("== UiNewGameMain", game.Screen);
            Assert.DoesNotContain("== UiLoginPhone", game.Screen);
        }

        [Theory]
        [InlineData("", "", "BtnVerifyCode", "手机号不能为空")]
        [InlineData("", "1234", "BtnConfirmLogin", "手机号不能为空")]
        [InlineData("13800000000", "", "BtnConfirmLogin", "验证码不能为空")]
        [InlineData("13800000000", "1234", "BtnConfirmLogin", "请先获取验证码")]
        public void PhoneLoginRefusesWhatItsOwnChecksRefuse(string phone, string code, string button, string toast)
        {
            using var game = new GameSession();
            Agree(game);
            game.Do("click UiLogin/BtnAndroidPhone");
            // Empty cases skip typing, so the field keeps its empty start value.
            if (phone != "") game.Do("type UiLoginPhone/InputPhone " + phone);
            if (code != "") game.Do("type UiLoginPhone/InputCode " + code);
            game.Do("click UiLoginPhone/" + button);
            Assert.Contains("TxtTips: " + toast, game.Screen);
            // A newline straight after the button name means no "(disabled)" suffix, so the button
            // stays usable.
            Assert.Contains("[" + button + "]\n", game.Screen.Replace("\r", ""));
            Assert.DoesNotContain(game.Server.Requests, r => r.Route.StartsWith("getverifycode/") || r.Route == "user/user_mobile_login");
        }

        [Fact]
        public void AFailingCodeRequestShowsItsMessageAndStartsNoCountdown()
        {
            using var game = new GameSession();
            game.Fail("getverifycode/get_code_v2", 0, "发送过于频繁");
            Agree(game);
            game.Do("click UiLogin/BtnAndroidPhone");
            game.Do("type UiLoginPhone/InputPhone 13800000000");
            game.Do("click UiLoginPhone/BtnVerifyCode");
            Assert.Contains("TxtTips: 发送过于频繁", game.Screen);
            Assert.Contains("TxtVerifyCode: 获取验证码", game.Screen);
            Assert.Contains("[BtnVerifyCode]\n", game.Screen.Replace("\r", ""));
            // A reply that is no JSON (an error page) fails the same way.
            game.Server.Overrides["getverifycode/get_code_v2"] = "<html>502 Bad Gateway</html>";
            game.Do("click UiLoginPhone/BtnVerifyCode");
            Assert.Contains("[BtnVerifyCode]\n", game.Screen.Replace("\r", ""));
        }

        // ---- loading ----

        [Fact]
        public void TheMainScreenShowsTheValuesOfIndexIndex()
        {
            using var game = new GameSession();
            game.Change("index/index", r =>
            {
                r["data"]["possession"]["coin"] = 2500;
                r["data"]["possession"]["diamond"] = 33;
                r["data"]["street"]["prosperity"] = 40;
                r["data"]["booth"][0]["status"] = true;
                r["data"]["booth"][1]["status"] = true;
                // 3590 seconds is 59 min 50 s. Time passes before the screen is read, so only the
                // "00:59:" prefix is asserted.
                r["data"]["street"]["double_end_time"] = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3590;
            });
            game.LoginAsGuest();
            Assert.Contains("TxtCoin: 2500", game.Screen);
            Assert.Contains("TxtJewel: 33", game.Screen);
            Assert.Contains("TxtProsperity: 40", game.Screen);
            Assert.Contains("TxtUpProsperity: 10", game.Screen);
            Assert.Contains("TxtDoubleTime: 00:59:", game.Screen);
            // The two booths set to true out of six are shown as "2/6".
            Assert.Contains("2/6", game.Screen);
            Assert.Contains("== UiBottomToggles", game.Screen);
            Assert.DoesNotContain("(disabled)", game.Panel("UiBottomToggles"));
            Assert.DoesNotContain("== UiLoading", game.Screen);
            // The preload bar had to pass 0.7 before the main screen opened.
            Assert.True(PreloadBar(game) >= 0.7f);
        }

        [Fact]
        public void AFailingHomeIndexShowsItsMessageAndStaysOnTheLoadingScreen()
        {
            using var game = new GameSession();
            game.Fail("index/index", 0, "服务器繁忙");
            game.LoginAsGuest();
            Assert.Contains("TxtTips: 服务器繁忙", game.Screen);
            Assert.Contains("== UiLoading", game.Screen);
            Assert.DoesNotContain("== UiNewGameMain", game.Screen);
        }

        // ---- forced logout ----

        [Fact]
        public void CodeMinus201LogsOutToTheLoginScreenAndForgetsTheToken()
        {
            using var game = new GameSession();
            game.LoginAsGuest();
            // The panels opened after login are dismissed first, so the bottom toggles can be
            // reached.
            game.Do("click UiOnLineBack/BtnGet");
            game.Do("click UiNewGuide/BtnJump");
            // Code -201 on a later request forces a logout.
            game.Fail("user/get_info", -201, "登录已失效");
            game.Do("toggle UiBottomToggles/TogMy");
            Assert.Contains("== UiLogin", game.Screen);
            Assert.Contains("TxtTips: 登录已失效", game.Screen);
            Assert.DoesNotContain("== UiNewGameMain", game.Screen);
            // A restart on the same data folder shows login again, so the token was removed from
            // the saved data.
            using var again = new GameSession(game.DataDir, game.Server);
            Assert.Contains("== UiLogin", again.Screen);
        }
    }
}
