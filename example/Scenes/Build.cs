// Part of the host: helpers that create a scene's objects and set their fields as the Unity
// inspector would. Art is blank: a sprite or texture is a named placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Example.Scenes
{
	public static class Build
	{
		public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, 0f);
			return go;
		}

		public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
		{
			T c = go.AddComponent<T>();
			if (set != null) set(c);
			return c;
		}

		public static GameObject Inactive(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		public static Sprite Art(string name) { return new Sprite { name = name }; }

		public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

		public static TextAsset Data(string file)
		{
			return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)));
		}

		public static SpriteRenderer Sprite(GameObject go, string art)
		{
			return Add<SpriteRenderer>(go, r => r.sprite = Art(art));
		}

		/// <summary>A sound on the object, following the sound (or music) option as the scenes' sources do.</summary>
		public static AudioSource Sound(GameObject go, string clip = null, GlobalConfiguration.ConfigurationType option = GlobalConfiguration.ConfigurationType.SOUND)
		{
			if (go.GetComponent<AudioConfigureMe>() == null)
				Add<AudioConfigureMe>(go, a => a.type = option);
			return Add<AudioSource>(go, a => a.clip = clip == null ? null : Clip(clip));
		}

		public static AudioSource SoundObj(string name, Transform parent)
		{
			return Sound(Obj(name, parent), name);
		}

		public static BoolSprite Bool(bool b, string art) { return new BoolSprite { boolean = b, sprite = Art(art) }; }

		public static List<BoolSprite> Bools(string whenFalse, string whenTrue)
		{
			return new List<BoolSprite> { Bool(false, whenFalse), Bool(true, whenTrue) };
		}

		public static TextMesh Text(string name, Transform parent, string text = "", float x = 0f, float y = 0f)
		{
			GameObject go = Obj(name, parent, x, y);
			Add<MeshRenderer>(go);
			return Add<TextMesh>(go, t => t.text = text);
		}

		/// <summary>A Texts holder with one text mesh child.</summary>
		public static Texts Texts(string name, Transform parent, float x = 0f, float y = 0f)
		{
			GameObject go = Obj(name, parent, x, y);
			TextMesh mesh = Text(name + "Text", go.transform);
			return Add<Texts>(go, t => t.textsMeshes = new List<TextMesh> { mesh });
		}

		public static Animator Animator(GameObject go, RuntimeAnimatorController controller)
		{
			return Add<Animator>(go, a => a.runtimeAnimatorController = controller);
		}

		public static RuntimeAnimatorController Controller() { return new RuntimeAnimatorController(); }

		/// <summary>Windows: show -> Creation, hide -> Destruction, warning -> Warning (then back).</summary>
		public static RuntimeAnimatorController WindowController()
		{
			return Controller().On("show", "Creation").On("hide", "Destruction").On("warning", "Warning")
				.State("Creation", 0.3f).State("Destruction", 0.3f).State("Warning", 0.4f, null, "Creation");
		}

		/// <summary>Something that shows and hides (icons, effects, marks).</summary>
		public static RuntimeAnimatorController ShowHideController()
		{
			return Controller().On("show", "Show").On("hide", "Hide").State("Show", 0.5f, null, "Idle");
		}

		/// <summary>A project Button that sends its action to the script of the named object.</summary>
		public static Button Button(string name, Transform parent, ActionType action, string controllerObject, string controllerScript = null, string arg = "", float x = 0f, float y = 0f)
		{
			GameObject go = Obj(name, parent, x, y);
			SpriteRenderer sprite = Sprite(go, name);
			AudioSource click = Sound(go, "Click");
			Animator animator = Animator(go, Controller().On("Disable", "Disabled").On("Enable", "Idle"));
			return Add<Button>(go, b =>
			{
				b.spriteRenderer = sprite;
				b.animator = animator;
				b.audioSource = click;
				b.action = action;
				b.argString = arg;
				b.gameObjectName = controllerObject;
				b.scriptControllerName = controllerScript ?? controllerObject;
			});
		}

		/// <summary>Where Unity would call a method from a UI button's click: the object's click calls it.</summary>
		public static GameObject OnClick(string name, Transform parent, Action action, float x = 0f, float y = 0f)
		{
			GameObject go = Obj(name, parent, x, y);
			Sprite(go, name);
			Add<Click>(go, c => c.action = action);
			return go;
		}

		public static LevelWorldStar Star(string name, Transform parent, float x = 0f)
		{
			GameObject go = Obj(name, parent, x, 0f);
			SpriteRenderer sprite = Sprite(go, "StarEmpty");
			Animator animator = Animator(go, ShowHideController());
			AudioSource sound = Sound(go, "Star");
			return Add<LevelWorldStar>(go, s =>
			{
				s.spriteRenderer = sprite;
				s.animator = animator;
				s.audioSource = sound;
				s.winnedStarSprite = Art("StarWon");
				s.notWinnedStarSprite = Art("StarEmpty");
			});
		}

		public static LevelWorldBack LevelBack(string name, Transform parent)
		{
			GameObject go = Obj(name, parent);
			SpriteRenderer sprite = Sprite(go, "LevelBack");
			return Add<LevelWorldBack>(go, b =>
			{
				b.spriteRenderer = sprite;
				b.backSpritesBoss = Bools("BossBack", "BossBackWon");
				b.backSpritesNormal = Bools("LevelBack", "LevelBackWon");
			});
		}
	}

	/// <summary>
	/// Part of the host, not of the game: stands for a Unity UI button's OnClick list, calling the
	/// bound method when the object is clicked.
	/// </summary>
	public class Click : MonoBehaviour
	{
		public Action action;

		void OnMouseUp()
		{
			action();
		}
	}
}
