/*
 * Drives the split-ball and tap-on-hole power-ups through the host runner, on PlayerPrefs files
 * seeded with counts or tickets, and checks counts, scores, popups and the shop that opens when a
 * power-up has none left. Buttons are tapped by name and the printed screen is read back, while
 * saved counts are checked straight from PlayerPrefs.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PowerUpTests
	{
		[Fact]
		public void ASplitBallThrowsThreeBallsThatAllScoreAndItsPopupShowsOnceUntilTheNextBall()
		{
			Runner runner = Play.Boot(out _, Play.PrefsWith("PowerUp0", 2));
			Assert.Contains("SplitBallCount: 2", runner.StartRound());
			string used = runner.Do("tap SplitBall");
			Assert.Contains("[SplitBallPopUp]", used);
			Assert.DoesNotContain("[PowerUpScreen]", used);
			// Using the power-up takes one from the saved count at once, before any throw: 2
			// becomes 1.
			Assert.Equal(1, PlayerPrefs.GetInt("PowerUp0"));
			Assert.Equal(EmGameModes.Triple, InputManager.instance.GetBall().GetComponent<BallHandler>().GetPowerType());

			runner.Do(Play.Throw);
			Assert.NotNull(InputManager.instance.GetSplitedBall1());
			Assert.NotNull(InputManager.instance.GetSplitedBall2());
			// A plain throw scores 20 in the near middle hole, so the two side balls add 20
			// between them to reach 40.
			string next = runner.Do("wait 2");
			// The middle ball takes the near middle hole, the two turned ones the near side holes.
			Assert.Contains("Score: 40 |", next);
			Assert.DoesNotContain("[SplitBallPopUp]", next);
			Assert.Contains("SplitBallCount: 1", next);

			// A second use in the same round brings no popup back.
			Assert.DoesNotContain("[SplitBallPopUp]", runner.Do("tap SplitBall"));
		}

		[Fact]
		public void TapOnHolePutsTheBallInTheTappedHoleAndTurnsSwipesOffUntilItsPopupCloses()
		{
			Runner runner = Play.Boot(out _, Play.PrefsWith("PowerUp1", 1));
			runner.StartRound();
			Assert.Contains("[TapOnHolePopUp]", runner.Do("tap TapOnHole"));
			Assert.Equal(geInputStatus.tapOnhole, InputManager.instance.GetInputStatus());
			Assert.False(PopupManger.instance.IsInputEnabled());

			string shown = runner.Do("hole Hole8_100");
			// The score is the 100 in the hole's name, and one ball of the eight is used, leaving
			// 7.
			Assert.Contains("Score: 100 | Best: 0 | BallsLeft: 7", shown);
			Assert.DoesNotContain("[TapOnHolePopUp]", shown);
			Assert.True(PopupManger.instance.IsInputEnabled());
			Assert.Contains("TapOnHoleCount: 0", shown);
		}

		[Fact]
		public void WithNonePlayPausesAndTheShopSellsUpToTheCapForExactlyTheCost()
		{
			Runner runner = Play.Boot(out _, Play.PrefsWith("TotalTicket", 90));
			runner.StartRound();
			string shop = runner.Do("tap SplitBall");
			Assert.StartsWith("[AddPowerUp] AddSplitPowerUp | AddTapPowerUp | back | Ticket", shop);
			Assert.DoesNotContain("[PowerUpScreen]", shop);
			Assert.Equal(GUIManager.GuiState.Pause, GUIManager.instance._GuiState);

			// Each split buy costs 20: three take 90 down to 30 and fill the cap of three, so the
			// button turns disabled and a fourth tap changes nothing.
			runner.Do("tap AddSplitPowerUp", "tap AddSplitPowerUp");
			string full = runner.Do("tap AddSplitPowerUp");
			Assert.Contains("AddSplitPowerUp (disabled)", full);
			Assert.Contains("TotalTicket: 30", full);
			Assert.Contains("SplitBallCount: 3", runner.Do("tap AddSplitPowerUp"));
			Assert.Equal(3, PlayerPrefs.GetInt("PowerUp0"));
			AddPowerUpScreen screen = (AddPowerUpScreen)Object.FindObjectOfType(typeof(AddPowerUpScreen));
			// Only one power-up is full, so the back button does not pulse yet.
			Assert.False(screen._BackBtn.GetComponent<PostEntryScale>().enabled);

			// A tap buy costs exactly the 30 left, leaving 0, and the next tap has no tickets, so
			// it opens the ticket shop and the count stays at 1.
			Assert.Contains("TotalTicket: 0", runner.Do("tap AddTapPowerUp"));
			Assert.StartsWith("[MoreTicket]", runner.Do("tap AddTapPowerUp"));
			Assert.Equal(1, PlayerPrefs.GetInt("PowerUp1"));
			Assert.StartsWith("[AddPowerUp]", runner.Do("tap Back"));

			// The lower-case back button closes the shop, resumes play and brings the power-up
			// buttons back.
			string back = runner.Do("tap back");
			Assert.Contains("[PowerUpScreen] SplitBall | TapOnHole", back);
			Assert.Equal(GUIManager.GuiState.GamePlay, GUIManager.instance._GuiState);
			Assert.Contains("Score: 20 |", runner.Do(Play.Throw));
		}

		[Fact]
		public void TheShopsBackButtonPulsesOnceBothPowerUpsAreFull()
		{
			Runner runner = Play.Boot(out _, Play.PrefsWith("TotalTicket", 200, "PowerUp0", 2));
			runner.StartRound();
			// With 200 tickets and no tap uses, the first tap opens the shop; one split buy fills
			// split at 3 and two tap buys bring tap to 2, one short of its cap.
			runner.Do("tap TapOnHole", "tap AddSplitPowerUp", "tap AddTapPowerUp", "tap AddTapPowerUp");
			AddPowerUpScreen screen = (AddPowerUpScreen)Object.FindObjectOfType(typeof(AddPowerUpScreen));
			Assert.False(screen._BackBtn.GetComponent<PostEntryScale>().enabled);
			Assert.Contains("AddSplitPowerUp (disabled) | AddTapPowerUp (disabled)", runner.Do("tap AddTapPowerUp"));
			Assert.True(screen._BackBtn.GetComponent<PostEntryScale>().enabled);
		}

		[Fact]
		public void PausingJustAsTheNextBallComesLeavesNoOverlayBehind()
		{
			Runner runner = Play.Boot();
			runner.StartRound();
			runner.Do(Play.Throw);
			// The back key pauses right after the throw, and the wait lets the next ball arrive
			// while paused.
			Assert.DoesNotContain("[PowerUpScreen]", runner.Do("back", "wait 1"));
			Assert.DoesNotContain("[PowerUpScreen]", runner.Do("tap Home"));
		}
	}
}
