// Part of the host: it plays the Unity player's part. It registers the five scenes' builders,
// starts a scene, steps the frames and turns typed commands into input and output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Example.Scenes;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Settings for one run. Program fills them from the command line, and Host.Start reads each
	/// field once, before the first scene loads.
	/// </summary>
	public class Options
	{
		public string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "carswipe");
		public int Width = 1280;
		public int Height = 720;
		public SystemLanguage Language = SystemLanguage.English;
		/// <summary>
		/// The default seed is the tick count, so two runs differ unless a seed is given. A fixed
		/// seed makes UnityEngine.Random repeat its values.
		/// </summary>
		public int Seed = Environment.TickCount;
		public string AccountName;
		public string AccountId;
		/// <summary>
		/// The name is passed to Player.Load, so it must be one of the five names registered in
		/// Host.Start.
		/// </summary>
		public string Scene = "Menu";
		public UnityEngine.Advertisements.ShowResult Ad = UnityEngine.Advertisements.ShowResult.Finished;
	}

	/// <summary>
	/// Hierarchy lookups that the inspector would otherwise wire up.
	/// </summary>
	static class Hierarchy
	{
		/// <summary>The component on the nearest ancestor (not the object itself).</summary>
		public static T GetComponentInParentOf<T>(this GameObject go) where T : Component
		{
			// The walk starts at the parent, so a component on the object itself is never
			// returned. Show relies on this: it prints a LevelWorld object itself and skips
			// everything below it.
			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				T c = t.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}
	}

	public static class Host
	{
		/// <summary>Starts a fresh player with these settings and loads the first scene.</summary>
		public static void Start(Options options)
		{
			Player.Reset();
			GooglePlayGames.PlayGamesPlatform.Reset();
			Player.DataPath = options.DataFolder;
			// CreateDirectory also creates any missing parent folders, and does nothing if the
			// folder exists.
			Directory.CreateDirectory(options.DataFolder);
			Player.ScreenWidth = options.Width;
			Player.ScreenHeight = options.Height;
			Player.Language = options.Language;
			UnityEngine.Random.InitState(options.Seed);
			GooglePlayGames.DeviceAccount.Name = options.AccountName;
			GooglePlayGames.DeviceAccount.Id = options.AccountId;
			UnityEngine.Advertisements.Advertisement.Result = options.Ad;
			// The indices here match the build indices given in the scene files' headers (Game 1,
			// EndGame 3). Registration comes before Load, which is given a scene name.
			Player.RegisterScene(0, "Menu", Menu.Build);
			Player.RegisterScene(1, "Game", Game.Build);
			Player.RegisterScene(2, "Levels", Levels.Build);
			Player.RegisterScene(3, "EndGame", EndGame.Build);
			Player.RegisterScene(4, "Credits", Scenes.Credits.Build);
			Player.Load(options.Scene);
			// One frame runs after the load, before the first command is read.
			Player.Step();
		}

		public static void Wait(float seconds) { Player.Run(seconds); }

		/// <summary>A key pressed: down one frame, held a few frames, up.</summary>
		public static void Key(string key) { Hold(key, 0.06f); }

		public static void Hold(string key, float seconds)
		{
			// The key name is parsed ignoring case, so "space" and "Space" are the same. An
			// unknown name throws ArgumentException, which Program reports as "? ..." and then
			// carries on.
			Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), key, true), seconds);
		}

		/// <summary>The Nth (from 1) active object of that name, in creation order.</summary>
		public static GameObject Find(string name, int nth = 1)
		{
			// Only active objects are counted, but hidden ones are, so nth counts what is active,
			// not what is visible. An nth of 0 or less skips nothing and acts as 1.
			return Player.Objects.Where(go => go.name == name && go.activeInHierarchy).Skip(nth - 1).FirstOrDefault();
		}

		public static void Click(string name, int nth = 1)
		{
			GameObject go = Find(name, nth);
			// An object that exists but is not visible also throws, the same as one that is
			// missing.
			if (go == null || !Visible(go)) throw new ArgumentException("No object named '" + name + "' on screen");
			Player.Click(go);
		}

		/// <summary>Clicks the GUI button with that text on the next GUI pass.</summary>
		public static void Gui(string text)
		{
			// GUI.Click only marks the text. The Step that follows runs the GUI pass that acts on
			// it.
			GUI.Click(text);
			Player.Step();
		}

		/// <summary>One command: wait S, key K, hold K S, click NAME [N], gui TEXT, show, quit.</summary>
		public static string Execute(string line)
		{
			// The line is split on spaces only, so a tab does not separate words. Blank lines and
			// lines starting with '#' print nothing.
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) return string.Empty;
			// Because the line is trimmed first, the command word starts at 0. rest is everything
			// after it, inner spaces kept, so object names and GUI texts may contain spaces.
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				// Invariant culture makes "0.5" parse the same in every locale. An empty rest
				// throws FormatException.
				case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "key": Key(rest); break;
				// A hold with fewer than three words throws IndexOutOfRangeException, which
				// Program reports.
				case "hold": Hold(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
				case "click":
					int nth;
					// The whole rest is tried as a name first. With "click Star 2", an active
					// object named "Star 2" is clicked if one exists; otherwise the second object
					// named "Star" is clicked.
					if (Find(rest) == null && words.Length > 2 && int.TryParse(words[words.Length - 1], out nth))
						Click(rest.Substring(0, rest.LastIndexOf(' ')), nth);
					else
						Click(rest);
					break;
				case "gui": Gui(rest); break;
				case "show": return Show();
				// Program's loop ends once Player.QuitRequested is set.
				case "quit": Application.Quit(); break;
				default: throw new ArgumentException("Unknown command '" + words[0] + "'");
			}
			return string.Empty;
		}

		static bool OnScreen(GameObject go)
		{
			Vector3 p = go.transform.position;
			// The view is 10 units high, and its half width follows the aspect: 1280x720 gives 5 *
			// 1280 / 720 = 8.89.
			float halfWidth = 5f * Player.ScreenWidth / Player.ScreenHeight;
			// Only the object's centre is tested. The 0.01 margin keeps objects placed exactly on
			// an edge counted as on screen.
			return Math.Abs(p.x) <= halfWidth + 0.01f && Math.Abs(p.y) <= 5.01f;
		}

		/// <summary>Hidden windows, balloons and panels off the centre hide what they hold.</summary>
		static bool Visible(GameObject go)
		{
			// The walk includes the object itself, unlike GetComponentInParentOf, and continues up
			// to the root.
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				WindowsController window = t.GetComponent<WindowsController>();
				// A window without an animator is never treated as hidden.
				if (window != null && window.animator != null && !window.IsShowed()) return false;
				Ballon ballon = t.GetComponent<Ballon>();
				if (ballon != null && !ballon.IsShowed()) return false;
				Animator panel = t.GetComponent<Animator>();
				// Only animators listed in Menu.Panels are treated as panels, and they hide their
				// contents unless in state "Center".
				if (panel != null && Menu.Panels.Contains(panel) && panel.State != "Center") return false;
			}
			return OnScreen(go);
		}

		public static string Marker(LevelWorld level)
		{
			string number = level.texts.textsMeshes[0].text;
			// A level counts as locked when its first star's renderer is off. The star count is
			// then not shown.
			if (!level.stars[0].spriteRenderer.enabled) return "level " + number + ": locked";
			int won = level.stars.Count(star => star.spriteRenderer.sprite == star.winnedStarSprite);
			return "level " + number + ": " + level.spriteRenderer.sprite.name + ", " + won + " stars, " + level.levelWorldBack.spriteRenderer.sprite.name;
		}

		static string Look(CarNormal normal, CarBonus bonus, CarBomb bomb)
		{
			// The bonus look wins over the others. A bomb adds its seconds after the sprite name.
			if (bonus.gameObject.activeSelf)
				return "bonus " + bonus.BonusEffect.BonusType;
			string look = normal.spriteRenderer.sprite.name;
			return bomb.intDecreaser.gameObject.activeSelf ? look + " bomb " + bomb.Seconds : look;
		}

		/// <summary>
		/// "a\r\nb" becomes "a | b", so each entry stays on one output line.
		/// </summary>
		static string OneLine(string text) { return text.Replace("\r", "").Replace("\n", " | "); }

		/// <summary>The loaded scene and what is on screen.</summary>
		public static string Show()
		{
			StringBuilder s = new StringBuilder();
			s.AppendLine("scene: " + Application.loadedLevelName);
			foreach (GameObject go in Player.Objects.Where(o => o.activeInHierarchy && Visible(o)))
			{
				LevelWorld marker = go.GetComponent<LevelWorld>();
				if (marker != null)
					s.AppendLine(Marker(marker));
				// Objects below a LevelWorld are summarised by Marker, so they are not listed
				// again one by one.
				if (go.GetComponentInParentOf<LevelWorld>() != null)
					continue;
				TextMesh mesh = go.GetComponent<TextMesh>();
				MeshRenderer renderer = go.GetComponent<MeshRenderer>();
				// An empty text mesh is skipped. A mesh with no renderer counts as shown.
				if (mesh != null && mesh.text.Length > 0 && (renderer == null || renderer.enabled))
					s.AppendLine(go.name + ": " + OneLine(mesh.text));
				UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
				if (text != null && text.enabled)
					s.AppendLine(go.name + ": " + OneLine(text.text));
				GUIText guiText = go.GetComponent<GUIText>();
				if (guiText != null && guiText.enabled)
					s.AppendLine(go.name + ": " + OneLine(guiText.text));
				LevelWorldStar star = go.GetComponent<LevelWorldStar>();
				if (star != null && (star.spriteRenderer.sprite == star.winnedStarSprite || star.animator.State == "Won"))
					s.AppendLine(go.name + ": won");
				Star gameStar = go.GetComponent<Star>();
				if (gameStar != null && gameStar.Winned)
					s.AppendLine(go.name + ": won");
				BossStars bossStars = go.GetComponent<BossStars>();
				if (bossStars != null && bossStars.Winned)
					s.AppendLine(go.name + ": won");
				BonusTool tool = go.GetComponent<BonusTool>();
				if (tool != null && tool.spriteRenderer.enabled)
					s.AppendLine("tool " + tool.type + (tool.locker != null && tool.locker.spriteRenderer.enabled ? " (new)" : ""));
			}
			// Roads are listed whether active or not. "BlueRoad" with direction UP prints as "Blue
			// up".
			List<string> roads = Player.Objects.Select(o => o.GetComponent<Road>()).Where(r => r != null)
				.Select(r => r.name.Replace("Road", "") + " " + r.direction.ToString().ToLower() + (r.activate ? " (active)" : "")).ToList();
			if (roads.Count > 0)
				s.AppendLine("roads: " + string.Join(", ", roads));
			// Only cars whose ChosenDirection is NONE are listed.
			foreach (Car car in Player.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Car>()).Where(c => c != null && c.ChosenDirection == Direction.NONE))
				s.AppendLine("car: " + Look(car.carNormal, car.bonusCar, car.carBomb));
			List<string> queue = Player.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<MiniCar>()).Where(m => m != null)
				.Select(m => Look(m.carNormal, m.bonusCar, m.carBomb)).ToList();
			if (queue.Count > 0)
				s.AppendLine("queue: " + string.Join(", ", queue));
			List<string> buttons = Player.Objects.Where(o => o.activeInHierarchy && Visible(o) && (o.GetComponent<Button>() != null || o.GetComponent<Scenes.Click>() != null || o.GetComponent<Worker>() != null || o.GetComponent<ButtonCollider>() != null))
				.Select(o => o.name).ToList();
			if (buttons.Count > 0)
				s.AppendLine("buttons: " + string.Join(", ", buttons));
			List<string> turning = Player.Objects.Where(o => o.activeInHierarchy && Visible(o)).Select(o => o.GetComponent<RotateInfinite>())
				.Where(r => r != null && r.enable && r.turnSpeed != 0f).Select(r => r.name).ToList();
			if (turning.Count > 0)
				s.AppendLine("turning: " + string.Join(", ", turning));
			foreach (string item in GUI.Shown)
				s.AppendLine("gui: " + OneLine(item));
			// The p check skips null entries in Menu.Panels.
			foreach (Animator panel in Menu.Panels.Where(p => p && p.State == "Center"))
				s.AppendLine("panel: " + panel.name);
			// Apart from options, this pass does not test Visible. Window, banner, garage and
			// warning states are printed even when hidden.
			foreach (GameObject go in Player.Objects.Where(o => o.activeInHierarchy))
			{
				WindowsController window = go.GetComponent<WindowsController>();
				if (window != null && window.animator != null)
					s.AppendLine("window " + go.name + ": " + window.animator.State);
				PreEndGameWindows banner = go.GetComponent<PreEndGameWindows>();
				if (banner != null && banner.animator.State != "Idle")
					s.AppendLine("banner: " + banner.animator.State);
				GarageScreen garage = go.GetComponent<GarageScreen>();
				if (garage != null && garage.animator.State != "Idle")
					s.AppendLine("garage screen: " + garage.animator.State);
				WarningConstraint warning = go.GetComponent<WarningConstraint>();
				if (warning != null && warning.animator.State == "Showed")
					s.AppendLine("warning: " + go.name);
				ConfigurationButton option = go.GetComponent<ConfigurationButton>();
				if (option != null && Visible(go))
					s.AppendLine("option " + go.name + ": " + option.button.spriteRenderer.sprite.name);
			}
			return s.ToString();
		}
	}
}
