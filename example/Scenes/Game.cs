// Part of the host: the objects of the Game scene (build index 1), with the project's classes and
// the prefabs they instantiate (cars, small cars, queue roads, effects, tutorial windows).
using System.Collections.Generic;
using UnityEngine;
using static Example.Scenes.Build;
using Kind = Level.Bonu.BonusKind;
using Tool = BonusTool.BonusToolType;
using Tag = GameObjectTutorialTag;
using ConstraintKind = Level.Constraint.ConstraintKind;

namespace Example.Scenes
{
	/// <summary>
	/// Builds the Game scene and the prefabs its objects instantiate, wiring shared objects (queue,
	/// spawner, points spot, services) into several components.
	/// </summary>
	public static class Game
	{
		/// <summary>
		/// This order (up, right, down, left) fixes the entry order of the per-direction sprite
		/// lists built below.
		/// </summary>
		public static readonly Direction[] Directions = { Direction.UP, Direction.RIGHT, Direction.DOWN, Direction.LEFT };

		/// <summary>The colour of each road: blue up, yellow right, green down, red left.</summary>
		public static string Colour(Direction d)
		{
			// Any direction other than UP, RIGHT or DOWN gives "Red", including NONE.
			return d == Direction.UP ? "Blue" : d == Direction.RIGHT ? "Yellow" : d == Direction.DOWN ? "Green" : "Red";
		}

		/// <summary>
		/// Each direction gets three sprites, such as "BlueCar", "BlueVan" and "BlueTruck" for UP.
		/// </summary>
		static List<DirectionSprites> CarSprites()
		{
			List<DirectionSprites> list = new List<DirectionSprites>();
			foreach (Direction d in Directions)
				list.Add(new DirectionSprites { direction = d, sprites = new List<Sprite> { Art(Colour(d) + "Car"), Art(Colour(d) + "Van"), Art(Colour(d) + "Truck") } });
			return list;
		}

		/// <summary>
		/// The RGB values match the names from Colour, and NONE is added as white.
		/// </summary>
		static List<DirectionColor> Colours()
		{
			return new List<DirectionColor> {
				new DirectionColor { direction = Direction.UP, color = new Color(0f, 0f, 1f) },
				new DirectionColor { direction = Direction.RIGHT, color = new Color(1f, 1f, 0f) },
				new DirectionColor { direction = Direction.DOWN, color = new Color(0f, 1f, 0f) },
				new DirectionColor { direction = Direction.LEFT, color = new Color(1f, 0f, 0f) },
				new DirectionColor { direction = Direction.NONE, color = Color.white }
			};
		}

		/// <summary>
		/// With colorize, the effect gets MiniElementColorize and DestroyByTime(1 s); without it,
		/// the effect gets MiniElementExplosion instead.
		/// </summary>
		static GameObject Effect(string name, bool colorize)
		{
			return Player.Prefab(name, go =>
			{
				ParticleSystem ps = Add<ParticleSystem>(go);
				if (colorize)
				{
					Add<MiniElementColorize>(go, m => { m.ps = ps; m.colours = Colours(); });
					Add<DestroyByTime>(go, d => d.time = 1f);
				}
				else
				{
					Add<MiniElementExplosion>(go);
				}
			});
		}

		/// <summary>
		/// Returns the three car components from Parts together, so cars and small cars can wire
		/// the same set.
		/// </summary>
		class CarParts
		{
			public CarNormal normal;
			public CarBonus bonus;
			public CarBomb bomb;
		}

		/// <summary>The three looks a car (or a small car) can take: normal, bonus box, bomb.</summary>
		static CarParts Parts(Transform parent, QueueRoad queue, GameObject directionEffect)
		{
			CarParts parts = new CarParts();
			// The normal and bonus looks start inactive. The bomb object stays active, and only
			// its counter child starts inactive.
			GameObject normal = Inactive(Obj("CarNormal", parent));
			SpriteRenderer normalSprite = Sprite(normal, "Car");
			parts.normal = Add<CarNormal>(normal, n => { n.spriteRenderer = normalSprite; n.sprites = CarSprites(); });

			GameObject bonus = Inactive(Obj("CarBonus", parent));
			SpriteRenderer bonusSprite = Sprite(bonus, "BonusCar");
			// The spin starts with enable false, at 90 per unit of time once turned on.
			RotateInfinite spin = Add<RotateInfinite>(bonus, r => { r.turnSpeed = 90f; r.enable = false; });
			GameObject box = Obj("BonusBox", bonus.transform);
			SpriteRenderer boxSprite = Sprite(box, "BoxClosed");
			Animator boxAnimator = Animator(box, Controller().On("openBox", "Open").On("fadeOutBox", "FadeOut").On("boxOpened", "Opened").On("!boxOpened", "Closed"));
			// The timed destroy on the box is added disabled.
			Add<DestroyByTime>(box, d => { d.time = 1f; d.enabled = false; });
			GameObject effect = Obj("BonusEffect", box.transform);
			SpriteRenderer effectSprite = Sprite(effect, "Bonus");
			Add<JumpToPosition>(effect, j => { j.useTransform = true; j.speed = 15f; j.enabled = false; });
			List<BonuTypeSprite> kinds = new List<BonuTypeSprite>();
			// Every BonusKind value gets a sprite named "Bonus" plus the kind name, for example
			// "BonusEXTRA_TIME".
			foreach (Kind k in System.Enum.GetValues(typeof(Kind)))
				kinds.Add(new BonuTypeSprite { bonuType = k, sprite = Art("Bonus" + k) });
			List<BonuTypeDirectionSprite> byRoad = new List<BonuTypeDirectionSprite>();
			// Only ATIVE_ROAD and PAINT_CAR get per-direction sprites, named like
			// "BonusPAINT_CARUP", in Directions order.
			foreach (Kind k in new[] { Kind.ATIVE_ROAD, Kind.PAINT_CAR })
			{
				List<DirectionSprite> arrows = new List<DirectionSprite>();
				foreach (Direction d in Directions)
					arrows.Add(new DirectionSprite { direction = d, sprite = Art("Bonus" + k + d) });
				byRoad.Add(new BonuTypeDirectionSprite { bonuType = k, sprites = arrows });
			}
			BonusEffect bonusEffect = Add<BonusEffect>(effect, b =>
			{
				b.directionEffectPrefab = directionEffect;
				b.queue = queue;
				b.sprites = kinds;
				b.spritesOnPerformEffect = byRoad;
				b.spriteRenderer = effectSprite;
			});
			// The box holds the effect and the car holds the box, so the effect is built first,
			// then the box, then the car.
			BonusEffectBox bonusBox = Add<BonusEffectBox>(box, b =>
			{
				b.sprites = Bools("BoxClosed", "BoxOpen");
				b.spriteRenderer = boxSprite;
				b.animator = boxAnimator;
				b.bonusEffect = bonusEffect;
			});
			parts.bonus = Add<CarBonus>(bonus, c =>
			{
				c.bonusCarSprite = Art("BonusCar");
				c.spriteRenderer = bonusSprite;
				c.rotateInifinite = spin;
				c.bonusEffectBox = bonusBox;
			});

			GameObject bomb = Obj("CarBomb", parent);
			Animator bombAnimator = Animator(bomb, Controller());
			GameObject counter = Inactive(Obj("BombCounter", bomb.transform));
			Add<MeshRenderer>(counter);
			TextMesh seconds = Add<TextMesh>(counter);
			IntDecreaser decreaser = Add<IntDecreaser>(counter, i => i.text = seconds);
			// Bomb and CarBomb are given the same IntDecreaser, so both work with one counter on
			// the BombCounter child.
			Bomb b0 = Add<Bomb>(bomb, b => { b.animator = bombAnimator; b.carBomb = decreaser; });
			parts.bomb = Add<CarBomb>(bomb, c => { c.intDecreaser = decreaser; c.bomb = b0; });
			return parts;
		}

		/// <summary>
		/// The Car component sits on the CarBody child, not on the prefab root, with its sounds and
		/// its three looks beneath that body.
		/// </summary>
		static GameObject CarPrefab(QueueRoad queue, GameObject explosion, GameObject directionEffect)
		{
			return Player.Prefab("Car", root =>
			{
				GameObject body = Obj("CarBody", root.transform);
				SpriteRenderer sprite = Sprite(body, "Car");
				Animator(body, Controller().On("carFall", "Fall"));
				// RotateInfinite is added with turnSpeed 0.
				Add<RotateInfinite>(body, r => { r.turnSpeed = 0f; });
				AudioSource slide = SoundObj("Slide", body.transform);
				AudioSource badMove = SoundObj("BadMove", body.transform);
				CarParts parts = Parts(body.transform, queue, directionEffect);
				Add<Car>(body, c =>
				{
					c.carNormal = parts.normal;
					c.bonusCar = parts.bonus;
					c.carBomb = parts.bomb;
					c.spriteRenderer = sprite;
					c.audioSourceSlide = slide;
					c.audioSourceBadMove = badMove;
					c.explosionPrefab = explosion;
				});
			});
		}

		/// <summary>
		/// Unlike the car, MiniCar sits on the prefab root and also takes the queue, the colorize
		/// prefab, and fixed speeds of 4 for translation and 40 for rotation.
		/// </summary>
		static GameObject MiniCarPrefab(QueueRoad queue, GameObject explosion, GameObject colorize, GameObject directionEffect)
		{
			return Player.Prefab("MiniCar", go =>
			{
				Sprite(go, "MiniCar");
				Animator(go, Controller().On("teletransportDown", "TeleportDown"));
				AudioSource boom = SoundObj("Explosion", go.transform);
				CarParts parts = Parts(go.transform, queue, directionEffect);
				Add<MiniCar>(go, m =>
				{
					m.queueRoad = queue;
					m.explosionPrefab = explosion;
					m.colorizePrefab = colorize;
					m.bonusCar = parts.bonus;
					m.carNormal = parts.normal;
					m.carBomb = parts.bomb;
					m.translationSpeed = 4f;
					m.rotateSpeed = 40f;
					m.audioSourceExplosion = boom;
				});
			});
		}

		/// <summary>
		/// A curve tile gets QueueRoadCurvePart with curveAngle set to the direction's angle plus
		/// 45; other tiles get the plain part. The fields assigned after Add apply to both kinds,
		/// and every tile can be anti-park.
		/// </summary>
		static QueueRoadPart Tile(Transform parent, Direction direction, float x, float y, bool curve)
		{
			GameObject go = Obj(curve ? "QueueCurve" : "QueueTile", parent, x, y);
			SpriteRenderer sprite = Sprite(go, "Road");
			Animator animator = Animator(go, Controller().On("show", "AntiPark").On("hide", "Normal"));
			QueueRoadPart part = curve ? (QueueRoadPart)Add<QueueRoadCurvePart>(go, c => c.curveAngle = DirectionUtils.DirectionToAngle(direction) + 45f) : Add<QueueRoadPart>(go);
			part.direction = direction;
			part.canBeAntiPark = true;
			part.spriteNormal = Art("Road");
			part.spriteAntiPark = Art("RoadNoParking");
			part.spriteRenderer = sprite;
			part.animator = animator;
			return part;
		}

		/// <summary>A queue road: tiles from the garage (far end) down and along to the head.</summary>
		static GameObject QueueRoadPrefab(int id)
		{
			return Player.Prefab("QueueRoad" + id, go =>
			{
				go.transform.localPosition = new Vector3(0f, 0f, 0f);
				// tiles = 14 + 3·id and down = tiles / 2. For id 0 there are 14 tiles and down is
				// 7: tiles 0–6 step down from y 3.8 by 0.55 at x 8, tile 7 is the curve at y
				// -0.05, and tiles 8–13 run left from x 7.45 to 4.7.
				int tiles = 14 + 3 * id;
				int down = tiles / 2;
				for (int i = 0; i < tiles; i++)
				{
					if (i < down)
						Tile(go.transform, Direction.DOWN, 8f, 3.8f - i * 0.55f, false);
					else if (i == down)
						Tile(go.transform, Direction.LEFT, 8f, 3.8f - i * 0.55f, true);
					else
						Tile(go.transform, Direction.LEFT, 8f - (i - down) * 0.55f, 3.8f - down * 0.55f, false);
				}
				GameObject garage = Obj("Garage", go.transform, 8f, 4.4f);
				SpriteRenderer garageSprite = Sprite(garage, "Garage");
				GameObject board = Obj("DifficultyBoard", garage.transform, -1f, 0f);
				// The tag is the enum name, the same Tag value TutorialPrefab gives as the
				// parentTag for the DIFFICULTY tutorial.
				board.tag = Tag.DIFFICULTY_CONSTRAINT.ToString();
				Texts difficultyText = Texts("Difficulty", board.transform);
				List<BonuTypeInt> openBoxes = new List<BonuTypeInt>();
				// Every BonusKind gets the same value, 30, in the garage's probabilities.
				foreach (Kind k in System.Enum.GetValues(typeof(Kind)))
					openBoxes.Add(new BonuTypeInt { bonuType = k, integer = 30 });
				AudioSource stop = SoundObj("GarageStop", garage.transform);
				AudioSource up = SoundObj("GarageFaster", garage.transform);
				AudioSource down0 = SoundObj("GarageSlower", garage.transform);
				Garage g = Add<Garage>(garage, x =>
				{
					x.audioSourceStop = stop;
					x.audioSourceIncrease = up;
					x.audioSourceDescrese = down0;
					x.spriteRenderer = garageSprite;
					x.probablities = openBoxes;
					x.sprites = Bools("Garage", "GarageFast");
				});
				// The garage and the board refer to each other, so the board is added only once
				// the garage exists and is then stored on it.
				g.difficultyBoard = Add<DifficultyBoard>(board, b =>
				{
					b.garage = g;
					b.text = difficultyText;
					// The difficulty range runs from -3 to 20.
					b.minDifficulty = -3;
					b.maxDifficulty = 20;
					b.difficultyUpClip = Clip("Faster");
					b.difficultyDownClip = Clip("Slower");
				});
				GameObject screen = Obj("GarageScreen", garage.transform, 1f, 0f);
				Animator screenAnimator = Animator(screen, Controller().On("hide", "Blank").On("difIncrease", "Faster").On("difDecrease", "Slower").On("stopped", "Stopped").On("!stopped", "Working"));
				// The screen is given an empty symbols list.
				Add<GarageScreen>(screen, s => { s.garage = g; s.animator = screenAnimator; s.symbols = new List<WindowsController>(); });
			});
		}

		/// <summary>
		/// Each road is a root object on the Bottom sorting layer, with a "RoadGlow" child whose
		/// renderer goes into the spriteRendererAtive field.
		/// </summary>
		static Road Road(string name, Direction direction, float x, float y)
		{
			GameObject go = Obj(name, null, x, y);
			Sprite(go, name);
			Add<SortingLayer>(go, l => l.sortingLayerName = LayerString.Bottom);
			SpriteRenderer glow = Sprite(Obj(name + "Glow", go.transform), "RoadGlow");
			Animator animator = Animator(go, Controller().On("ative", "Active").On("desative", "Normal"));
			return Add<Road>(go, r => { r.direction = direction; r.spriteRendererAtive = glow; r.animator = animator; });
		}

		/// <summary>
		/// With a null controller, no Button is made and the object gets its own sprite and
		/// animator. Otherwise the Button's object, sprite and animator are reused. Either way,
		/// "show" → "Won" is added to that animator's controller.
		/// </summary>
		static BonusTool Tool0(string name, Transform parent, Tool type, ActionType action, float x, string controller)
		{
			Button button = controller == null ? null : Button(name, parent, action, controller, null, "", x, 0f);
			GameObject go = button != null ? button.gameObject : Obj(name, parent, x, 0f);
			SpriteRenderer sprite = button != null ? button.spriteRenderer : Sprite(go, name);
			Animator animator = button != null ? button.animator : Animator(go, Controller());
			animator.runtimeAnimatorController.On("show", "Won");
			Texts count = Texts(name + "Count", go.transform, 0.3f, -0.3f);
			// home is read after the object has been placed at x, so the Move component starts
			// with speed 0 and its end position equal to where the tool already stands.
			Vector3 home = go.transform.localPosition;
			Move move = Add<Move>(go, m => { m.speed = 0f; m.endPosition = home; });
			GameObject lockGo = Obj(name + "Lock", go.transform);
			SpriteRenderer lockSprite = Sprite(lockGo, "Lock");
			Locker locker = Add<Locker>(lockGo, l => { l.spriteRenderer = lockSprite; l.animator = Animator(lockGo, Controller().On("unlock", "Unlocked")); l.audioSourceUnlock = Sound(lockGo, "Unlock"); });
			return Add<BonusTool>(go, t =>
			{
				t.type = type;
				t.spriteRenderer = sprite;
				t.quantityTexts = count;
				t.button = button;
				t.move = move;
				t.locker = locker;
				t.animator = animator;
				t.audioSourceWinBT = Sound(go, "WinTool");
			});
		}

		/// <summary>A box of the five bonus tools, as the Game, Levels and EndGame scenes hold it.</summary>
		public static BoxBonusTool ToolBox(string name, Transform parent, float x, float y, bool useUserTools, string controller, out BonusToolsBoxDistribuition layout)
		{
			// The five tools sit at x 0 to 4 inside the box object, each a child of it.
			GameObject go = Obj(name, parent, x, y);
			List<BonusTool> tools = new List<BonusTool> {
				Tool0("ToolSlowDown", go.transform, Tool.GARAGE_DIFFICULTY_DECREASE, ActionType.GAME_SCENE_USE_BT_CAR_BURST, 0f, controller),
				Tool0("ToolPaint", go.transform, Tool.PAINT_CAR, ActionType.GAME_SCENE_USE_BT_PAINT_CAR, 1f, controller),
				Tool0("ToolExplode", go.transform, Tool.EXPLODE_CARS, ActionType.GAME_SCENE_USE_BT_EXPLODE_CARS, 2f, controller),
				Tool0("ToolPowerCut", go.transform, Tool.ELECTRICITY_FAILURE, ActionType.GAME_SCENE_USE_BT_ELECTRICITY_FAILURE, 3f, controller),
				Tool0("ToolExtraTime", go.transform, Tool.EXTRA_TIME, ActionType.GAME_SCENE_USE_BT_EXTRA_TIME, 4f, controller)
			};
			Texts none = Menu.Title("NoTools", go.transform, MultiLanguageSupport.WordKey.NO_BONUS_TOOLS, 2f, 0f);
			List<BonusToolsBoxDistribuition.QuantityPositions> positions = new List<BonusToolsBoxDistribuition.QuantityPositions>();
			// For each count n from 0 to 5, the n positions are centred on 0: n = 3 gives -1, 0,
			// 1; n = 4 gives -1.5, -0.5, 0.5, 1.5; n = 0 gives an empty row.
			for (int n = 0; n <= 5; n++)
			{
				List<Vector3> row = new List<Vector3>();
				for (int i = 0; i < n; i++) row.Add(new Vector3(i - (n - 1) / 2f, 0f, 0f));
				positions.Add(new BonusToolsBoxDistribuition.QuantityPositions { quantity = n, positions = row });
			}
			// The layout listens from its Start, which comes before the box's first update.
			layout = Add<BonusToolsBoxDistribuition>(go, d =>
			{
				d.qtPositions = positions;
				d.animations = true;
				d.speedAnimations = 5f;
			});
			BoxBonusTool box = Add<BoxBonusTool>(go, b =>
			{
				b.bonusToolsOnBox = tools;
				b.noBonusToolGO = none.gameObject;
				b.UseUserBonusTools = useUserTools;
			});
			// The layout is created before the box, so it gets the box reference only after the
			// box exists.
			layout.boxBonusTool = box;
			return box;
		}

		/// <summary>
		/// Each bar holds one icon entry for every ObjectiveKind and every ConstraintKind, named
		/// "Objective" or "Constraint" plus the kind, all with text shown. Its own renderer starts
		/// on "Empty".
		/// </summary>
		public static BarInfo Bar(string name, Transform parent, float y)
		{
			GameObject go = Obj(name, parent, 0f, y);
			SpriteRenderer icon = Sprite(go, "Empty");
			Texts texts = Texts(name + "Value", go.transform, 1f, 0f);
			List<BarInfo.ObjetiveIcon> objectives = new List<BarInfo.ObjetiveIcon>();
			foreach (Level.Objective.ObjectiveKind k in System.Enum.GetValues(typeof(Level.Objective.ObjectiveKind)))
				objectives.Add(new BarInfo.ObjetiveIcon { objetive = k, icon = Art("Objective" + k), showText = true });
			List<BarInfo.ConstraintIcon> constraints = new List<BarInfo.ConstraintIcon>();
			foreach (ConstraintKind k in System.Enum.GetValues(typeof(ConstraintKind)))
				constraints.Add(new BarInfo.ConstraintIcon { constraint = k, icon = Art("Constraint" + k), showText = true });
			return Add<BarInfo>(go, b =>
			{
				b.objetiveIcons = objectives;
				b.constraintIcons = constraints;
				b.notOcuppiedSpace = Art("Empty");
				b.texts = texts;
				b.spriteRendererIcon = icon;
			});
		}

		/// <summary>The window of a level: its number, stars, and one bar per objective and constraint.</summary>
		public static SelectGameWindows LevelWindow(string name, string controller, GameObject background)
		{
			// A null background turns off both useBackground and useBackgroundClickToHide.
			GameObject go = Obj(name, null, 0f, 0f);
			Add<SortingLayerChilds>(go, l => l.sortingLayerName = LayerString.Windows);
			Animator animator = Animator(go, WindowController());
			WindowsController window = Add<WindowsController>(go, w =>
			{
				w.animator = animator;
				w.audioSource = Sound(go, "Window");
				w.useBackground = background != null;
				w.useBackgroundClickToHide = background != null;
				w.backgroundPrefab = background;
			});
			Texts number = Texts("LevelNumber", go.transform, 0f, 3f);
			List<LevelWorldStar> stars = new List<LevelWorldStar> { Star("WindowStar1", go.transform, -1f), Star("WindowStar2", go.transform, 0f), Star("WindowStar3", go.transform, 1f) };
			// Star places the three stars at x -1, 0 and 1 with y 0; this loop lifts them to y 2.
			foreach (LevelWorldStar s in stars) s.transform.localPosition = new Vector3(s.transform.localPosition.x, 2f, 0f);
			LevelWorldBack back = LevelBack("WindowLevelBack", go.transform);
			List<BarInfo> bars = new List<BarInfo>();
			// There are seven bars, at y = 1 - 0.6·i: 1, 0.4, -0.2 and so on down to -2.6.
			for (int i = 0; i < 7; i++) bars.Add(Bar("Bar" + (i + 1), go.transform, 1f - i * 0.6f));
			return Add<SelectGameWindows>(go, s =>
			{
				s.windowsController = window;
				s.levelNumber = number;
				s.bars = bars;
				s.stars = stars;
				s.levelWorldBack = back;
				// The one controller name serves as both the object name and the script name.
				s.gameObjectName = controller;
				s.scriptControllerName = controller;
			});
		}

		/// <summary>
		/// The tag comes from the enum name. The same animator fills both animator and
		/// animatorImage.
		/// </summary>
		static IntDecreaser Counter(string name, Transform parent, Tag tag)
		{
			GameObject go = Obj(name, parent);
			go.tag = tag.ToString();
			Add<MeshRenderer>(go);
			TextMesh text = Add<TextMesh>(go);
			return Add<IntDecreaser>(go, i =>
			{
				i.text = text;
				i.animator = Animator(go, Controller().On("play", "Decrease"));
				i.animatorImage = i.animator;
				i.audioSourceBonus = Sound(go, "CounterBonus");
			});
		}

		/// <summary>
		/// The source component is wrapped in a Constraint relay, and the relay is what
		/// WarningConstraint receives.
		/// </summary>
		static WarningConstraint Warning(string name, Transform parent, MonoBehaviour source)
		{
			GameObject go = Obj(name, parent);
			Constraint relay = Add<Constraint>(go, c => c.constraint = source);
			Animator animator = Animator(go, Controller().On("showed", "Showed").On("!showed", "Hidden"));
			return Add<WarningConstraint>(go, w => { w.constraint = relay; w.animator = animator; });
		}

		/// <summary>
		/// Every tutorial entry turns on useConstraintAsArgOnWordKey and sits at local (0, -1, 0)
		/// under the object that carries the tag.
		/// </summary>
		static WindowsTutorial.WindowsTutorialInfo Tutorial(ConstraintKind type, MultiLanguageSupport.WordKey key, Tag tag)
		{
			return new WindowsTutorial.WindowsTutorialInfo { type = type, wordKey = key, useConstraintAsArgOnWordKey = true, parentTag = tag, localPosition = new Vector3(0f, -1f, 0f) };
		}

		static GameObject TutorialPrefab()
		{
			return Player.Prefab("WindowsTutorial", go =>
			{
				Animator animator = Animator(go, WindowController());
				// The window points at its own prefab root, with "WindowsController" as its script
				// name.
				WindowsController window = Add<WindowsController>(go, w => { w.animator = animator; w.gameObject = go; w.scriptControllerName = "WindowsController"; });
				Texts texts = Texts("TutorialText", go.transform);
				GameObject back = Obj("Back", go.transform);
				Sprite(back, "TutorialBack");
				Add<WindowsTutorial>(go, t =>
				{
					t.windowsController = window;
					t.texts = texts;
					t.back = back.transform;
					t.tutorialsInfo = new List<WindowsTutorial.WindowsTutorialInfo> {
						Tutorial(ConstraintKind.BAD_MOVE, MultiLanguageSupport.WordKey.BAD_MOVES_TUTORIAL, Tag.BAD_MOVE_CONSTRAINT),
						Tutorial(ConstraintKind.POINT_DECREASE_TIME, MultiLanguageSupport.WordKey.POINTS_DECREASE_TUTORIAL, Tag.POINT_DECREASE_TIME_CONSTRAINT),
						Tutorial(ConstraintKind.ANTI_PARK, MultiLanguageSupport.WordKey.ANTI_PARK_TUTORIAL, Tag.ANTI_PARK_CONSTRAINT),
						Tutorial(ConstraintKind.DIFFICULTY, MultiLanguageSupport.WordKey.GARAGE_DIF_TUTORIAL, Tag.DIFFICULTY_CONSTRAINT),
						Tutorial(ConstraintKind.BOMB_CAR, MultiLanguageSupport.WordKey.BOMB_CAR_TUTORIAL, Tag.BOMB_CAR_CONSTRAINT)
					};
				});
			});
		}

		/// <summary>
		/// The steps follow the references. The queue is built before the prefabs and the spawner
		/// that take it, and the queue's own fields are set once those exist. The GameController is
		/// built last, and the tool controller is pointed at it afterwards.
		/// </summary>
		public static void Build()
		{
			Services services = Services.Create("GameMusic");
			GameObject explosion = Effect("Explosion", false);
			GameObject colorize = Effect("Colorize", true);

			GameObject queueObject = Obj("QueueRoad");
			// The queue object carries the ANTI_PARK tag used by that tutorial entry.
			queueObject.tag = Tag.ANTI_PARK_CONSTRAINT.ToString();
			QueueRoad queue = Add<QueueRoad>(queueObject);
			GameObject lineRotation = Player.Prefab("LineRotation", go =>
			{
				LineRenderer renderer = Add<LineRenderer>(go);
				Add<LineRotation>(go, l => { l.line = renderer; l.positions = new List<LineRotation.PositionRotation>(); });
			});
			List<GameObject> queueRoads = new List<GameObject>();
			// The ids 0 to 4 give queue roads of 14, 17, 20, 23 and 26 tiles.
			for (int id = 0; id < 5; id++) queueRoads.Add(QueueRoadPrefab(id));

			GameObject pointsObject = Obj("PointsSpot", null, 0f, 4.3f);
			pointsObject.tag = Tag.POINT_DECREASE_TIME_CONSTRAINT.ToString();
			Add<MeshRenderer>(pointsObject);
			TextMesh pointsText = Add<TextMesh>(pointsObject, t => t.text = "0");
			GameObject starsObject = Obj("StarsOnBar", pointsObject.transform, 3f, 0f);
			List<Star> stars = new List<Star>();
			for (int i = 1; i <= 3; i++)
			{
				GameObject s = Obj("Star" + i, starsObject.transform);
				SpriteRenderer r = Sprite(s, "StarEmpty");
				AudioSource a = Sound(s, "Star");
				stars.Add(Add<Star>(s, x => { x.spriteRenderer = r; x.audioSource = a; x.winnedStar = Art("StarWon"); }));
			}
			// The boss stars start inactive, beside the three normal stars under StarsOnBar.
			GameObject boss = Inactive(Obj("BossStars", starsObject.transform));
			SpriteRenderer bossSprite = Sprite(boss, "BossStarsEmpty");
			BossStars bossStars = Add<BossStars>(boss, b => { b.spriteRenderer = bossSprite; b.audioSource = Sound(boss, "BossStars"); b.winnedStar = Art("BossStarsWon"); });
			StarsOnBar starsOnBar = Add<StarsOnBar>(starsObject, s => { s.stars = stars; s.bossStars = bossStars; });
			GameObject barObject = Obj("BarPoints", pointsObject.transform, 3f, -0.5f);
			// The bar's fill starts empty, at 0.
			UnityEngine.UI.Image fill = Add<UnityEngine.UI.Image>(barObject, i => i.fillAmount = 0f);
			BarPoints bar = Add<BarPoints>(barObject, b =>
			{
				b.image = fill;
				b.spriteRendererBottom = Sprite(Obj("BarBottom", barObject.transform), "BarBottom");
				b.spriteRendererTop = Sprite(Obj("BarTop", barObject.transform), "BarTop");
				b.spritesBottom = Bools("BarBottom", "BossBarBottom");
				b.spritesTop = Bools("BarTop", "BossBarTop");
			});
			PointsSpot pointsSpot = Add<PointsSpot>(pointsObject, p =>
			{
				p.text = pointsText;
				p.starsOnBar = starsOnBar;
				p.barPoints = bar;
				p.animator = Animator(pointsObject, ShowHideController());
				p.audioSourceBonus = Sound(pointsObject, "PointsBonus");
				p.decreasePointsTimeInterval = 0.5f;
			});
			// Each point word prefab removes itself after 1 second.
			GameObject wordPrefab = Player.Prefab("PointWord", go =>
			{
				Add<MeshRenderer>(go);
				Add<TextMesh>(go);
				Add<DestroyByTime>(go, d => d.time = 1f);
			});
			PointsFeedBack feedback = Add<PointsFeedBack>(Obj("PointsFeedBack"), f =>
			{
				f.feedbackWords = Scenes.Data.FeedbackWords();
				f.feedbackWordsMultslide = Scenes.Data.ComboWords();
				f.feedbackWordCombo = MultiLanguageSupport.WordKey.COMBOXn;
				f.feedbackWordMiss = MultiLanguageSupport.WordKey.MISS;
				f.colorCombo = new Color(1f, 0f, 1f);
				f.colorWordMiss = new Color(1f, 0f, 0f);
				f.pointPrefab = wordPrefab;
			});

			GameObject spawnerObject = Obj("Spawner");
			Animator(spawnerObject, Controller().On("danger", "Danger").On("!danger", "Calm"));
			Spawner spawner = Add<Spawner>(spawnerObject, s =>
			{
				s.audioSourceExplodeCars = Sound(spawnerObject, "Explosion");
				// Each road is placed on the side its direction names: blue (0, 3), yellow (4, 0),
				// green (0, -3), red (-4, 0).
				s.blueRoad = Road("BlueRoad", Direction.UP, 0f, 3f);
				s.yellowRoad = Road("YellowRoad", Direction.RIGHT, 4f, 0f);
				s.greenRoad = Road("GreenRoad", Direction.DOWN, 0f, -3f);
				s.redRoad = Road("RedRoad", Direction.LEFT, -4f, 0f);
				s.pointsSpot = pointsSpot;
				s.queue = queue;
				s.pointsFeedback = feedback;
			});
			// The colorize prefab serves as the direction effect too, so cars and small cars get
			// the same object for both uses.
			GameObject directionEffect = colorize;
			spawner.carPrefab = CarPrefab(queue, explosion, directionEffect);
			queue.miniCarPrefab = MiniCarPrefab(queue, explosion, colorize, directionEffect);
			queue.lineRotationPrefab = lineRotation;
			queue.queueRoadPrefabs = queueRoads;
			queue.audioSourcePaintCars = Sound(queueObject, "Paint");
			queue.audioSourceExplodeCars = Sound(queueObject, "Explosion");
			queue.audioSourceDecreaseAntiPark = Sound(queueObject, "NoParkingBack");
			queue.spawner = spawner;

			// The frames of the constraints: time, bad moves, bombs.
			GameObject frames = Obj("Frames", null, -7f, 2f);
			GameObject timeFrame = Obj("TimeFrame", frames.transform);
			GameObject clock = Obj("TimeBoard", timeFrame.transform);
			clock.tag = Tag.TIME_CONSTRAINT.ToString();
			Add<MeshRenderer>(clock);
			TextMesh clockText = Add<TextMesh>(clock);
			TimeBoard timeBoard = Add<TimeBoard>(clock, t => { t.text = clockText; t.audioSourceBonus = Sound(clock, "TimeBonus"); });
			GameObject dial = Obj("TimeImage", timeFrame.transform, 1f, 0f);
			GameObject needle = Obj("Needle", dial.transform);
			// The needle's AbsoluteRotation is handed to TimeImage, next to the TimeBoard it
			// reads.
			AbsoluteRotation needleRotation = Add<AbsoluteRotation>(needle);
			TimeImage timeImage = Add<TimeImage>(dial, t => { t.timeBoard = timeBoard; t.needle = needleRotation; t.animator = Animator(dial, ShowHideController()); t.sprites = new List<Sprite> { Art("Clock") }; });
			Add<RotateInfinite>(Obj("ClockGear", dial.transform), r => r.turnSpeed = 30f);
			GameObject badFrame = Obj("BadMovesFrame", frames.transform);
			IntDecreaser badMoves = Counter("BadMoves", badFrame.transform, Tag.BAD_MOVE_CONSTRAINT);
			BadMovesCounter badMovesCounter = Add<BadMovesCounter>(badMoves.gameObject, b => { b.intDecreaser = badMoves; b.spawner = spawner; });
			GameObject bombFrame = Obj("BombCarsFrame", frames.transform);
			IntDecreaser bombCars = Counter("BombCars", bombFrame.transform, Tag.BOMB_CAR_CONSTRAINT);
			CarsBombCounter bombCounter = Add<CarsBombCounter>(bombCars.gameObject, b => { b.intDecreaser = bombCars; b.spawner = spawner; b.queue = queue; });
			GameObject top = Obj("TopFrame", frames.transform);
			FrameController frameController = Add<FrameController>(frames, f =>
			{
				// The three constraint frames are listed in this order, with a spacing of -1.2.
				f.frames = new List<GameObject> { timeFrame, badFrame, bombFrame };
				f.topFrame = top;
				f.space = -1.2f;
			});

			BonusToolsBoxDistribuition layout;
			// useUserTools is true here, and the buttons target "BoxBonusToolController", the
			// object created on the next line.
			BoxBonusTool tools = ToolBox("BoxBonusTool", null, -2f, -4.3f, true, "BoxBonusToolController", out layout);
			BoxBonusToolController toolController = Add<BoxBonusToolController>(Obj("BoxBonusToolController"), b => { b.boxBonusTool = tools; b.boxBonusToolDistribuition = layout; });

			// Passing null for the background turns both background options off for the pause
			// window.
			SelectGameWindows pause = LevelWindow("PauseWindow", "GameController", null);
			Button("Resume", pause.transform, ActionType.GAME_SCENE_RESUME, "GameController", null, "", -2f, -3.5f);
			Button("Restart", pause.transform, ActionType.LEVEL_RESTART, "GameController", null, "", 0f, -3.5f);
			Button("Levels", pause.transform, ActionType.APP_LOAD_BACK, "GameController", null, "", 2f, -3.5f);
			// The Pause button is a root object at (8, -4.3), outside the pause window.
			Button("Pause", null, ActionType.GAME_SCENE_PAUSE, "GameController", null, "", 8f, -4.3f);

			GameObject banner = Obj("PreEndGameWindows");
			Sprite(banner, "Banner");
			Add<SortingLayer>(banner, l => l.sortingLayerName = LayerString.PreWindows);
			Animator bannerAnimator = Animator(banner, Controller().On("green", "Green").On("red", "Red").On("show", "GreenBanner", "Green").On("show", "RedBanner", "Red")
				.State("GreenBanner", 1.5f, "OnAnimationComplete").State("RedBanner", 1.5f, "OnAnimationComplete"));
			PreEndGameWindows preEnd = Add<PreEndGameWindows>(banner, p => { p.animator = bannerAnimator; p.audioSource = Sound(banner, "Banner"); });
			GameObject notice = Obj("Notification", null, 0f, 1.5f);
			Add<MeshRenderer>(notice);
			TextMesh noticeText = Add<TextMesh>(notice);
			NotificationController notification = Add<NotificationController>(notice, n => n.text = noticeText);
			TutorialManager tutorials = Add<TutorialManager>(Obj("TutorialManager"), t => t.windowsTutorialPrefab = TutorialPrefab());
			GameObject swipe = Inactive(Obj("SwipeTutorial", null, 1.5f, 0f));
			Sprite(swipe, "SwipeHand");
			GameObject swipeEffectObject = Obj("SwipeEffect");
			SwipeEffect swipeEffect = Add<SwipeEffect>(swipeEffectObject);
			// The music pitch is bounded between 1 and 1.3, with a pitchValue of 0.002, and works
			// on the services' music source.
			Add<IncreasePitchWithTime>(services.music.gameObject, i => { i.audioSource = services.music.audioSource; i.pitchValue = 0.002f; i.minPitch = 1f; i.maxPitch = 1.3f; });

			// Each warning sits under its frame and wraps the component for that constraint: time
			// board, points spot, bad moves or bomb counter.
			Warning("TimeWarning", timeFrame.transform, timeBoard);
			Warning("PointsWarning", pointsObject.transform, pointsSpot);
			Warning("BadMovesWarning", badFrame.transform, badMovesCounter);
			Warning("BombCarsWarning", bombFrame.transform, bombCounter);

			GameObject controllerObject = Obj("GameController");
			GameConfiguration configuration = Add<GameConfiguration>(controllerObject);
			GameController controller = Add<GameController>(controllerObject, g =>
			{
				g.backgroundGame = Clip("GameMusic");
				g.endGame = Clip("EndGame");
				g.swipeTutorial = swipe;
				g.userAccount = services.userAccount;
				g.swipeEffect = swipeEffect;
				g.masterController = services.master;
				g.queue = queue;
				g.spawner = spawner;
				g.selectGameWindows = pause;
				g.badMoves = badMoves;
				g.bombCars = bombCars;
				g.timeBoard = timeBoard;
				g.timeImage = timeImage;
				g.frameController = frameController;
				g.pointsSpot = pointsSpot;
				g.boxBonusTool = tools;
				g.notificationPreGame = notification;
				g.preEndGameWindows = preEnd;
				g.mul = services.mul;
				g.tutorialManager = tutorials;
				g.gameConfiguration = configuration;
				g.pointPrefab = wordPrefab;
			});
			// This is set after the fact because the tool controller is created before the
			// GameController exists.
			toolController.gameController = controller;
		}
	}
}
