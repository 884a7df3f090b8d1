/*
 * Starts a game whose save already marks the tutorials as shown, then checks that the menu loads,
 * that both SDK callback objects exist and that the menu ad is requested.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void MenuWakesWithTheSdkCallbacksAndAsksForTheMenuAd()
	{
		using (var game = new TestGame(() => UnityEngine.PlayerPrefs.SetString(Premenu.Isshown, "true")))
		{
			game.Run("wait 2");
			Assert.Equal("Menu", UnityEngine.Application.loadedLevelName);
			Assert.NotNull(TestGame.Find("AdVedioCallBack"));
			Assert.NotNull(TestGame.Find("PayCallback"));
			Assert.Contains("[SDK] showFullAd 10", game.Log);
		}
	}
}
