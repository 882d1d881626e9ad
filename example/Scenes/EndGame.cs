// Part of the host: the objects of the EndGame scene (build index 3), the result of a level.
using System.Collections.Generic;
using UnityEngine;
using static Example.Scenes.Build;
using ConstraintKind = Level.Constraint.ConstraintKind;
using WordKey = MultiLanguageSupport.WordKey;

namespace Example.Scenes
{
	/// <summary>
	/// Builds the EndGame scene by wiring the panel parts into EndGameWindows, and that window into
	/// EndGameController.
	/// </summary>
	public static class EndGame
	{
		/// <summary>
		/// Pairs a constraint kind with the word key shown when a level is lost to that constraint.
		/// </summary>
		static LoseReason.ConstraintTypeWordKey Reason(ConstraintKind kind, WordKey key)
		{
			return new LoseReason.ConstraintTypeWordKey { constraintType = kind, wordKey = key };
		}

		/// <summary>
		/// Each component is built before any object that takes it as a field: the panel parts come
		/// before EndGameWindows, and the windows before the controller. The buttons come last, so
		/// NextLevel can be added to the windows' list.
		/// </summary>
		public static void Build()
		{
			Services services = Services.Create("EndGameMusic");
			GameObject panel = Obj("EndGameWindows");
			SpriteRenderer panelSprite = Sprite(panel, "ResultPanel");
			Add<SortingLayerChilds>(panel, l => l.sortingLayerName = LayerString.Windows);
			Texts number = Texts("EndLevel", panel.transform, 0f, 3.5f);
			Texts title = Texts("EndTitle", panel.transform, 0f, 2.8f);

			GameObject starsObject = Obj("Stars", panel.transform, 0f, 1.8f);
			List<LevelWorldStar> stars = new List<LevelWorldStar>();
			// i runs 1 to 3, so the stars sit at x = -1, 0 and 1 under the Stars object.
			for (int i = 1; i <= 3; i++)
			{
				LevelWorldStar star = Star("EndStar" + i, starsObject.transform, i - 2f);
				// Replaces the show/hide controller that Star gave each star, so the "show"
				// trigger here leads to the Won state.
				star.animator.runtimeAnimatorController = Controller().On("show", "Won");
				stars.Add(star);
			}
			StarsWinnedEffect starsEffect = Add<StarsWinnedEffect>(starsObject, s => { s.stars = stars; s.starEffectsInterval = 0.4f; });

			// The reason object is placed at the same height as the stars (1.8). The two objects
			// are named in opposite hide lists on the windows.
			GameObject reasonObject = Obj("LoseReason", panel.transform, 0f, 1.8f);
			Texts reasonText = Texts("Reason", reasonObject.transform, 0f, -0.5f);
			BarInfo reasonIcon = Game.Bar("ReasonIcon", reasonObject.transform, 0f);
			LoseReason loseReason = Add<LoseReason>(reasonObject, l =>
			{
				l.loseReasonText = reasonText;
				l.loseReasonIcon = reasonIcon;
				l.constraintsTypeWordKeyMap = new List<LoseReason.ConstraintTypeWordKey> {
					Reason(ConstraintKind.TIME, WordKey.TIME_REASON),
					Reason(ConstraintKind.BAD_MOVE, WordKey.BAD_MOVE_REASON),
					Reason(ConstraintKind.ANTI_PARK, WordKey.ANTI_PARK_REASON),
					Reason(ConstraintKind.POINT_DECREASE_TIME, WordKey.POINTS_DECREASE_REASON),
					Reason(ConstraintKind.BOMB_CAR, WordKey.BOMB_CAR_REASON)
				};
			});

			GameObject pointsObject = Obj("Points", panel.transform, 0f, 0.5f);
			Texts pointsText = Texts("EndPoints", pointsObject.transform);
			PointsEffect points = Add<PointsEffect>(pointsObject, p => { p.texts = pointsText; p.deltaTime = 0.05f; p.effectTime = 1f; });

			BonusToolsBoxDistribuition layout;
			// useUserTools is false and controller is null, so Tool0 builds no buttons and these
			// tools cannot be clicked. The layout output is not used in this scene.
			BoxBonusTool tools = Game.ToolBox("WonTools", panel.transform, -2f, -1f, false, null, out layout);
			BonusToolsWinnedEffect toolsEffect = Add<BonusToolsWinnedEffect>(tools.gameObject, t => { t.boxBonusTool = tools; t.effectsInterval = 0.3f; });

			EndGameWindows windows = Add<EndGameWindows>(panel, w =>
			{
				w.spriteRenderer = panelSprite;
				w.levelNumber = number;
				w.title = title;
				w.starsWinnedEffect = starsEffect;
				w.loseReason = loseReason;
				w.pointsEffect = points;
				w.boxBonusTools = tools;
				w.bonusToolsEffect = toolsEffect;
				w.masterController = services.master;
				w.hideOnWin = new List<GameObject> { reasonObject };
				w.hideOnLose = new List<GameObject> { starsObject };
				w.sprites = Bools("LosePanel", "WinPanel");
			});

			AdsAfterGame ads = Add<AdsAfterGame>(Obj("AdsAfterGame"), a => a.minutesBetweenAds = 3f);
			GameObject controller = Obj("EndGameController");
			// Created with no clip; the clip to play comes from the winClip and loseClip fields
			// set below.
			AudioSource result = Sound(controller, null);
			Add<EndGameController>(controller, c =>
			{
				c.audioSource = result;
				c.winClip = Clip("Win");
				c.loseClip = Clip("Lose");
				c.masterController = services.master;
				c.userAccount = services.userAccount;
				c.endGameWindows = windows;
				c.adsAfterGame = ads;
				// The background is a bare MeshRenderer on its own root object, made inline.
				c.background = Add<MeshRenderer>(Obj("Background"));
			});
			Button("Restart", panel.transform, ActionType.LEVEL_RESTART, "EndGameController", null, "", -2f, -3.5f);
			// Button returns the component, and its gameObject is appended to the same list
			// already assigned to hideOnLose, next to the Stars object.
			windows.hideOnLose.Add(Button("NextLevel", panel.transform, ActionType.LEVEL_NEXT_LEVEL, "EndGameController", null, "", 2f, -3.5f).gameObject);
			Button("Back", panel.transform, ActionType.APP_LOAD_BACK, "EndGameController", null, "", 0f, -3.5f);
		}
	}
}
