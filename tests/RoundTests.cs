/*
 * Plays whole rounds through the host runner and checks what a round keeps in PlayerPrefs and on
 * screen: first-launch defaults and saved choices, hits and misses, free and extra balls, combo
 * rewards, the best score and the game-over notifications. Round throws the same swipe a given
 * number of times with a wait after each and gives the last screen.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RoundTests
	{
		static string Round(Runner runner, int balls, string swipe = Play.Throw)
		{
			string shown = string.Empty;
			for (int i = 0; i < balls; i++)
				shown = runner.Do(swipe, "wait 2");
			return shown;
		}

		[Fact]
		public void FirstLaunchWritesTheDefaultsAndALaterLaunchReadsTheChoices()
		{
			string prefs = Play.NewPrefs();
			string menu;
			Play.Boot(out menu, prefs);
			// The first boot on a fresh file writes the defaults: only the first environment is
			// available and ads are not removed.
			Assert.Equal("FirstTimeDone", PlayerPrefs.GetString("FirstTime"));
			Assert.Equal(1, PlayerPrefs.GetInt("isEnViornment0Available"));
			Assert.Equal(0, PlayerPrefs.GetInt("isEnViornment1Available"));
			Assert.Equal(0, PlayerPrefs.GetInt("isBall2Available"));
			Assert.Equal(0, PlayerPrefs.GetInt("ISADSRemoved"));
			Assert.True(PlayerPrefs.HasKey("PopUpSeen_splitball"));

			// Set writes the file at once, so the second boot on the same path starts from these
			// choices.
			PlayerPrefs.SetInt("isEnViornment2Available", 1);
			PlayerPrefs.SetInt("isBall1Available", 1);
			PlayerPrefs.SetInt("_EnVironmentNo", 2);
			PlayerPrefs.SetInt("_BallNo", 1);
			PlayerPrefs.SetInt("ISADSRemoved", 1);
			Play.Boot(out menu, prefs);
			GameManager game = GameManager.instance;
			Assert.Equal(2, game._EnVironmentNo);
			Assert.Equal(1, game._BallNo);
			Assert.True(game._Environment[2]._IsAvailable && game._Ball[1]._IsAvailble);
			Assert.True(game._Environment[2]._EnvironMent.activeSelf);
			Assert.False(game._Environment[0]._EnvironMent.activeSelf);
			Assert.Same(game._Ball[1]._BallTexture, game._BallMaterial.mainTexture);
			Assert.True(game.ChkRemoveAddsStatus());
			Assert.DoesNotContain("RemoveAddsBtn", menu);
		}

		[Fact]
		public void ARoundOfNineBallsScoresHolesCountsMissesAndEndsOnTheGameOverScreen()
		{
			Runner runner = Play.Boot();
			Assert.Contains("[round] Score: 0 | Best: 0 | BallsLeft: 8", runner.StartRound());
			Assert.Contains("Score: 20 |", runner.Do(Play.Throw));
			Assert.Equal(1, ScoreManager.GetInstance().GetContinuousHit());
			// The short throw misses: the score stays 20, two balls are thrown so the count drops
			// from 8 to 6, and the streak falls back to 0.
			Assert.Contains("Score: 20 | Best: 0 | BallsLeft: 6", runner.Do("wait 2", Play.ShortThrow, "wait 3"));
			Assert.Equal(0, ScoreManager.GetInstance().GetContinuousHit());
			// Zeroing the tickets makes the game-over total equal to what this round earned, 4 on
			// both lines.
			ScoreManager.GetInstance().AddExtraTicket(-PlayerPrefs.GetInt("TotalTicket"));
			Round(runner, 6, Play.ShortThrow);
			// Nine throws in all (1 + 1 + 6 + 1), of which the first and this last hit, giving 40.
			string over = runner.Do(Play.Throw, "wait 2");

			Assert.StartsWith("[GameOver] Home | Retry | Ticket", over);
			int score = ScoreManager.GetInstance().GetTotalScore();
			Assert.Equal(40, score);
			// 40 beats the empty file's best of 0, so it is saved and sent, and the new-high-score
			// badge shows.
			Assert.Contains("  Score: 40\n  Best: 40\n  TotalTicket: 4\n  TicketEarned: 4\n", over);
			Assert.Contains("Send_Score 40", over);
			Assert.Equal(40, PlayerPrefs.GetInt("HighestScore"));
			GameOverScreen screen = (GameOverScreen)Object.FindObjectOfType(typeof(GameOverScreen));
			Assert.True(screen._NewHighScore.gameObject.activeSelf);
			Assert.NotNull(screen._Notification.texture);
			Assert.DoesNotContain("[round]", over);
		}

		[Fact]
		public void AimAssistTurnsANearlyRightSwipeIntoAHit()
		{
			Runner runner = Play.Boot();
			runner.StartRound();
			// Without the assist this swipe falls well short of the near middle hole.
			Assert.Contains("Score: 20 |", runner.Do("swipe 0.5 0.1 0.5 0.42"));
			Assert.NotNull(GameObject.FindObjectOfType(typeof(BallHandler)));
			Assert.Contains("Projector", new List<GameObject>(Engine.Objects()).ConvertAll(o => o.name));
		}

		[Fact]
		public void EachComboKindGivesItsRewardWhenItsHoleIsTapped()
		{
			// Three tap-on-hole uses, one for each combo kind tried below.
			Runner runner = Play.Boot(out _, Play.PrefsWith("PowerUp1", 3, "PopUpSeen_taponHole", 1));
			runner.StartRound();
			foreach (geComboType kind in new[] { geComboType.ExtraBall, geComboType.ExtraPoint, geComboType.Ticket })
			{
				ComboObject combo = null;
				// Throws up to six balls until a combo of the wanted kind shows; if none does, the
				// assert below fails.
				for (int i = 0; i < 6 && (combo == null || combo._ecomboType != kind); i++)
				{
					runner.Do(Play.Throw, "wait 2");
					combo = (ComboObject)Object.FindObjectOfType(typeof(ComboObject));
				}
				Assert.Equal(kind, combo._ecomboType);
				string hole = combo.transform.GetChild(0).name;
				// The combo's first child is its hole, whose points follow the last underscore:
				// Hole8_100 gives 100.
				int points = int.Parse(hole.Substring(hole.LastIndexOf('_') + 1));
				int value = combo._ivalueToIncrease;
				int score = ScoreManager.GetInstance().GetTotalScore();
				int tickets = ScoreManager.GetInstance().GetTotalTicket();
				int balls = GameManager.instance.GetRemainingBall();

				runner.Do("tap TapOnHole", "hole " + hole);
				// Tapping the hole uses the combo up, so the reference compares equal to null.
				Assert.True(combo == null);
				// Every kind adds the hole's points. ExtraPoint also adds its value to the score
				// and Ticket adds it to the tickets, while ExtraBall gives back the ball the tap
				// used. An ExtraPoint of value 50 on Hole8_100 raises the score by 150.
				Assert.Equal(score + points + (kind == geComboType.ExtraPoint ? value : 0), ScoreManager.GetInstance().GetTotalScore());
				Assert.Equal(tickets + (kind == geComboType.Ticket ? value : 0), ScoreManager.GetInstance().GetTotalTicket());
				Assert.Equal(balls - (kind == geComboType.ExtraBall ? 0 : 1), GameManager.instance.GetRemainingBall());
			}
		}

		[Fact]
		public void AFreeBallIsNotCountedAndTheNinthBallEndsTheRound()
		{
			Runner runner = Play.Boot();
			runner.StartRound();
			// Makes the next ball free: after a missed short throw, 8 are still left.
			GameManager.instance.ChangeBallCountingCondition();
			Assert.Contains("BallsLeft: 8", runner.Do(Play.ShortThrow, "wait 3"));
			Assert.DoesNotContain("[GameOver]", Round(runner, 8, Play.ShortThrow));
			// Ten throws in all, one free and nine counted, and the ninth counted one ends the
			// round.
			Assert.StartsWith("[GameOver]", runner.Do(Play.ShortThrow, "wait 3"));
		}

		[Fact]
		public void TheBestIsKeptUnlessBeatenAndNotificationsRepeatOnlyAfterAllHaveShown()
		{
			Runner runner = Play.Boot(out _, Play.PrefsWith("HighestScore", 1000));
			runner.StartRound();
			string over = Round(runner, 9);
			// The seeded 1000 is not beaten, so it stays the best and the badge stays hidden.
			Assert.Contains("Best: 1000", over);
			Assert.False(ScoreManager.GetInstance().GetHighestScoreCondition());
			GameOverScreen screen = (GameOverScreen)Object.FindObjectOfType(typeof(GameOverScreen));
			Assert.False(screen._NewHighScore.gameObject.activeSelf);

			GameManager game = GameManager.instance;
			HashSet<Texture2D> shown = new HashSet<Texture2D> { (Texture2D)screen._Notification.texture };
			shown.Add(game.SelectNotification());
			shown.Add(game.SelectNotification());
			// The shown notification and the next two picks are three different textures, and a
			// fourth pick repeats one of them.
			Assert.Equal(3, shown.Count);
			Assert.Contains(game.SelectNotification(), shown);
		}
	}
}
