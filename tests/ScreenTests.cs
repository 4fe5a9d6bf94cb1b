/*
 * Walks the game's screens through the host runner, checking which screen and buttons each command
 * leaves shown, which platform requests it asks for, and how screens hand over to each other.
 * Helpers boot a given build type, throw until game over, collect only the requests a run of
 * commands adds, and find scene objects by type. Most tests start from a fresh PlayerPrefs file,
 * so tickets begin at 0 and there is no best score.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ScreenTests
	{
		static Runner BootAs(eEXTERNAL_Build_Type type)
		{
			Runner runner = new Runner();
			runner.Boot(Play.NewPrefs(), type);
			return runner;
		}

		// Throws until the round ends (a combo may give an extra ball).
		static string ToGameOver(Runner runner)
		{
			string shown = string.Empty;
			// Fifteen throws leave room past the nine balls of a round for extra balls from
			// combos; the loop stops as soon as the game-over screen is shown.
			for (int i = 0; i < 15 && !shown.Contains("[GameOver]"); i++)
				shown = runner.Do(Play.Throw, "wait 2");
			return shown;
		}

		// The platform requests the commands caused, in order.
		static string Asked(Runner runner, params string[] commands)
		{
			List<string> requests = ExternalInterfaceHandler.Instance.Requests;
			// Only requests added after this count are joined, so those from boot or earlier steps
			// are left out: tapping Ticket on the menu gives "Hide_Banner_Ads,
			// Show_Banner_Bottom_Ads".
			int before = requests.Count;
			runner.Do(commands);
			return string.Join(", ", requests.Skip(before));
		}

		static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

		static int Tickets { get { return ScoreManager.GetInstance().GetTotalTicket(); } }

		[Fact]
		public void MainMenuButtonsOpenTheirScreensAndAskThePlatform()
		{
			Runner runner = Play.Boot();
			Assert.Contains("[MoreTicket]", runner.Do("tap Ticket"));
			Assert.Contains("[HowToplay]", runner.Do("tap Back", "tap HelpBtn"));
			runner.Do("tap Back");
			Assert.Equal("Show_Score", Asked(runner, "tap GameCenter"));
			// With purchases not set to succeed, the remove-ads request goes unpaid: the button
			// stays and the flag is not set.
			Assert.StartsWith("InAppNonConsumable 1", Asked(runner, "tap RemoveAddsBtn"));
			Assert.Contains("RemoveAddsBtn | soundon", runner.Do("wait 0.1"));
			Assert.NotEqual(1, PlayerPrefs.GetInt("ISADSRemoved"));
		}

		[Theory]
		[InlineData(eEXTERNAL_Build_Type.Free, "Enter | Ticket | HelpBtn | GameCenter | RemoveAddsBtn | soundon | soundoff")]
		[InlineData(eEXTERNAL_Build_Type.Premium, "Enter | Ticket | HelpBtn | GameCenter | soundon | soundoff")]
		[InlineData(eEXTERNAL_Build_Type.Custom, "Enter | Ticket | HelpBtn | soundon | soundoff")]
		[InlineData(eEXTERNAL_Build_Type.FreeWithAlphonso, "Enter | Ticket | HelpBtn | GameCenter | RemoveAddsBtn | Settings")]
		public void MainMenuShowsTheButtonsOfItsBuildType(eEXTERNAL_Build_Type type, string buttons)
		{
			Runner runner = BootAs(type);
			// Entering and backing out returns to the main menu; the newline after the list shows
			// that no other button follows.
			Assert.Contains("[MainMenu] " + buttons + "\n", runner.Do("tap Enter", "tap 5_Back"));
		}

		[Fact]
		public void PreferenceSelectionBrowsesBuysWithTicketsOrSendsToTheShopAndPlaysTheChoice()
		{
			Runner runner = Play.Boot();
			GameManager game = GameManager.instance;
			// A fresh file starts at 0 tickets, so this gives 90.
			ScoreManager.GetInstance().AddExtraTicket(90);
			string shown = runner.Do("tap Enter", "tap 2_envrightBtn");
			Assert.Contains("EnvCost: 50", shown);
			Assert.Contains("| 2_BuyEnv |", shown);
			Assert.Equal(game._Environment[1]._BgColor, game._BgMaterial.color);
			Assert.True(game._Environment[1]._EnvironMent.activeSelf && !game._Environment[0]._EnvironMent.activeSelf);

			// The second tap lands on the disabled Buy of the bought environment.
			Assert.Contains("2_BuyEnv (disabled)", runner.Do("tap 2_BuyEnv", "tap 2_BuyEnv"));
			// The environment cost 50: 90 − 50 = 40.
			Assert.Equal(40, Tickets);
			Assert.Equal(1, PlayerPrefs.GetInt("isEnViornment1Available"));
			runner.Do("tap 3_ballrightBtn", "tap 3_BuyBall");
			// The ball cost 30: 40 − 30 = 10.
			Assert.Equal(10, Tickets);
			Assert.Equal(1, PlayerPrefs.GetInt("isBall1Available"));

			shown = runner.Do("tap 2_envrightBtn");
			// The third environment is the last, so its right button is gone; at 100 it costs more
			// than the 10 tickets held, so Buy opens the ticket shop and takes nothing.
			Assert.DoesNotContain("2_envrightBtn", shown);
			Assert.Contains("EnvCost: 100", shown);
			Assert.Contains("[MoreTicket]", runner.Do("tap 2_BuyEnv"));
			Assert.Equal(10, Tickets);
			Assert.Contains("[SetPreference]", runner.Do("tap Back"));
			// Stepping back to the bought environment before leaving makes it the one the round
			// plays, as the saved numbers show.
			Assert.Contains("[MainMenu]", runner.Do("tap 2_envleftBtn", "tap 5_Back"));

			shown = runner.StartRound();
			Assert.Contains("BallsLeft: 8", shown);
			Assert.Equal(1, PlayerPrefs.GetInt("_EnVironmentNo"));
			Assert.Equal(1, PlayerPrefs.GetInt("_BallNo"));
		}

		[Fact]
		public void PauseResumesRetriesGoesHomeAndTheBackKeyResumes()
		{
			Runner runner = Play.Boot();
			runner.Do("tap Enter", "tap 5_Play", Play.Throw, "wait 2");
			// Built from whatever the first throw scored, with one ball of the eight used.
			string round = "Score: " + ScoreManager.GetInstance().GetTotalScore() + " | Best: 0 | BallsLeft: 7";
			Assert.Contains(round, runner.Do("tap Pause", "tap Resume"));
			Assert.Contains(round, runner.Do("tap Pause", "back"));
			Assert.Contains("Score: 0 | Best: 0 | BallsLeft: 8", runner.Do("tap Pause", "tap Retry"));
			Assert.Contains("[MainMenu]", runner.Do("tap Pause", "tap Home"));
		}

		[Fact]
		public void GameOverRetriesGoesHomeAndComesBackFromTheTicketShop()
		{
			Runner runner = Play.Boot();
			runner.StartRound();
			Assert.Contains("[GameOver]", ToGameOver(runner));
			Assert.Contains("[MoreTicket]", runner.Do("tap Ticket"));
			// The ticket shop returns to the game-over screen it was opened from.
			Assert.Contains("[GameOver] Home | Retry | Ticket", runner.Do("tap Back"));
			Assert.Contains("Score: 0 | Best: " + ScoreManager.GetInstance().GetHighestScore() + " | BallsLeft: 8", runner.Do("tap Retry"));
			ToGameOver(runner);
			// Home on the game-over screen leads to preference selection, not to the main menu.
			Assert.Contains("[SetPreference]", runner.Do("tap Home"));
		}

		// Three game overs are behind: this round's is the fourth.
		static string ToPromotion(Runner runner)
		{
			GameManager.instance._NoOfGameOver = 3;
			return ToGameOver(runner);
		}

		[Fact]
		public void PromotionHoldsTheGameOverInputUntilClosedAndPlayStartsARound()
		{
			Runner runner = Play.Boot();
			runner.StartRound();
			string shown = ToPromotion(runner);
			// On the fourth game over the promotion covers the game-over screen, whose buttons
			// stay disabled until it closes; the newline after Ticket below shows that none stays
			// disabled.
			Assert.Contains("[GameOver] Home (disabled) | Retry (disabled) | Ticket (disabled)", shown);
			Assert.Contains("[Promotion] Play | Close", shown);
			shown = runner.Do("tap Close");
			Assert.Contains("[GameOver] Home | Retry | Ticket\n", shown);
			Assert.DoesNotContain("[Promotion]", shown);

			runner.Do("tap Retry");
			// ToPromotion sets the count back to 3, so this game over is the fourth again and the
			// promotion shows once more.
			ToPromotion(runner);
			shown = runner.Do("tap Play");
			Assert.Contains("BallsLeft: 8", shown);
			Assert.DoesNotContain("[Promotion]", shown);
		}

		[Fact]
		public void TicketShopListsPacksBuyAnsweredUnpaidKeepsTicketsAndBackReturnsToTheOpener()
		{
			Runner runner = Play.Boot();
			ScoreManager.GetInstance().AddExtraTicket(5);
			string shown = runner.Do("tap Ticket");
			Assert.Contains("Pack1: 1000 Tickets\n  Cost1: $ 0.99", shown);
			Assert.Contains("Pack5: 40000 Tickets\n  Cost5: $ 19.99", shown);
			Assert.Contains("InAppConsumable 1", Asked(runner, "tap Buy1"));
			// Purchases do not succeed unless a test sets them to, so the 5 tickets stay.
			Assert.Equal(5, Tickets);
			Assert.Contains("[MainMenu]", runner.Do("tap Back"));
		}

		[Fact]
		public void SettingsSwapsTheOptOutButtonsOpensThePrivacyPolicyAndGoesBack()
		{
			Runner runner = BootAs(eEXTERNAL_Build_Type.FreeWithAlphonso);
			Assert.Contains("[Settings] OptOutOn |", runner.Do("tap Settings"));
			Assert.Contains("[Settings] OptOutOff |", runner.Do("tap OptOutOn"));
			Assert.True(ExternalInterfaceHandler.Instance.IsMicOn);
			Assert.Contains("[Settings] OptOutOn |", runner.Do("tap OptOutOff"));
			Assert.False(ExternalInterfaceHandler.Instance.IsMicOn);
			runner.Do("tap PrivacyPolicy");
			// Application only records the link, and it must be the single address asked for.
			Assert.EndsWith("/privacy-policy/", Assert.Single(Application.OpenedURLs));
			Assert.Contains("[MainMenu]", runner.Do("tap Back"));
		}

		[Fact]
		public void HowToPlayReturnsToTheMainMenuByItsButtonAndTheBackKey()
		{
			Runner runner = Play.Boot();
			Assert.Contains("[MainMenu]", runner.Do("tap HelpBtn", "tap Back"));
			Assert.Contains("[MainMenu]", runner.Do("tap HelpBtn", "back"));
		}

		[Fact]
		public void DecorationsScrollBobRotatePulseGlowMoveTheCameraAndScaleFonts()
		{
			Runner runner = Play.Boot();
			AddMoveMent sheet = Find<AddMoveMent>();
			MonsterEyeMoveMent eye = Find<MonsterEyeMoveMent>();
			Transform symbol = Find<UpdownMovement>().transform;
			BallRotation[] spinners = (BallRotation[])Object.FindObjectsOfType(typeof(BallRotation));
			// Takes the first object whose type is exactly ScaleObject, not a subclass of it.
			Transform sign = ((ScaleObject[])Object.FindObjectsOfType(typeof(ScaleObject))).First(o => o.GetType() == typeof(ScaleObject)).transform;
			GameObject bulb = Find<BulbGlow>()._BulbGlow.gameObject;
			// Six values, one for each decoration: two texture offsets, the bob height, two
			// spinners' angles and the pulsing sign's scale.
			System.Func<object[]> state = () => new object[] { sheet._mMyMaterial.mainTextureOffset, eye._mMyMaterial.mainTextureOffset,
				symbol.position.y, spinners[0].transform.eulerAngles, spinners[1].transform.eulerAngles, sign.localScale };
			object[] before = state();
			HashSet<bool> glow = new HashSet<bool>();
			for (int i = 0; i < 10; i++)
			{
				runner.Do("wait 0.1");
				glow.Add(bulb.activeSelf);
			}
			object[] after = state();
			for (int i = 0; i < before.Length; i++)
				Assert.NotEqual(before[i], after[i]);
			// Across ten waits of 0.1 the bulb was seen both on and off.
			Assert.Equal(2, glow.Count);

			// A wheel turning three degrees a frame rocks back at the ends instead of wrapping round.
			BallRotation wheel = spinners.First(s => s._IsEnvironMentRotation && s.gameObject.activeInHierarchy);
			// 90 degrees a second over steps of 1/30 s is 3 degrees a step; a wrap from 359 to 2
			// would show a jump of 357 and fail the range check below.
			wheel._RotationSpeed = wheel.miRotationSpeed = 90;
			float last = wheel.transform.eulerAngles.z;
			for (int i = 0; i < 300; i++)
			{
				runner.Run(1f / 30f);
				Assert.InRange(Mathf.Abs(wheel.transform.eulerAngles.z - last), 0f, 180f);
				last = wheel.transform.eulerAngles.z;
			}

			Camera camera = InputManager.instance._UserCamera;
			runner.Do("tap Enter");
			// Entering moves the camera to its position past the first gate.
			Assert.Equal(camera.GetComponent<CameraMoveMent>()._CameraPosAfterFirstGate, camera.transform.position);
			Assert.Equal(24, ((GUIText[])Object.FindObjectsOfType(typeof(GUIText))).First(t => t.name == "TicketValue").fontSize);
		}

		[Fact]
		public void EachScreenAsksForItsAds()
		{
			Runner runner = Play.Boot();
			Assert.Equal("Show_Banner_Bottom_Ads", ExternalInterfaceHandler.Instance.Requests.Last());
			Assert.Equal("Hide_Banner_Ads, Show_Banner_Bottom_Ads", Asked(runner, "tap Ticket"));
			Assert.Equal("Show_Banner_Bottom_Ads", Asked(runner, "tap Back"));
			Assert.Equal("Show_Banner_Top_Ads", Asked(runner, "tap Enter"));
			runner.Do("tap 5_Play");
			// The pause asks for a full-screen ad and then the bottom banner; the game over later
			// asks for another full-screen ad with its own argument.
			Assert.Equal("Show_FullScreen_Ads 2, Show_Banner_Bottom_Ads", Asked(runner, "tap Pause"));
			runner.Do("tap Resume");
			int before = ExternalInterfaceHandler.Instance.Requests.Count;
			ToGameOver(runner);
			Assert.Contains("Show_FullScreen_Ads 3", ExternalInterfaceHandler.Instance.Requests.Skip(before));
		}

		[Fact]
		public void TheNextScreenIsBuiltOnlyAfterTheLastOneHasFinishedItsExit()
		{
			Runner runner = Play.Boot();
			runner.StartRound();
			bool sawExit = false;
			for (int ball = 0; ball < 15 && Find<GameOverScreen>() == null; ball++)
			{
				runner.Do(Play.Throw);
				// Steps one fixed step at a time, up to 60 per ball, so a short Exiting phase of
				// the play screen is not skipped over.
				for (int frame = 0; frame < 60 && Find<GameOverScreen>() == null; frame++)
				{
					GamePlayScreen play = Find<GamePlayScreen>();
					sawExit |= play != null && play.meState == eGUI_ITEMS_MANAGER_STATE.Exiting;
					runner.Run(Engine.FixedStep);
				}
			}
			Assert.True(sawExit);
			Assert.NotNull(Find<GameOverScreen>());
			// Once the game-over screen exists the play screen is gone, and its exit was seen
			// before that.
			Assert.Null(Find<GamePlayScreen>());
		}

		[Theory]
		[InlineData("tap Back", "[SetPreference]")]
		[InlineData("back", "[SetPreference]")]
		[InlineData("forget", "[MainMenu]")]
		public void TheTicketShopReturnsToTheScreenNamedInUserdataElseToItsBackScreen(string leave, string expected)
		{
			Runner runner = Play.Boot();
			runner.Do("tap Enter", "tap 4_Ticket");
			if (leave == "forget")
			{
				// With no screen named in userdata the shop falls back to its own back screen, the
				// main menu.
				GameManager.instance._ScreenManager.userdata = string.Empty;
				leave = "tap Back";
			}
			Assert.Contains(expected, runner.Do(leave));
		}

		[Fact]
		public void WhileThePromotionShowsTheGameOverScreenIgnoresTapsAndTheBackKey()
		{
			Runner runner = Play.Boot();
			runner.StartRound();
			ToPromotion(runner);
			// The tapped Home stays disabled, and the back key leaves the game-over screen shown.
			Assert.Contains("[GameOver] Home (disabled)", runner.Do("tap Home"));
			Assert.Contains("[GameOver]", runner.Do("back"));
		}

		[Theory]
		[InlineData(0)]
		[InlineData(2)]
		public void ATapBeforeTheScreenHasSettledDoesNothing(int framesAfterItAppears)
		{
			Runner runner = new Runner();
			runner.Start(Play.NewPrefs());
			while (Find<MainMenuScreen>() == null)
				runner.Run(Engine.FixedStep);
			// Zero or two steps after the menu appears it is still in its Enter state.
			runner.Run(framesAfterItAppears * Engine.FixedStep);
			Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Enter, Find<MainMenuScreen>().meState);
			// The main menu is still what shows after the tap.
			Assert.Contains("[MainMenu]", runner.Do("tap Enter"));
		}
	}
}
