// The game's two levels, built in code as the scenes would hold them: Loading, and GamePlay with its
// managers, environments, holes, prefabs and screens. Missing art and sound are blank placeholders.
using UnityEngine;

namespace Host
{
	public static class Levels
	{
		/// <summary>
		/// Root transform for every template and screen the GamePlay build creates; BuildGamePlay
		/// sets it first, because Screen, Combo and the score texts parent their nodes to it and
		/// would otherwise get a null parent.
		/// </summary>
		static Transform sPrefabs;

		/// <summary>
		/// Binds the two level names to their builders; Runner.Start calls this after Engine.Reset
		/// and before loading "Loading".
		/// </summary>
		public static void Register()
		{
			Engine.RegisterLevel("Loading", BuildLoading);
			Engine.RegisterLevel("GamePlay", BuildGamePlay);
		}

		/// <summary>
		/// The Loading level is one object carrying LoadingGUIItemsManager; it has no other
		/// content.
		/// </summary>
		static void BuildLoading()
		{
			new GameObject("Loading").AddComponent<LoadingGUIItemsManager>();
		}

		#region Helpers
		/// <summary>
		/// Sets the world position after parenting, so the node lands exactly at the given point
		/// whatever the parent's place; GUI nodes use it with x and y in screen fractions.
		/// </summary>
		static GameObject Node(string name, Transform parent, Vector3 position)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			go.transform.position = position;
			return go;
		}

		/// <summary>
		/// Builds an empty texture whose only data is its name.
		/// </summary>
		static Texture2D Tex(string name)
		{
			Texture2D tex = new Texture2D();
			tex.name = name;
			return tex;
		}

		/// <summary>
		/// Position is in screen fractions and localScale carries the size, so the defaults give an
		/// image 0.12 of the width and 0.08 of the height centred on (x, y).
		/// </summary>
		static GUITexture Image(Transform screen, string name, float x, float y, float w = 0.12f, float h = 0.08f)
		{
			GUITexture image = Node(name, screen, new Vector3(x, y, 0f)).AddComponent<GUITexture>();
			image.texture = Tex(name);
			image.transform.localScale = new Vector3(w, h, 1f);
			return image;
		}

		// A title slides in from above to its end position.
		static GUITexture Title(Transform screen, string name, float x, float y)
		{
			// Starts 0.4 higher and 0.4 by 0.1 in size: a title ending at y 0.85 begins at y 1.25,
			// above the top edge.
			GUITexture title = Image(screen, name, x, y + 0.4f, 0.4f, 0.1f);
			title.gameObject.AddComponent<MenuItemEntryAnim>()._EndPos = new Vector3(x, y, 0f);
			return title;
		}

		/// <summary>
		/// Hover reuses the normal texture, while the selected and disabled states get their own
		/// blank textures named with a suffix, such as "EnterSelected". Runner's tap and print only
		/// count a button whose guiTexture still has a texture, which Image always gives.
		/// </summary>
		static GUIItemButton Button(Transform screen, string name, float x, float y, float w = 0.12f, float h = 0.08f)
		{
			GUITexture image = Image(screen, name, x, y, w, h);
			GUIItemButton button = image.gameObject.AddComponent<GUIItemButton>();
			button._texNormalState = (Texture2D)image.texture;
			button._texSelectedState = Tex(name + "Selected");
			button._texHoverState = button._texNormalState;
			button._texDisabledState = Tex(name + "Disabled");
			return button;
		}

		/// <summary>
		/// The target scale is the item's current scale times 1.1, so call this only after the size
		/// is set: a default 0.12 by 0.08 button aims at 0.132 by 0.088, and z goes from 1 to 1.1.
		/// </summary>
		static PostEntryScale Pulse(Component item)
		{
			PostEntryScale pulse = item.gameObject.AddComponent<PostEntryScale>();
			pulse._ScaleFactor = item.transform.localScale * 1.1f;
			pulse._ScalingSpeed = 0.1f;
			return pulse;
		}

		/// <summary>
		/// Every label gets a GUIItemText next to it; Runner.Print lists a label under the first
		/// GUIItemsManager found above it, or in the round line when it has none.
		/// </summary>
		static GUIText Text(Transform parent, string name, float x, float y, string text = "")
		{
			GUIText label = Node(name, parent, new Vector3(x, y, 0f)).AddComponent<GUIText>();
			label.text = text;
			label.fontSize = 12;
			label.gameObject.AddComponent<GUIItemText>();
			return label;
		}

		/// <summary>
		/// Every screen starts under the inactive prefab root with MainMenu as its back target;
		/// callers add the screen's items as children of the returned component.
		/// </summary>
		static T Screen<T>(string name) where T : GUIItemsManager
		{
			T screen = Node(name, sPrefabs, Vector3.zero).AddComponent<T>();
			screen._BackToScreen = "MainMenu";
			return screen;
		}

		/// <summary>
		/// The empty child named "Reward" is what Runner.Print reports after "on", because it
		/// prints each combo's first child.
		/// </summary>
		static ComboObject Combo(string name, geComboType type, int value)
		{
			GameObject reward = Node(name, sPrefabs, Vector3.zero);
			ComboObject combo = reward.AddComponent<ComboObject>();
			combo._ecomboType = type;
			combo._ivalueToIncrease = value;
			Node("Reward", reward.transform, Vector3.zero);
			return combo;
		}
		#endregion

		/// <summary>
		/// Order matters here: the prefab root exists before any template is built, and the screens
		/// are built last, after every manager that takes them.
		/// </summary>
		static void BuildGamePlay()
		{
			// Templates hang under this root; an inactive parent keeps all of them inactive in the
			// hierarchy while they wait.
			GameObject prefabRoot = new GameObject("Prefabs");
			prefabRoot.SetActive(false);
			sPrefabs = prefabRoot.transform;

			// Cameras: the user's, and the three that show the score texts during a round.
			Camera userCamera = Node("UserCamera", null, new Vector3(0f, 2f, -5f)).AddComponent<Camera>();
			// The camera-move component stays disabled from the start, holding the position it
			// uses after the first gate.
			CameraMoveMent cameraMove = userCamera.gameObject.AddComponent<CameraMoveMent>();
			cameraMove._CameraPosAfterFirstGate = new Vector3(0f, 2.5f, -4f);
			cameraMove.enabled = false;
			Camera scoreCamera = Node("ScoreCamera", null, Vector3.zero).AddComponent<Camera>();
			Camera bestCamera = Node("HighestScoreCamera", null, Vector3.zero).AddComponent<Camera>();
			Camera ballsCamera = Node("RemainingBallCamera", null, Vector3.zero).AddComponent<Camera>();
			// The three score cameras are built inactive and handed to GameManager at the end of
			// this method.
			foreach (Camera hud in new Camera[] { scoreCamera, bestCamera, ballsCamera })
				hud.gameObject.SetActive(false);

			// Sound: the manager with its music and effect players and their blank clips.
			GameObject audioObj = Node("AudioManager", null, Vector3.zero);
			// AudioManager picks clips by name, so the clip names given below must match the
			// strings it passes to PlayMusic and SFX PlaySound, such as "GuiMusic" and
			// "ButtonClick".
			AudioManager audioManager = audioObj.AddComponent<AudioManager>();
			GameObject musicObj = Node("MusicPlayer", audioObj.transform, Vector3.zero);
			musicObj.AddComponent<AudioSource>();
			MusicPlayer music = musicObj.AddComponent<MusicPlayer>();
			music._BGMusicArray = new AudioClip[] { new AudioClip("GuiMusic"), new AudioClip("GamePlayMusic") };
			GameObject sfxObj = Node("SFXPlayer", audioObj.transform, Vector3.zero);
			sfxObj.AddComponent<AudioSource>();
			SFXPlayer sfx = sfxObj.AddComponent<SFXPlayer>();
			sfx._SFXArray = new AudioClip[] { new AudioClip("ButtonClick"), new AudioClip("WrongClick"), new AudioClip("PurchaseSuccess"),
				new AudioClip("GameEnter"), new AudioClip("GameExit"), new AudioClip("AddPowerUp") };
			audioManager._MusicPlayer = music;
			audioManager._SFXPlayer = sfx;

			// Materials and environments, each with its decorations and its nine holes.
			Material ballMaterial = new Material();
			ballMaterial.name = "BallMaterial";
			Material bgMaterial = new Material();
			bgMaterial.name = "BgMaterial";
			Environment[] environments = new Environment[3];
			GameObject[] targets = new GameObject[3];
			Transform[][] cups = new Transform[3][];
			Color[] colors = { new Color(0.2f, 0.4f, 0.8f), new Color(0.8f, 0.3f, 0.2f), new Color(0.2f, 0.7f, 0.3f) };
			// Each hole's points are taken into its name; the fifth hole, for example, is named
			// "Hole5_50".
			int[] holePoints = { 10, 20, 10, 30, 50, 30, 40, 100, 40 };
			// Builds three environments that are alike in every way but their index.
			for (int e = 0; e < 3; e++)
			{
				GameObject env = Node("Environment" + (e + 1), null, Vector3.zero);
				Decorate(env.transform, e);
				environments[e] = new Environment();
				environments[e]._EnvironMent = env;
				// Only the first environment is available, and costs grow by 50 with the index: 0,
				// 50, 100.
				environments[e]._IsAvailable = e == 0;
				environments[e]._BgColor = colors[e];
				environments[e]._PurChasingCost = 50 * e;

				// Each environment gets its own target root holding nine holes, and a matching row
				// of nine cups.
				targets[e] = Node("Env" + (e + 1) + "Target", null, Vector3.zero);
				cups[e] = new Transform[9];
				for (int h = 0; h < 9; h++)
				{
					// Lays the holes on a 3 by 3 grid, each row higher and farther away; h = 4
					// gives column 1 and row 1, so x = -1.5 + 1.5 = 0, y = 0.5 + 0.5 = 1, and z =
					// 6 + 2 = 8.
					Vector3 at = new Vector3(-1.5f + 1.5f * (h % 3), 0.5f + 0.5f * (h / 3), 6f + 2f * (h / 3));
					// All three targets use the same nine names, so Runner.FindHole takes
					// whichever matching trigger the object search returns first.
					GameObject hole = Node("Hole" + (h + 1) + "_" + holePoints[h], targets[e].transform, at);
					// A trigger sphere of radius 0.6 marks the hole; Runner.FindHole looks for
					// exactly such triggers by name.
					SphereCollider trigger = hole.AddComponent<SphereCollider>();
					trigger.isTrigger = true;
					trigger.radius = 0.6f;
					// The cup is a child of the hole, set to the same world point.
					cups[e][h] = Node("Cup", hole.transform, at).transform;
				}
			}

			Ball[] balls = new Ball[3];
			for (int b = 0; b < 3; b++)
			{
				balls[b] = new Ball();
				// As with environments, only the first ball is free; costs run 0, 30, 60.
				balls[b]._IsAvailble = b == 0;
				balls[b]._BallTexture = Tex("Ball" + (b + 1));
				balls[b]._BallCost = 30 * b;
			}

			// The five ticket packs pair each ticket count with the price at the same index.
			MoreTicket[] packs = new MoreTicket[5];
			int[] packTickets = { 1000, 4500, 7500, 18000, 40000 };
			float[] packCosts = { 0.99f, 3.99f, 5.99f, 11.99f, 19.99f };
			for (int p = 0; p < 5; p++)
			{
				packs[p] = new MoreTicket();
				packs[p]._NoOfTicket = packTickets[p];
				packs[p]._Cost = packCosts[p];
			}

			// Prefabs of the play: ball, projector, particle, combo rewards and their icons, score texts.
			GameObject ball = Node("Ball", sPrefabs, new Vector3(0f, 0.2f, 0f));
			ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			// The ball template is kinematic, so physics does not move it until the game changes
			// that.
			ball.AddComponent<Rigidbody>().isKinematic = true;
			ball.AddComponent<SphereCollider>().radius = 0.5f;
			ball.AddComponent<AudioSource>();
			ball.AddComponent<BallHandler>();
			GameObject projector = Node("Projector", sPrefabs, Vector3.zero);
			GameObject particle = Node("ComboParticle", sPrefabs, Vector3.zero);
			GameObject[] ticketCombos = new GameObject[10];
			GameObject[] pointCombos = new GameObject[10];
			// Ten combos of each kind, with a value that rises by its step: ticket combos give 5
			// to 50, point combos 10 to 100.
			for (int c = 0; c < 10; c++)
			{
				ticketCombos[c] = Combo("TicketCombo" + (c + 1), geComboType.Ticket, 5 * (c + 1)).gameObject;
				pointCombos[c] = Combo("ExtraPointCombo" + (c + 1), geComboType.ExtraPoint, 10 * (c + 1)).gameObject;
			}
			// The extra-ball combo gives one ball.
			GameObject ballCombo = Combo("BallCombo", geComboType.ExtraBall, 1).gameObject;

			// Managers.
			GameObject screensObj = Node("ScreenManager", null, Vector3.zero);
			// One main screen manager, and two more that each hold a single overlay layer:
			// power-ups and pop-ups.
			ScreenManager screens = screensObj.AddComponent<ScreenManager>();
			ScreenManager powerUpScreens = Node("PowerUpSubScreen", null, Vector3.zero).AddComponent<ScreenManager>();
			ScreenManager popUpScreens = Node("PopUpSubScreen", null, Vector3.zero).AddComponent<ScreenManager>();

			// All game managers share one object, so they share its lifetime.
			GameObject managerObj = Node("GameManager", null, Vector3.zero);
			GameManager game = managerObj.AddComponent<GameManager>();
			InputManager input = managerObj.AddComponent<InputManager>();
			managerObj.AddComponent<GUIManager>();
			managerObj.AddComponent<ScoreManager>();
			PowerUpsManager powerUps = managerObj.AddComponent<PowerUpsManager>();
			ParticleManager particles = managerObj.AddComponent<ParticleManager>();
			PopupManger popups = managerObj.AddComponent<PopupManger>();
			managerObj.AddComponent<TestDeepLink>();

			// Two power-ups, costing 20 and 30.
			powerUps._NoOfPowerUp = new PowerUpsManager.PowerUp[2];
			for (int p = 0; p < 2; p++)
			{
				powerUps._NoOfPowerUp[p] = new PowerUpsManager.PowerUp();
				powerUps._NoOfPowerUp[p].Cost = 20 + 10 * p;
			}
			particles._ComboParticle = particle;
			input._UserCamera = userCamera;
			// The three round texts are templates under the inactive root, at the top edge of the
			// screen.
			input._ScoreTextPrefab = Text(sPrefabs, "Score", 0.1f, 0.95f).gameObject;
			input._HighestScoreTextPrefab = Text(sPrefabs, "Best", 0.5f, 0.95f).gameObject;
			input._RemainingBallTextPrefab = Text(sPrefabs, "BallsLeft", 0.8f, 0.95f).gameObject;

			game._ScreenManager = screens;
			game._PowerUpSubScreen = powerUpScreens;
			game._PopUpSubScreen = popUpScreens;
			game.popUpmanager = popups;
			game._Environment = environments;
			game._Ball = balls;
			game._BallMaterial = ballMaterial;
			game._BgMaterial = bgMaterial;
			game._MoreTicket = packs;
			game._AccuracyPercentage = 30f;
			game._Env1Target = targets[0];
			game._Env2Target = targets[1];
			game._Env3Target = targets[2];
			game._Env1Cups = cups[0];
			game._Env2Cups = cups[1];
			game._Env3Cups = cups[2];
			// The current cups start as the first environment's cups, matching the only
			// environment that is available at first.
			game._Cups = cups[0];
			game._BallPrefab = ball;
			game._TicketIncreasor = ticketCombos;
			game._ExtraPoint = pointCombos;
			game._BallIncreasor = ballCombo;
			game._BallRepresentation = Node("BallIcon", sPrefabs, Vector3.zero);
			game._TicketIcon = Node("TicketIcon", sPrefabs, Vector3.zero);
			game._ExtraPointIcon = Node("ExtraPointIcon", sPrefabs, Vector3.zero);
			game._ScoreCamera = scoreCamera;
			game._HighestScoreCamera = bestCamera;
			game._RemainingBallCamera = ballsCamera;
			game._Projector = projector;
			// Adds three notification textures to GameManager's existing list.
			for (int n = 0; n < 3; n++)
				game._NotificationList.Add(Tex("Notification" + (n + 1)));

			// Each builder returns the root object of its screen, and the array holds them in this
			// order.
			screens._Screens = new GameObject[] { MainMenu(), SetPreference(), GamePlayHud(), Pause(), GameOver(), MoreTicket(),
				AddPowerUp(), HowToplay(), Settings() };
			// The sub-managers hold an empty screen at index 0, ahead of their real screens.
			powerUpScreens._Screens = new GameObject[] { Empty(), PowerUps() };
			popUpScreens._Screens = new GameObject[] { Empty(), Screen<TapOnHolePopUp>("TapOnHolePopUp").gameObject,
				Screen<SplitBallPopUp>("SplitBallPopUp").gameObject };
			// Each pop-up gets a centred message image, half the screen wide.
			foreach (GameObject popup in new GameObject[] { popUpScreens._Screens[1], popUpScreens._Screens[2] })
				Image(popup.transform, "Message", 0.5f, 0.6f, 0.5f, 0.2f);
		}

		// The moving parts of an environment: a scrolling sheet, a monster's eye, a bobbing symbol,
		// a rocking wheel, a spinning ball, a pulsing sign and a blinking bulb.
		static void Decorate(Transform env, int e)
		{
			// The sheet's texture scroll runs ten times faster across than down: 0.5 against 0.05.
			AddMoveMent sheet = Node("ScrollingSheet", env, new Vector3(0f, 3f, 12f)).AddComponent<AddMoveMent>();
			sheet._mMyMaterial = new Material();
			sheet._fSpeedX = 0.5f;
			sheet._fSpeedY = 0.05f;
			// The eye's horizontal offset is held between -0.2 and 0.2.
			MonsterEyeMoveMent eye = Node("MonsterEye", env, new Vector3(2f, 3f, 12f)).AddComponent<MonsterEyeMoveMent>();
			eye._mMyMaterial = new Material();
			eye._fSpeedX = 0.01f;
			eye._fSpeedY = 0.002f;
			eye._MaxXValue = 0.2f;
			eye._MinXvalue = -0.2f;
			// The symbol moves up to 0.3 above and below its start.
			UpdownMovement symbol = Node("Symbol", env, new Vector3(-2f, 2f, 11f)).AddComponent<UpdownMovement>();
			symbol._UpMovmentLimit = 0.3f;
			symbol._DownMovementLimit = 0.3f;
			symbol._moveMentSpeed = 0.5f;
			// Only the wheel is flagged as environment rotation, at speed 30; the spinning ball
			// keeps the component's defaults.
			BallRotation wheel = Node("Wheel", env, new Vector3(3f, 1f, 9f)).AddComponent<BallRotation>();
			wheel._IsEnvironMentRotation = true;
			wheel._RotationSpeed = 30;
			Node("SpinningBall", env, new Vector3(-3f, 1f, 9f)).AddComponent<BallRotation>();
			ScaleObject sign = Node("Sign", env, new Vector3(0f, 4f, 12f)).AddComponent<ScaleObject>();
			sign._ScaleFactor = new Vector3(1.2f, 1.2f, 1.2f);
			sign._ScalingSpeed = 0.5f;
			// The bulb sits at the origin; its glow image is a child placed near the top centre of
			// the screen.
			BulbGlow bulb = Node("Bulb", env, Vector3.zero).AddComponent<BulbGlow>();
			bulb._BulbGlow = Image(bulb.transform, "BulbLight", 0.5f, 0.98f, 0.05f, 0.03f);
		}

		#region Screens
		/// <summary>
		/// The empty screen has no items, so Runner.Print skips it whenever it shows.
		/// </summary>
		static GameObject Empty() { return Screen<EmptyScreen>("Empty").gameObject; }

		/// <summary>
		/// Builds the main menu with its title, ticket count, enter, help, leaderboard, remove-ads,
		/// sound and settings buttons.
		/// </summary>
		static GameObject MainMenu()
		{
			MainMenuScreen menu = Screen<MainMenuScreen>("MainMenu");
			Transform t = menu.transform;
			Title(t, "Title", 0.5f, 0.85f);
			menu._TotalTicketText = Text(t, "TotalTicket", 0.85f, 0.9f);
			Button(t, "Enter", 0.5f, 0.5f, 0.2f, 0.12f);
			menu._TicketPurchaseBtn = Button(t, "Ticket", 0.85f, 0.8f).gameObject;
			Button(t, "HelpBtn", 0.3f, 0.2f);
			GUIItemButton gameCenter = Button(t, "GameCenter", 0.5f, 0.2f);
			// One button serves as both the game center texture and the leaderboard button.
			menu._GameCenter = gameCenter.guiTexture;
			menu._LeadBoardBtn = gameCenter.gameObject;
			// With the Android flag set, the game center button uses the Android textures given on
			// the next two lines.
			menu._IsAndroid = true;
			menu._NormalAndroidGameCenterTexture = Tex("AndroidGameCenter");
			menu._PressedAndroidGameCenterTexture = Tex("AndroidGameCenterPressed");
			// The remove-ads button's entry animation ends at its own place, and the menu takes it
			// both as a button and as its object.
			GUIItemButton removeAds = Button(t, "RemoveAddsBtn", 0.082f, 0.2f);
			removeAds.gameObject.AddComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.082f, 0.2f, 0f);
			menu._RemoveAdsBtn = removeAds;
			menu._RemoveAdBtn = removeAds.gameObject;
			menu._MusicBtn = Button(t, "soundon", 0.7f, 0.2f).gameObject;
			menu._SFXBtn = Button(t, "soundoff", 0.82f, 0.2f).gameObject;
			menu._SettingsBtn = Button(t, "Settings", 0.7f, 0.2f).gameObject;
			return menu.gameObject;
		}

		static GameObject SetPreference()
		{
			PreferenceSelection pref = Screen<PreferenceSelection>("SetPreference");
			Transform t = pref.transform;
			Title(t, "Title", 0.5f, 0.92f);
			pref._Ticket = Image(t, "TicketBg", 0.85f, 0.9f);
			pref._TicketIcon = Image(t, "TicketIcon", 0.78f, 0.9f, 0.04f, 0.06f);
			pref._TicketValue = Text(t, "TicketValue", 0.85f, 0.9f);
			// This ticket button is shown but not handed to the screen.
			Button(t, "4_Ticket", 0.95f, 0.9f, 0.06f, 0.08f);

			pref._EnvironmentTexture = Image(t, "EnvironmentPreview", 0.3f, 0.6f, 0.25f, 0.25f);
			pref._EnvironmentLeftBtn = Button(t, "2_envleftBtn", 0.12f, 0.6f, 0.06f, 0.1f).guiTexture;
			pref._EnvironMentRightBtn = Button(t, "2_envrightBtn", 0.48f, 0.6f, 0.06f, 0.1f).guiTexture;
			pref._EnvironMentLockBg = Image(t, "EnvLockBg", 0.3f, 0.6f, 0.25f, 0.25f);
			pref._EnvironmentLockTexture = Image(t, "EnvLock", 0.3f, 0.6f, 0.06f, 0.08f);
			pref._EnvironmentCostBg = Image(t, "EnvCostBg", 0.3f, 0.4f);
			pref._EnvoronmentCostText = Text(t, "EnvCost", 0.3f, 0.4f);
			// Both buy buttons pulse, and the screen takes their textures rather than the buttons.
			GUIItemButton buyEnv = Button(t, "2_BuyEnv", 0.3f, 0.3f);
			Pulse(buyEnv);
			pref._EnvironmentBuyBtn = buyEnv.guiTexture;

			pref._BallTexture = Image(t, "BallPreview", 0.7f, 0.6f, 0.15f, 0.25f);
			pref._BallLeftBtn = Button(t, "3_ballleftBtn", 0.56f, 0.6f, 0.06f, 0.1f).guiTexture;
			pref._BallRightBtn = Button(t, "3_ballrightBtn", 0.84f, 0.6f, 0.06f, 0.1f).guiTexture;
			pref._BallLockBg = Image(t, "BallLockBg", 0.7f, 0.6f, 0.15f, 0.25f);
			pref._BallLock = Image(t, "BallLock", 0.7f, 0.6f, 0.06f, 0.08f);
			pref._BallCostBg = Image(t, "BallCostBg", 0.7f, 0.4f);
			pref._BallCostValue = Text(t, "BallCost", 0.7f, 0.4f);
			GUIItemButton buyBall = Button(t, "3_BuyBall", 0.7f, 0.3f);
			Pulse(buyBall);
			pref._BallBuyBtn = buyBall.guiTexture;

			// Starts with a default hint that the screen can replace.
			pref._InformationText = Text(t, "Information", 0.5f, 0.2f, "Buy the locked picks to play");
			pref._PlayBtn = Button(t, "5_Play", 0.5f, 0.1f, 0.2f, 0.1f).guiTexture;
			Button(t, "5_Back", 0.08f, 0.1f);
			// The two status textures are blank, told apart only by name.
			pref._AvailableTexture = Tex("Available");
			pref._BuyTexture = Tex("Buy");
			return pref.gameObject;
		}

		/// <summary>
		/// The background is built first, then the title at the same place.
		/// </summary>
		static void TitlePositions(Transform t, out GUITexture title, out GUITexture titleBg)
		{
			titleBg = Title(t, "TitleBg", 0.5f, 0.9f);
			title = Title(t, "Title", 0.5f, 0.9f);
		}

		static GameObject GamePlayHud()
		{
			GamePlayScreen hud = Screen<GamePlayScreen>("GamePlay");
			Transform t = hud.transform;
			TitlePositions(t, out hud._Title, out hud._TitleBg);
			// Both title and background move from 0.9 down to 0.8 when ads show; a single
			// assignment fills both fields.
			hud._TitlePositionWithAds = hud._TitleBgPositionWithAds = new Vector3(0.5f, 0.8f, 0f);
			hud._TitlePositionWithoutAds = hud._TitleBgPositionWithoutAds = new Vector3(0.5f, 0.9f, 0f);
			hud._PauseButton = Button(t, "Pause", 0.94f, 0.9f, 0.08f, 0.1f);
			Button(t, "soundon", 0.94f, 0.78f, 0.08f, 0.1f);
			Button(t, "on", 0.94f, 0.66f, 0.08f, 0.1f);
			return hud.gameObject;
		}

		/// <summary>
		/// Resume, retry and home are stacked with 0.15 between them.
		/// </summary>
		static GameObject Pause()
		{
			PauseScreen pause = Screen<PauseScreen>("Pause");
			Transform t = pause.transform;
			TitlePositions(t, out pause._Title, out pause._TitleBg);
			pause._TitlePositionWithAds = pause._TitleBgPositionWithAds = new Vector3(0.5f, 0.8f, 0f);
			pause._TitlePositionWithoutAds = pause._TitleBgPositionWithoutAds = new Vector3(0.5f, 0.9f, 0f);
			pause._ResumeBtn = Button(t, "Resume", 0.5f, 0.6f, 0.2f, 0.1f).gameObject;
			pause._RetryBtn = Button(t, "Retry", 0.5f, 0.45f, 0.2f, 0.1f).gameObject;
			pause._HomeBtn = Button(t, "Home", 0.5f, 0.3f, 0.2f, 0.1f).gameObject;
			Button(t, "soundon", 0.9f, 0.1f);
			return pause.gameObject;
		}

		static GameObject GameOver()
		{
			GameOverScreen over = Screen<GameOverScreen>("GameOver");
			Transform t = over.transform;
			TitlePositions(t, out over._Title, out over._TitleBg);
			// A bulb glow strip across the top of the game-over screen.
			over._BulbGlow = Image(t, "BulbGlow", 0.5f, 0.95f, 0.3f, 0.05f);
			over._ScoreText = Text(t, "Score", 0.3f, 0.7f);
			over._HighestScoreText = Text(t, "Best", 0.7f, 0.7f);
			over._TotalTicket = Text(t, "TotalTicket", 0.3f, 0.6f);
			over._TicketEarned = Text(t, "TicketEarned", 0.7f, 0.6f);
			over._NewHighScore = Image(t, "NewHighScore", 0.5f, 0.78f);
			over._Notification = Image(t, "Notification", 0.5f, 0.45f, 0.4f, 0.1f);
			over._HomeBtn = Button(t, "Home", 0.3f, 0.2f, 0.2f, 0.1f).gameObject;
			over._RetryBtn = Button(t, "Retry", 0.7f, 0.2f, 0.2f, 0.1f).gameObject;
			Button(t, "Ticket", 0.9f, 0.6f);
			// The promotion screen is a separate screen under the prefab root, reached only
			// through this field and not held by any screen manager.
			over._PromotionScreen = Promotion();
			return over.gameObject;
		}

		static GameObject Promotion()
		{
			PromotionScreenScript promo = Screen<PromotionScreenScript>("Promotion");
			Transform t = promo.transform;
			Image(t, "PromotionBg", 0.5f, 0.5f, 0.6f, 0.6f);
			Button(t, "Play", 0.4f, 0.35f, 0.15f, 0.1f);
			Button(t, "Close", 0.75f, 0.75f, 0.06f, 0.08f);
			return promo.gameObject;
		}

		/// <summary>
		/// Builds the ticket shop with one row for each of the five packs.
		/// </summary>
		static GameObject MoreTicket()
		{
			MoreTicketScreen shop = Screen<MoreTicketScreen>("MoreTicket");
			Transform t = shop.transform;
			Title(t, "Title", 0.5f, 0.92f);
			shop._TotalTicket = Text(t, "TotalTicket", 0.85f, 0.92f);
			shop._Cost = new GUIText[5];
			shop._Description = new GUIText[5];
			for (int i = 0; i < 5; i++)
			{
				// Rows step down by 0.13 from 0.75, so the five rows sit at 0.75, 0.62, 0.49, 0.36
				// and 0.23.
				float y = 0.75f - 0.13f * i;
				shop._Description[i] = Text(t, "Pack" + (i + 1), 0.3f, y);
				shop._Cost[i] = Text(t, "Cost" + (i + 1), 0.55f, y);
				Button(t, "Buy" + (i + 1), 0.75f, y, 0.12f, 0.1f);
			}
			Button(t, "Back", 0.08f, 0.08f);
			return shop.gameObject;
		}

		static GameObject AddPowerUp()
		{
			AddPowerUpScreen shop = Screen<AddPowerUpScreen>("AddPowerUp");
			Transform t = shop.transform;
			TitlePositions(t, out shop._Title, out shop._TitleBg);
			shop._TitlePositionWithAds = shop._TitleBgPositionWithAds = new Vector3(0.5f, 0.8f, 0f);
			shop._TitlePositionWithoutAds = shop._TitleBgPositionWithoutAds = new Vector3(0.5f, 0.9f, 0f);
			shop._Totaltext = Text(t, "TotalTicket", 0.85f, 0.92f);
			shop._NoOfSplitPowerUpsText = Text(t, "SplitBallCount", 0.3f, 0.6f);
			shop._NoOfTapOnHolePowerUpsText = Text(t, "TapOnHoleCount", 0.7f, 0.6f);
			shop._CostOfSplitBallText = Text(t, "SplitBallCost", 0.3f, 0.5f);
			shop._CostOfTapOnHoleText = Text(t, "TapOnHoleCost", 0.7f, 0.5f);
			// Three is handed to the screen as its maximum power-up count.
			shop._MaximumPowerUp = 3;
			GUIItemButton split = Button(t, "AddSplitPowerUp", 0.3f, 0.35f, 0.15f, 0.1f);
			Pulse(split);
			shop._AddSplitBall = split.guiTexture;
			GUIItemButton tap = Button(t, "AddTapPowerUp", 0.7f, 0.35f, 0.15f, 0.1f);
			Pulse(tap);
			shop._AddTapOnHole = tap.guiTexture;
			GUIItemButton back = Button(t, "back", 0.08f, 0.08f);
			// The back button gets the pulse component disabled, so it is in place but does not
			// run.
			Pulse(back).enabled = false;
			shop._BackBtn = back.guiTexture;
			Button(t, "Ticket", 0.92f, 0.8f);
			shop._FullTexture = Tex("Full");
			return shop.gameObject;
		}

		/// <summary>
		/// Builds the help screen: title, instruction image and back button.
		/// </summary>
		static GameObject HowToplay()
		{
			HowToplay help = Screen<HowToplay>("HowToplay");
			Title(help.transform, "Title", 0.5f, 0.9f);
			Image(help.transform, "Instructions", 0.5f, 0.5f, 0.8f, 0.5f);
			Button(help.transform, "Back", 0.08f, 0.08f);
			return help.gameObject;
		}

		static GameObject Settings()
		{
			SettingsScreenScript settings = Screen<SettingsScreenScript>("Settings");
			Transform t = settings.transform;
			Title(t, "Title", 0.5f, 0.9f);
			// Both opt-out buttons share one place on the screen.
			settings._OptOutOn = Button(t, "OptOutOn", 0.5f, 0.6f, 0.2f, 0.1f).gameObject;
			settings._OptOutOff = Button(t, "OptOutOff", 0.5f, 0.6f, 0.2f, 0.1f).gameObject;
			Button(t, "PrivacyPolicy", 0.5f, 0.45f, 0.2f, 0.1f);
			Button(t, "soundon", 0.5f, 0.3f);
			Button(t, "Back", 0.08f, 0.08f);
			return settings.gameObject;
		}

		/// <summary>
		/// Builds the in-round overlay with a pulsing button and counter for each power-up, on the
		/// left edge.
		/// </summary>
		static GameObject PowerUps()
		{
			PowerUpScreen overlay = Screen<PowerUpScreen>("PowerUpScreen");
			Transform t = overlay.transform;
			GUIItemButton split = Button(t, "SplitBall", 0.06f, 0.6f, 0.08f, 0.12f);
			Pulse(split);
			overlay._SplitPowerUp = split.guiTexture;
			// The counter backgrounds pulse, and the count text sits on them.
			overlay._SplitPowerUpCounterBg = Image(t, "SplitBallCounterBg", 0.1f, 0.66f, 0.03f, 0.04f);
			Pulse(overlay._SplitPowerUpCounterBg);
			overlay._NoOfSplitPowerUpText = Text(t, "SplitBallCount", 0.1f, 0.66f);
			GUIItemButton tap = Button(t, "TapOnHole", 0.06f, 0.42f, 0.08f, 0.12f);
			Pulse(tap);
			overlay._TapOnHolePowerUp = tap.guiTexture;
			overlay._TapOnHolePowerUpCounterBg = Image(t, "TapOnHoleCounterBg", 0.1f, 0.48f, 0.03f, 0.04f);
			Pulse(overlay._TapOnHolePowerUpCounterBg);
			overlay._NoOfTapOnHolePowerUpText = Text(t, "TapOnHoleCount", 0.1f, 0.48f);
			return overlay.gameObject;
		}
		#endregion
	}
}
