/*
 * Boots on an empty PlayerPrefs file. Up to 2.9 seconds only the SDK start and the banner hiding
 * have been asked for, and the level is still Loading. By 4 seconds sign-in has run and the main
 * menu shows with no tickets.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BootTests
	{
		[Fact]
		public void BootStartsTheSdkThenSignsInAfterThreeSecondsAndShowsTheMainMenu()
		{
			Runner runner = new Runner();
			runner.Start(Play.NewPrefs());
			runner.Run(2.9f);
			Assert.Equal(new[] { "InitExternalSDK", "Hide_Banner_Ads" }, ExternalInterfaceHandler.Instance.Requests);
			Assert.Equal("Loading", Application.loadedLevelName);

			runner.Run(1.1f);
			string screen = runner.Print();
			Assert.StartsWith("[MainMenu] Enter | Ticket", screen);
			Assert.Contains("TotalTicket: 0", screen);
			Assert.Contains("platform: InitExternalSDK, Hide_Banner_Ads, Initialize, SignIn", screen);
			Assert.Equal("GamePlay", Application.loadedLevelName);
		}
	}
}
