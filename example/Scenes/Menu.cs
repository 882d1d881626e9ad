// Part of the host: the objects of the Menu scene (build index 0), with the project's classes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Example.Scenes.Build;
using Config = GlobalConfiguration.ConfigurationType;

namespace Example.Scenes
{
	public static class Menu
	{
		/// <summary>The four panels RailMenuController slides; the host's screen shows the centred one.</summary>
		public static readonly List<Animator> Panels = new List<Animator>();

		/// <summary>
		/// Only the centred panel starts in Center; every other panel starts in Right. Each panel
		/// has the toCenter, toLeft and toRight transitions.
		/// </summary>
		static RuntimeAnimatorController PanelController(bool centred)
		{
			return Controller().Default(centred ? "Center" : "Right").On("toCenter", "Center").On("toLeft", "Left").On("toRight", "Right");
		}

		/// <summary>
		/// Each call adds the panel to the static Panels list. So the list order follows the call
		/// order in Build: main, options, credits, exit. Each panel also gets SortingLayerChilds
		/// with the Menus layer.
		/// </summary>
		static Animator Panel(string name, bool centred)
		{
			Animator animator = Animator(Obj(name), PanelController(centred));
			Add<SortingLayerChilds>(animator.gameObject, l => l.sortingLayerName = LayerString.Menus);
			Panels.Add(animator);
			return animator;
		}

		/// <summary>A title in the current language, refreshed when the language changes.</summary>
		public static Texts Title(string name, Transform parent, MultiLanguageSupport.WordKey key, float x = 0f, float y = 0f)
		{
			Texts texts = Texts(name, parent, x, y);
			TextsWordKey words = Add<TextsWordKey>(texts.gameObject, t => { t.texts = texts; t.key = key; });
			// "Start" is named by a string, so renaming that method on TextsWordKey would not be
			// caught by the compiler. The restart is tied to LANGUAGE changes only.
			Add<RestartOnConfigurationChange>(texts.gameObject, r => { r.script = words; r.type = Config.LANGUAGE; r.restartMethod = "Start"; });
			return texts;
		}

		static ConfigurationButton Option(string name, Transform parent, Config type, ActionType action, float y)
		{
			// Options send their action to "MasterController", and each is centred at x = 0 at the
			// given height.
			Button button = Button(name, parent, action, "MasterController", null, "", 0f, y);
			return Add<ConfigurationButton>(button.gameObject, c =>
			{
				c.type = type;
				c.button = button;
				c.updateOnConfigurationChange = true;
			});
		}

		/// <summary>
		/// Adds two states to an option. false shows the art name + "On" and true shows name +
		/// "Off", both with the same action. For example, "Sound" gives "SoundOn" for false and
		/// "SoundOff" for true.
		/// </summary>
		static void BoolOption(string name, Transform parent, Config type, ActionType action, float y)
		{
			ConfigurationButton button = Option(name, parent, type, action, y);
			Add<ConfigurationButtonBool>(button.gameObject, b =>
			{
				b.configurationButton = button;
				b.buttonsStates = new List<ButtonConfigStateBool> {
					new ButtonConfigStateBool { boolean = false, sprite = Art(name + "On"), action = action },
					new ButtonConfigStateBool { boolean = true, sprite = Art(name + "Off"), action = action }
				};
			});
		}

		/// <summary>The menu's moving scenery: clouds, cars on the road, the car the player drives.</summary>
		static void Decor(Transform main, GameObject tips, Button play)
		{
			GameObject cloud = Player.Prefab("Cloud", go =>
			{
				Sprite(go, "Cloud");
				Add<Move>(go, m => m.speed = 1f);
			});
			GameObject sky = Obj("Sky", null, 0f, 0f);
			Add<GOSpawner>(Obj("Clouds"), g =>
			{
				g.goPrefab = cloud;
				// Two cloud rows: y = 3.5 at size 1, and y = 2.5 at size 0.6.
				g.gos = new List<GOSpawner.SpawnInfo> { new GOSpawner.SpawnInfo { posY = 3.5f, size = 1f }, new GOSpawner.SpawnInfo { posY = 2.5f, size = 0.6f } };
				g.goGroupCreationInterval = 8f;
				g.goSpeed = 0.5f;
				g.posXSpawn = -11f;
				// Groups are created every 8 seconds and travel from x = -11 to x = 11, measured
				// against the Sky transform. Prewarm places clouds starting at x = 8.
				g.posXEnd = 11f;
				g.preWarm = true;
				g.preWarmPosX = 8f;
				g.relativeSpawn = sky.transform;
			});

			GameObject road = Obj("RoadLine", null, 0f, -4.5f);
			LineRenderer roadRenderer = Add<LineRenderer>(road);
			Add<Line>(road, l =>
			{
				l.line = roadRenderer;
				// The road rises from -4.5 at both ends to -4.2 in the middle.
				l.vertices = new[] { new Vector3(-11f, -4.5f, 0f), new Vector3(0f, -4.2f, 0f), new Vector3(11f, -4.5f, 0f) };
				// 22 is the span from -11 to 11. A copy shifted by it starts where this one ends,
				// so the road repeats end to end.
				l.difference = new Vector3(22f, 0f, 0f);
			});
			GameObject roadCar = Player.Prefab("RoadCar", go =>
			{
				Sprite(go, "RoadCar");
				Add<FollowLine>(go, f => { f.translationSpeed = 3f; f.rotateSpeed = 10f; });
			});
			// Spawns a RoadCar every 6 seconds. Each RoadCar has a FollowLine with translation
			// speed 3 and rotate speed 10.
			Add<CarSpawner>(Obj("CarSpawner"), c => { c.carPrefab = roadCar; c.timeInterval = 6f; });

			GameObject car = Obj("MenuCar", null, -3f, -3.8f);
			Sprite(car, "MenuCar");
			Add<Rigidbody2D>(car);
			// The car gets two WheelJoint2D components, one for each wheel object given to CarMenu
			// below.
			Add<WheelJoint2D>(car);
			Add<WheelJoint2D>(car);
			Add<CarMenu>(car, c =>
			{
				c.rWhell = Sprite(Obj("RearWheel", car.transform, -0.5f, -0.3f), "Wheel").gameObject;
				c.fWhell = Sprite(Obj("FrontWheel", car.transform, 0.5f, -0.3f), "Wheel").gameObject;
			});
			// The shadow's myPos fixes y at -4.2, the height where it is created.
			Add<FollowObject>(Sprite(Obj("CarShadow", null, -3f, -4.2f), "Shadow").gameObject, f => { f.myPlay = car.transform; f.myPos = new Vector3(0f, -4.2f, 0f); });
			Add<UpdatePosition>(Sprite(Obj("Billboard", null, 5f, -3f), "Billboard").gameObject, u => { u.atual = car.transform; u.initialX = -10f; u.sizeX = 10f; u.onPair = true; });

			GameObject music = Obj("BackgroundMusic");
			Sound(music, "Ambience", Config.MUSIC);
			Add<Singleton>(music);

			Add<ReverseActive>(tips);
			OnClick("TipsToggle", main, tips.GetComponent<ReverseActive>().ExchangeActive, 7.5f, -1f);
			GameObject playArea = Obj("PlayArea", main, 0f, 1f);
			// The PlayArea collider is tied to the Play button created in Build.
			Add<ButtonCollider>(playArea, b => b.button = play);
			Add<Mouse>(Sprite(Obj("Logo", main, 0f, 3.5f), "Logo").gameObject);
		}

		/// <summary>
		/// Build is the entry point for the Menu scene and depends on the order of its steps.
		/// </summary>
		public static void Build()
		{
			// Panels is static and Panel appends to it. Clearing it first stops a second Build
			// from keeping the panels of an earlier one.
			Panels.Clear();
			Services services = Services.Create("MenuMusic");

			Animator main = Panel("MainMenu", true);
			Animator options = Panel("OptionsMenu", false);
			Animator credits = Panel("CreditsMenu", false);
			Animator exitSure = Panel("ExitSureMenu", false);
			GameObject rail = Obj("RailMenuController");
			AudioSource slide = Sound(rail, "Slide");
			Add<RailMenuController>(rail, r =>
			{
				r.animatorMainMenu = main;
				r.animatorOptionsMenu = options;
				r.animatorCreditsMenu = credits;
				r.animatorExitSureMenu = exitSure;
				r.audioSource = slide;
				r.controller = "MasterController";
			});
			Add<MenuController>(Obj("MenuController"), m =>
			{
				m.controller = "RailMenuController";
				m.OnShowMenu = ActionType.MAIN_SCENE_HIDE_OPTIONS_AND_SHOW_MENU;
				m.OnShowOptions = ActionType.MAIN_SCENE_HIDE_MENU_AND_SHOW_OPTIONS;
				m.OnShowLeaderboard = ActionType.NONE;
				m.OnShowCredits = ActionType.MAIN_SCENE_HIDE_OPTIONS_AND_SHOW_CREDITS;
				m.OnShowExitSure = ActionType.MAIN_SCENE_HIDE_MENU_AND_SHOW_EXIT_SURE;
				m.OnBack = ActionType.MAIN_SCENE_HIDE_CREDITS_AND_SHOW_OPTIONS;
			});

			// Main panel.
			Transform m0 = main.transform;
			// Play is kept because Decor links the PlayArea collider to it.
			Button play = Button("Play", m0, ActionType.APP_START_GAME, "MenuController", null, "", 0f, 1f);
			Button("Options", m0, ActionType.MAIN_SCENE_SHOW_OPTIONS, "MenuController", null, "", 0f, -0.5f);
			Button("Exit", m0, ActionType.MAIN_SCENE_SHOW_EXIT_SURE, "MenuController", null, "", 0f, -2f);
			Button("Leaderboard", m0, ActionType.GPGS_SHOW_LEADERBOARD, "UserAccount", null, "", -6f, -3.5f);
			Button("Achievements", m0, ActionType.GPGS_SHOW_ACHIEVEMENTS, "UserAccount", null, "", -4.5f, -3.5f);
			UserAccountRouter router = Add<UserAccountRouter>(Obj("UserAccountRouter"));
			// LoginMenu and LoggedMenu share the position (-6, 3.5) under the main panel.
			// GoogleMenu receives both.
			GameObject login = Obj("LoginMenu", m0, -6f, 3.5f);
			Button("Login", login.transform, ActionType.GPGS_LOGIN, "UserAccount");
			OnClick("GooglePlay", login.transform, router.SignIn, 1.5f);
			GameObject logged = Obj("LoggedMenu", m0, -6f, 3.5f);
			OnClick("Logout", logged.transform, router.SignOut);
			OnClick("MyLeaderboard", logged.transform, router.ShowLeaderboardUser, 1.5f);
			OnClick("MyAchievements", logged.transform, router.ShowAchievementsUser, 3f);
			GameObject photo = Obj("GooglePhoto", logged.transform, -1.5f);
			Image photoImage = Add<Image>(photo, i => i.sprite = Art("NoPhoto"));
			Add<GooglePhoto>(photo, g => g.image = photoImage);
			Add<GoogleMenu>(Obj("GoogleMenu"), g => { g.menuLogin = login; g.menuLogged = logged; });
			Sprite(Obj("OnlineBadge", m0, -7.5f, 3.5f), "Online").gameObject.AddComponent<AtiveIfUserOnline>();
			GameObject username = Obj("Username", m0, 5f, 3.5f);
			Text usernameText = Add<Text>(username);
			Add<LocalUsernameScreen>(username, l => l.text = usernameText);
			Texts stars = Texts("TotalStars", m0, 5f, 2.8f);
			Add<StarsScreen>(stars.gameObject, s => s.texts = stars);

			GameObject tips = Obj("GameTips", m0, 5f, -1f);
			SpriteRenderer tipSprite = Sprite(tips, "Tip");
			SpriteRenderer tipBack = Sprite(Obj("TipBack", tips.transform), "TipBack");
			Texts tipText = Texts("Tip", tips.transform, 0f, -1f);
			List<SpriteWordKey> tipList = Scenes.Data.Tips();
			List<Sprite> backs = new List<Sprite>();
			// One "TipBack" sprite is added per tip, so spritesBack has as many entries as tips.
			// For example, 5 tips give 5 identical entries.
			foreach (SpriteWordKey t in tipList) backs.Add(Art("TipBack"));
			GameTips gameTips = Add<GameTips>(tips, g =>
			{
				g.spriteRenderer = tipSprite;
				g.spriteRendererBack = tipBack;
				g.texts = tipText;
				g.tips = tipList;
				g.spritesBack = backs;
			});
			// When the language changes, Start runs again on GameTips, as it does for titles.
			Add<RestartOnConfigurationChange>(tips, r => { r.script = gameTips; r.type = Config.LANGUAGE; r.restartMethod = "Start"; });
			Button("NextTip", tips.transform, ActionType.MAIN_SCENE_NEXT_TIP, "GameTips", null, "", 0f, -2f);

			GameObject help = Obj("HelpDevelopers", m0, 6f, -3.5f);
			AudioSource thanks = Sound(help, "Thanks");
			Add<HelpDevelopers>(help, h => h.audioSourceThanks = thanks);
			Button("WatchAd", help.transform, ActionType.SHOW_AD_ALLOW_SKIPPING, "HelpDevelopers", null, "", 1.5f);
			Button("WatchVideo", help.transform, ActionType.SHOW_AD_NOT_ALLOW_SKIPPING, "HelpDevelopers", null, "", 1.5f, 1f);
			HelpDevelopers helpDevelopers = help.GetComponent<HelpDevelopers>();
			OnClick("SeeAd", help.transform, helpDevelopers.OnHelpDevelopersSeeAdd, 1.5f, -1f);
			// This click calls the master service's FadeOutAndLoadCredits directly instead of
			// sending an ActionType.
			OnClick("CreditsScene", m0, services.master.FadeOutAndLoadCredits, 6f, -2f);

			GameObject info = Obj("GoogleInfoWindow", null, 0f, 0f);
			WindowsController infoWindow = Add<WindowsController>(info, w =>
			{
				w.animator = Animator(info, WindowController());
				w.gameObject = info;
				w.scriptControllerName = "WindowsController";
			});
			Texts infoText = Texts("GoogleInfo", info.transform);
			Add<GoogleInfoWindows>(Obj("GoogleInfoWindows"), g =>
			{
				g.windowsController = infoWindow;
				g.texts = infoText;
				g.autheticationFailed = MultiLanguageSupport.WordKey.AUTHETICATION_FAILED_GOOGLE;
				g.needOfRestartAppToLogin = MultiLanguageSupport.WordKey.RESTART_APPLICATON_TO_LOGIN;
			});
			Button("CloseInfo", info.transform, ActionType.WINDOWS_CLOSE, "GoogleInfoWindow", "WindowsController", "", 2f, -1f);

			// Runs after the main panel's buttons and tips exist, because Decor needs the tips
			// object and the Play button.
			Decor(main.transform, tips, play);

			// Options panel.
			Transform o = options.transform;
			Title("OptionsTitle", o, MultiLanguageSupport.WordKey.OPTIONS, 0f, 3.5f);
			BoolOption("Sound", o, Config.SOUND, ActionType.CONFIGURATION_SOUND_OFF, 2f);
			BoolOption("Music", o, Config.MUSIC, ActionType.CONFIGURATION_MUSIC_OFF, 1f);
			BoolOption("HideTutorials", o, Config.HIDE_TUTORIALS, ActionType.CONFIGURATION_HIDE_TUTORIALS, 0f);
			ConfigurationButton language = Option("Language", o, Config.LANGUAGE, ActionType.CONFIGURATION_CHANGE_LANGUAGE, -1f);
			// Two states for the language option, English and Portuguese, each sending
			// CONFIGURATION_CHANGE_LANGUAGE.
			Add<ConfigurationButtonLanguage>(language.gameObject, b =>
			{
				b.configurationButton = language;
				b.buttonsStates = new List<ButtonConfigStateLanguage> {
					new ButtonConfigStateLanguage { langauge = SystemLanguage.English, sprite = Art("English"), action = ActionType.CONFIGURATION_CHANGE_LANGUAGE },
					new ButtonConfigStateLanguage { langauge = SystemLanguage.Portuguese, sprite = Art("Portuguese"), action = ActionType.CONFIGURATION_CHANGE_LANGUAGE }
				};
			});
			Button("Credits", o, ActionType.MAIN_SCENE_SHOW_CREDITS, "MenuController", null, "", 0f, -2f);
			Button("OptionsBack", o, ActionType.MAIN_SCENE_SHOW_MAIN_MENU, "MenuController", null, "", -6f, -3.5f);

			// Credits panel.
			Transform c0 = credits.transform;
			Title("CreditsTitle", c0, MultiLanguageSupport.WordKey.CREDITS, 0f, 3.5f);
			Texts creditsText = Texts("CreditsText", c0, 0f, 1f);
			AudioSource page = Sound(creditsText.gameObject, "Page");
			Add<TextPages>(Obj("TextPages", c0), t =>
			{
				t.texts = creditsText;
				// Credits.txt is shown 6 lines at a time. The NextPage button sends its action to
				// "TextPages" and plays the Page sound.
				t.linesPerPage = 6;
				t.textAsset = Data("Credits.txt");
				t.audioSource = page;
			});
			Button("NextPage", c0, ActionType.MAIN_SCENE_NEXT_PAGE_CREDITS, "TextPages", null, "", 3f, -2f);
			Button("CreditsBack", c0, ActionType.MAIN_SCENE_BACK, "MenuController", null, "", -6f, -3.5f);

			// Exit panel.
			Transform e = exitSure.transform;
			Title("ExitQuestion", e, MultiLanguageSupport.WordKey.ARE_SURE_TO_EXIT, 0f, 1f);
			// Yes sends APP_EXIT_GAME, and No hides the exit panel and shows the main menu.
			Button("Yes", e, ActionType.APP_EXIT_GAME, "MenuController", null, "", -1.5f, -1f);
			Button("No", e, ActionType.MAIN_SCENE_HIDE_EXIT_SURE_AND_SHOW_MENU, "MenuController", null, "", 1.5f, -1f);
		}
	}
}
