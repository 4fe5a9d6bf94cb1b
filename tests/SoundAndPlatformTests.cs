/*
 * Checks the music and effect players and the platform handler through the host runner: volumes,
 * mutes and pitch, pauses that stop and resume every source, what PlayerPrefs keeps across a
 * relaunch on the same file, cash play and paid purchases. Played sounds are read from
 * AudioSource.PlayLog and the screen print, and platform calls from the handler's request list.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SoundAndPlatformTests
	{
		[Fact]
		public void MusicAndEffectsKeepVolumeAndMuteFindClipsByNameAndToggle()
		{
			string prefs = Play.NewPrefs();
			Play.Boot(out _, prefs);
			MusicPlayer music = AudioManager.instance._MusicPlayer;
			SFXPlayer sfx = AudioManager.instance._SFXPlayer;
			music.Volume = 0.8f;
			sfx.Volume = 0.6f;
			AudioSource.PlayLog.Clear();
			music.PlaySound("GamePlayMusic", 0.5f);
			sfx.PlaySound("ButtonClick");
			// Music plays at its volume times the scale asked for, 0.8 × 0.5 = 0.4; the effect
			// plays at its own 0.6.
			Assert.Equal(new[] { "GamePlayMusic 0.4", "ButtonClick 0.6" }, AudioSource.PlayLog);

			StringWriter log = new StringWriter();
			TextWriter stderr = System.Console.Error;
			// Standard error is swapped for a writer to catch the not-found messages, and is set
			// back in finally even if a call throws.
			System.Console.SetError(log);
			try
			{
				music.PlaySound("Missing");
				sfx.PlaySound("Missing");
			}
			finally { System.Console.SetError(stderr); }
			Assert.Contains("Music Player : Missing Clip is not Found", log.ToString());
			Assert.Contains("SFXPlayer :Missing Clip is not Found", log.ToString());

			sfx.ToggleSFX();
			music.OnSlowDown();
			Assert.Equal(0.5f, music.audio.pitch);
			AudioSource.PlayLog.Clear();
			sfx.PlaySound("ButtonClick");
			// Once toggled off, effects play nothing.
			Assert.Empty(AudioSource.PlayLog);

			// A pause stops every source and a resume plays each from its own time.
			music.audio.time = 12f;
			sfx.audio.time = 3f;
			sfx.GamePaused();
			Assert.False(music.audio.isPlaying);
			sfx.GameResumed();
			Assert.True(music.audio.isPlaying);
			Assert.Equal(new[] { 12f, 3f }, new[] { music.audio.time, sfx.audio.time });

			Play.Boot(out _, prefs);
			// The mute and the music volume were kept in the same file and are read back on
			// relaunch.
			Assert.True(AudioManager.instance._SFXPlayer.MuteStatus);
			Assert.Equal(0.8f, AudioManager.instance._MusicPlayer.Volume);
			AudioManager.instance._SFXPlayer.ToggleSFX();
			Assert.Equal(0, PlayerPrefs.GetInt("SFXVolumeMute"));
		}

		[Fact]
		public void TheGuiMusicIsQuieterThanPlayAndTheSoundButtonMutesItAcrossLaunchesUntilTappedAgain()
		{
			string prefs = Play.NewPrefs();
			string menu;
			Runner runner = Play.Boot(out menu, prefs);
			Assert.Contains("sounds: GuiMusic 0.5", menu);
			Assert.Contains("sounds: ButtonClick 1, GameEnter 1, GamePlayMusic 1", runner.StartRound());
			runner.Do("tap soundon");
			Assert.False(AudioManager.instance._MusicPlayer.audio.isPlaying);
			// The back key plays only the click; the music stays off.
			Assert.Contains("sounds: ButtonClick 1\n", runner.Do("back"));
			Assert.False(AudioManager.instance._MusicPlayer.audio.isPlaying);

			runner = Play.Boot(out menu, prefs);
			// The mute is still on after relaunch, so no music starts in the menu or a second
			// later.
			Assert.DoesNotContain("Music", runner.Do("wait 1") + menu);
			Assert.Contains("sounds: GuiMusic", runner.Do("tap soundon"));
			Assert.Equal(0, PlayerPrefs.GetInt("BGVolumeMute"));
		}

		[Fact]
		public void CashPlayUsesTheFirstEnvironmentAndBallWithoutPauseCombosPowerUpsOrAdsAndSubmitsItsScore()
		{
			Runner runner = Play.Boot(out _, Play.PrefsWith("isEnViornment1Available", 1, "_EnVironmentNo", 1, "isBall2Available", 1, "_BallNo", 2));
			// The R key starts cash play, which ignores the saved environment 1 and ball 2 and
			// uses the first of each.
			string play = runner.Do("key R");
			GameManager game = GameManager.instance;
			Assert.Equal(geGameMode.CashPlay, game.GameMode);
			Assert.True(game._Environment[0]._EnvironMent.activeSelf);
			Assert.Same(game._Ball[0]._BallTexture, game._BallMaterial.mainTexture);
			Assert.StartsWith("[GamePlay] soundon | on\n[round]", play);
			Assert.EndsWith("Hide_Banner_Ads", ExternalInterfaceHandler.Instance.Requests.FindLast(r => r.Contains("Banner")));

			// The back key does not leave cash play.
			Assert.StartsWith("[GamePlay]", runner.Do("back"));
			string hit = runner.Do(Play.Throw, "wait 2");
			Assert.Contains("Score: 20 |", hit);
			Assert.DoesNotContain("Reward", hit);
			Assert.Contains("cash play service received: 0", runner.Do("pause", "resume"));
			string shown = string.Empty;
			for (int i = 0; i < 8; i++)
				shown += runner.Do(Play.Throw, "wait 2");
			// Nine balls hitting for 20 each give the 180 the service receives.
			Assert.Contains("cash play service received: 180", shown);
			Assert.DoesNotContain("FullScreen", string.Join(",", ExternalInterfaceHandler.Instance.Requests));
			Assert.DoesNotContain("[GameOver]", shown);
		}

		[Fact]
		public void APaidTicketPackAddsItsTicketsAndPaidRemoveAdsLastsAcrossLaunches()
		{
			string prefs = Play.NewPrefs();
			Runner runner = Play.Boot(out _, prefs);
			// Only this handler is set to succeed; a new boot gives back a handler where it is
			// false.
			ExternalInterfaceHandler.Instance.PurchasesSucceed = true;
			runner.Do("tap Ticket");
			string bought = runner.Do("tap Buy2");
			// The second pack adds 4500 to a fresh file's 0.
			Assert.Contains("TotalTicket: 4500", bought);
			Assert.Contains("InAppConsumable 2, StopLoadingScreen, Send_Flurry InAppPurchaseMainMenu", bought);
			Assert.Contains("PurchaseSuccess", bought);

			string menu = runner.Do("tap Back", "tap RemoveAddsBtn");
			Assert.DoesNotContain("RemoveAddsBtn", menu);
			Assert.Equal(1, PlayerPrefs.GetInt("ISADSRemoved"));
			Assert.True(GameManager.instance.ChkRemoveAddsStatus());
			Assert.True(MainMenuScreen.instance._RemoveAdsBtn.IsDisabled);
			runner.Do("tap Enter", "tap 5_Play");
			GamePlayScreen hud = (GamePlayScreen)Object.FindObjectOfType(typeof(GamePlayScreen));
			// With ads removed, the game-play title slides to its position for no ads.
			Assert.Equal(hud._TitlePositionWithoutAds, hud._Title.GetComponent<MenuItemEntryAnim>()._EndPos);

			Play.Boot(out menu, prefs);
			Assert.DoesNotContain("RemoveAddsBtn", menu);
			Assert.False(ExternalInterfaceHandler.Instance.PurchasesSucceed);
		}
	}
}
