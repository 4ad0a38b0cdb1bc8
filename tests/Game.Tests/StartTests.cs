using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void FormArgumentsBecomeAJsonObjectOfStrings()
        {
            Assert.Equal("{\"page\":\"2\",\"pagesize\":\"10\"}", ExternMethod.GetJsonArgs("page=2&pagesize=10"));
        }

        [Fact]
        public void StartShowsTheLoginScreenAfterTheVersionCheck()
        {
            using var game = new GameSession();
            Assert.Contains("== UiLogin", game.Screen);
            Assert.Contains(game.Server.Requests, r => r.Route == "index/initParams");
        }

        [Fact]
        public void GuestLoginNeedsTheAgreementThenReachesTheMainScreen()
        {
            using var game = new GameSession();
            game.Do("click UiLogin/BtnTourist");
            Assert.Contains("== UiUserAgree", game.Screen);
            Assert.DoesNotContain(game.Server.Requests, r => r.Route == "user/user_apple_login");
            game.Do("click UiUserAgree/BtnAgree");
            game.Do("click UiLogin/BtnTourist");
            Assert.Contains("== UiNewGameMain", game.Screen);
            Assert.Contains("TxtCoin: 1000", game.Screen);
        }
    }
}
