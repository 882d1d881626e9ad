// Part of the host: the objects of the Levels scene (build index 2), the level map.
using System.Collections.Generic;
using UnityEngine;
using static Example.Scenes.Build;
using Tool = BonusTool.BonusToolType;

namespace Example.Scenes
{
	public static class Levels
	{
		/// <summary>
		/// Builds the prefab the rail uses as levelPrefab for each level marker. The child objects
		/// are created before Add&lt;LevelWorld&gt; so its setup lambda can capture them and hand
		/// them to the component's fields.
		/// </summary>
		static GameObject MarkerPrefab()
		{
			return Player.Prefab("LevelMarker", go =>
			{
				SpriteRenderer top = Sprite(go, "LevelOpen");
				Texts number = Texts("Number", go.transform);
				LevelWorldBack back = LevelBack("Back", go.transform);
				// The list keeps Star1, Star2 and Star3 in that order, with -0.3, 0 and 0.3 as the
				// last argument, so the middle star gets zero.
				List<LevelWorldStar> stars = new List<LevelWorldStar> { Star("Star1", go.transform, -0.3f), Star("Star2", go.transform, 0f), Star("Star3", go.transform, 0.3f) };
				Add<LevelWorld>(go, l =>
				{
					// The animator has two transitions, the "hover" key going to the Hover state
					// and "!hover" going to Idle.
					l.animator = Animator(go, Controller().On("hover", "Hover").On("!hover", "Idle"));
					l.ps = Add<ParticleSystem>(go);
					l.spriteRenderer = top;
					l.audioSource = Sound(go, "LevelClick");
					l.texts = number;
					l.levelWorldBack = back;
					l.stars = stars;
					l.topSprites = Bools("LevelOpen", "LevelPassed");
					l.AHover = 0.7f;
					l.enabledLNColor = Color.white;
					// Half grey, against white when enabled.
					l.disabledLNColor = new Color(0.5f, 0.5f, 0.5f);
					l.translationSpeed = 8f;
				});
			});
		}

		/// <summary>
		/// Builds a zigzag rail of 20 points spaced 1 apart, with x running from -9 to 10. y is 0.5
		/// when i % 4 is 1 or 2 and -0.5 otherwise, giving -0.5, 0.5, 0.5, -0.5 over and over. For
		/// example, i = 5 gives x = -4 and 5 % 4 = 1, so y = 0.5.
		/// </summary>
		static Line RailLine()
		{
			GameObject go = Obj("Line");
			LineRenderer renderer = Add<LineRenderer>(go);
			Vector3[] vertices = new Vector3[20];
			for (int i = 0; i < vertices.Length; i++)
				vertices[i] = new Vector3(-9f + i, (i % 4 == 1 || i % 4 == 2) ? 0.5f : -0.5f, 0f);
			// A difference of 20 equals the count of vertices times their spacing, and 20 is a
			// multiple of the period 4. So a copy shifted by it starts at x = 11, one step after
			// the last point at 10, and continues the zigzag with no break.
			return Add<Line>(go, l => { l.line = renderer; l.vertices = vertices; l.difference = new Vector3(20f, 0f, 0f); });
		}

		/// <summary>
		/// Builds the prefab the ads button receives as bonusToolPrefab. Its JumpToPosition starts
		/// disabled and gets no target here.
		/// </summary>
		static GameObject FlyingToolPrefab()
		{
			return Player.Prefab("FlyingTool", go =>
			{
				SpriteRenderer sprite = Sprite(go, "Tool");
				Texts count = Texts("FlyingToolCount", go.transform);
				BonusTool tool = Add<BonusTool>(go, t => { t.spriteRenderer = sprite; t.quantityTexts = count; });
				Add<BonusToolSprite>(go, s => { s.bonusTool = tool; s.sprites = ToolSprites(); });
				Add<JumpToPosition>(go, j => { j.enabled = false; j.speed = 10f; });
			});
		}

		/// <summary>
		/// Returns a fresh list with one entry per BonusToolType value, in Enum.GetValues order.
		/// Each entry's art name is "Tool" followed by the value's name.
		/// </summary>
		public static List<BonusToolTypeSprite> ToolSprites()
		{
			List<BonusToolTypeSprite> list = new List<BonusToolTypeSprite>();
			foreach (Tool t in System.Enum.GetValues(typeof(Tool)))
				list.Add(new BonusToolTypeSprite { bonuType = t, sprite = Art("Tool" + t) });
			return list;
		}

		public static void Build()
		{
			// services.master and services.toolUnlocks are shared by the rail, the worker, the ads
			// button and the LevelsController below.
			Services services = Services.Create("LevelsMusic");
			// A single background prefab whose click sends WINDOWS_CLOSE. Both the select-game
			// window and the items window receive it.
			GameObject background = Player.Prefab("WindowsBackground", go =>
			{
				Animator animator = Animator(go, Controller().On("show", "Shown").On("hide", "Hidden"));
				Collider collider = Add<Collider>(go);
				Button button = Add<Button>(go, b => b.action = ActionType.WINDOWS_CLOSE);
				Add<WindowsBackground>(go, w => { w.animator = animator; w.button = button; w.collider = collider; });
			});

			Line line = RailLine();
			GameObject markers = Obj("LevelsMarkers");
			// The gears are mirrored at x = ±7.5 and turn in opposite directions, at 90 and -90.
			// Both start with enable false, and the rail holds them.
			List<RotateInfinite> gears = new List<RotateInfinite> {
				Add<RotateInfinite>(Sprite(Obj("Gear1", null, -7.5f, -3.5f), "Gear").gameObject, r => { r.turnSpeed = 90f; r.enable = false; }),
				Add<RotateInfinite>(Sprite(Obj("Gear2", null, 7.5f, -3.5f), "Gear").gameObject, r => { r.turnSpeed = -90f; r.enable = false; })
			};
			Rail rail = Add<Rail>(Obj("Rail"), r =>
			{
				r.auto = true;
				r.masterController = services.master;
				r.line = line;
				r.levelPrefab = MarkerPrefab();
				r.mode = GameMode.SP_ADVENTURE;
				r.stuckAudioSource = SoundObj("Stuck", r.transform);
				r.slideAudioSource = SoundObj("RailSlide", r.transform);
				r.timeToMoveLevels = 0.3f;
				r.gears = gears;
				r.levelsParent = markers;
			});

			// The PlayLevel button sends SCENE_LOAD_GAME, and CloseWindow sends WINDOWS_CLOSE to
			// the LevelsController.
			SelectGameWindows select = Game.LevelWindow("SelectGameWindow", "MasterController", background);
			Button("PlayLevel", select.transform, ActionType.SCENE_LOAD_GAME, "SelectGameWindow", "SelectGameWindows", "", 1f, -3.5f);
			Button("CloseWindow", select.transform, ActionType.WINDOWS_CLOSE, "LevelsController", null, "", -1f, -3.5f);

			GameObject items = Obj("ItemsBox", null, 0f, 0f);
			Animator itemsAnimator = Animator(items, WindowController());
			// Clicking the shared background hides this window, because useBackgroundClickToHide
			// is set.
			WindowsController itemsWindow = Add<WindowsController>(items, w =>
			{
				w.animator = itemsAnimator;
				w.audioSource = Sound(items, "Window");
				w.useBackground = true;
				w.useBackgroundClickToHide = true;
				w.backgroundPrefab = background;
			});
			Menu.Title("ItemsTitle", items.transform, MultiLanguageSupport.WordKey.BONUS_TOOLS, 0f, 1.5f);
			BonusToolsBoxDistribuition layout;
			BoxBonusTool box = Game.ToolBox("BoxBonusTool", items.transform, 0f, 0f, true, null, out layout);
			// The Items button is built before the balloon tool and the ads button, because both
			// use it as the place their tools jump to.
			Button itemsButton = Button("Items", null, ActionType.LEVELS_SCENE_SHOW_ITEMS_BOX, "LevelsController", null, "", 7.5f, 3.5f);

			GameObject worker = Obj("Worker", null, -6f, 2.5f);
			SpriteRenderer workerSprite = Sprite(worker, "Worker");
			GameObject ballonObject = Obj("Ballon", worker.transform, 1.5f, 1f);
			// The balloon starts in Hide and has transitions for "show", "hide" and "End".
			Animator ballonAnimator = Animator(ballonObject, Controller().Default("Hide").On("show", "BallonCreation").On("hide", "Hide").On("End", "End"));
			TextMesh ballonText = Text("BallonText", ballonObject.transform);
			GameObject ballonToolObject = Obj("BallonTool", ballonObject.transform, -0.6f, 0f);
			SpriteRenderer ballonToolSprite = Sprite(ballonToolObject, "Tool");
			Texts ballonToolCount = Texts("BallonToolCount", ballonToolObject.transform);
			BonusTool ballonTool = Add<BonusTool>(ballonToolObject, t => { t.spriteRenderer = ballonToolSprite; t.quantityTexts = ballonToolCount; });
			BonusToolSprite ballonToolLook = Add<BonusToolSprite>(ballonToolObject, s => { s.bonusTool = ballonTool; s.sprites = ToolSprites(); });
			// Starts disabled. Once it runs, it targets the Items button's transform and has a
			// ToolInBox sound set for before it is destroyed.
			Add<JumpToPosition>(ballonToolObject, j =>
			{
				j.enabled = false;
				j.useTransform = true;
				j.transformTo = itemsButton.transform;
				j.speed = 10f;
				j.audioSourceBeforeDestroy = Sound(ballonToolObject, "ToolInBox");
			});
			Ballon ballon = Add<Ballon>(ballonObject, b =>
			{
				// Two entries: (0,0,0) flagged true and (0.5,0,0) flagged false.
				b.vectors = new List<BoolVector3> { new BoolVector3 { boolean = true, vector3 = new Vector3(0f, 0f, 0f) }, new BoolVector3 { boolean = false, vector3 = new Vector3(0.5f, 0f, 0f) } };
				b.bonusTool = ballonTool;
				b.bonusToolSprite = ballonToolLook;
				b.textMesh = ballonText;
				b.animator = ballonAnimator;
			});
			Add<Worker>(worker, w =>
			{
				w.spriteRenderer = workerSprite;
				w.audioSource = Sound(worker, "Worker");
				w.bonusToolsUnlockment = services.toolUnlocks;
				w.ballon = ballon;
				w.boxBonusTool = box;
				w.workers = Scenes.Data.Workers();
				// Caps of 3 per tool type and 3 per day.
				w.maxBonusPerType = 3;
				w.maxBonusPerDay = 3;
			});

			GameObject ads = Obj("AdsButton", null, 7.5f, 2f);
			Sprite(ads, "Present");
			BonusToolAdsButton adsButton = Add<BonusToolAdsButton>(ads, a =>
			{
				a.audioSourceOpenPresent = Sound(ads, "OpenPresent");
				a.audioSourceHitBonusTool = SoundObj("ToolInBox", ads.transform);
				a.btu = services.toolUnlocks;
				a.boxBonusTool = box;
				a.jumpTo = itemsButton.gameObject;
				a.bonusToolPrefab = FlyingToolPrefab();
				a.minutesBetweenShow = 5f;
			});
			Add<Click>(ads, c => c.action = adsButton.ShowAd);

			LevelsTestHelper helper = Add<LevelsTestHelper>(Obj("LevelsTestHelper"));
			// Clicking PassLevels calls the helper's PassLevels directly.
			OnClick("PassLevels", null, helper.PassLevels, 7.5f, -2f);
			Button("Back", null, ActionType.APP_LOAD_BACK, "LevelsController", null, "", -7.5f, 4f);

			GameObject levelsController = Obj("LevelsController");
			// A click on the windows' background goes to the scene's controller, which closes the open window.
			foreach (WindowsController w in new[] { select.windowsController, itemsWindow })
			{
				// This loop runs after both windows are built, so it replaces any target set while
				// building them. It must stay after their creation.
				w.gameObject = levelsController;
				w.scriptControllerName = "LevelsController";
			}
			Add<LevelsController>(levelsController, l =>
			{
				l.rail = rail;
				l.masterController = services.master;
				l.selectGameWindows = select;
				l.boxBonusTool = itemsWindow;
				// The same two windows that were redirected above.
				l.windows = new List<WindowsController> { select.windowsController, itemsWindow };
				l.levelsToMoveFactor = 10;
			});
		}
	}
}
