/*
 * Wires a GameController's parts for one level before play begins. ConfigureGame fills
 * gc.components, the list the controller later walks to start and end its components. It then sets
 * up spawner, queue, garage, points and tutorial from the Level, and maps each bonus kind to the
 * object that performs it. Each level constraint switches on its own counter, listeners and bonus
 * kinds. Afterwards the kinds collected along the way decide which of the level's bonuses the
 * garage may spawn, filtered by the player's progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameConfiguration : MonoBehaviour {
    
    public void ConfigureGame(GameController gc, Level level, int progress) {
        // Replaces any earlier list. Queue and garage are always in it, while timeBoard, timeImage
        // and pointsSpot join only through their constraints below, so only those get OnGameStart
        // and OnGameEnd calls.
        gc.components = new List<GameComponent>();
        gc.components.Add(gc.queue);
        gc.spawner.Configure(gc.OnBonusActiveted);

        // Bonus tools offered through boxBonusTool. These three are offered on every level;
        // EXTRA_TIME and GARAGE_DIFFICULTY_DECREASE are added only by their constraints.
        var availableBonusTools = new List<BonusTool.BonusToolType>();
        availableBonusTools.Add(BonusTool.BonusToolType.PAINT_CAR);
        availableBonusTools.Add(BonusTool.BonusToolType.EXPLODE_CARS);
        availableBonusTools.Add(BonusTool.BonusToolType.ELECTRICITY_FAILURE);

        gc.queue.Configure(level.QueueRoadId);
        // Reads the garage from the queue after the queue is configured; every gc.garage call
        // below, including the bonus handler entry, acts on this object.
        gc.garage = gc.queue.Garage;
        gc.components.Add(gc.garage);
        gc.pointsSpot.Configure(gc.OnStarWinned, level.OneStarPoints, level.TwoStarPoints, level.ThreeStarPoints, level.BossLevel);
        
        gc.notificationPreGame.Configure(level.ObjectiveText());
        gc.tutorialManager.Configure(level.Constraints);

        // Bonus kinds that may appear as spawned bonuses. Each constraint adds the kinds that go
        // with it, and the final filter drops any level bonus whose kind is not in this list.
        IList<Level.Bonu.BonusKind> availableBonusType = new List<Level.Bonu.BonusKind>();
        availableBonusType.Add(Level.Bonu.BonusKind.EXTRA_POINTS);
        availableBonusType.Add(Level.Bonu.BonusKind.ATIVE_ROAD);
        availableBonusType.Add(Level.Bonu.BonusKind.PAINT_CAR);

        // Routes each kind to the object whose PerformBonus runs it, with queue handling two
        // kinds. Kinds with no entry are ignored by GameController.OnBonusActiveted.
        gc.bonusHandlers = new Dictionary<Level.Bonu.BonusKind, BonusEffectHandler>();
        gc.bonusHandlers[Level.Bonu.BonusKind.ANTI_PARK_DECREASE] = gc.queue;
        gc.bonusHandlers[Level.Bonu.BonusKind.ATIVE_ROAD] = gc.spawner;
        gc.bonusHandlers[Level.Bonu.BonusKind.EXTRA_COUNTER_BAD_MOVES] = gc.badMoves;
        gc.bonusHandlers[Level.Bonu.BonusKind.EXTRA_COUNTER_CAR_BOMBS] = gc.bombCars;
        gc.bonusHandlers[Level.Bonu.BonusKind.EXTRA_POINTS] = gc.pointsSpot;
        gc.bonusHandlers[Level.Bonu.BonusKind.EXTRA_TIME] = gc.timeBoard;
        gc.bonusHandlers[Level.Bonu.BonusKind.GARAGE_DIFFICULTY_DECREASE] = gc.garage;
        gc.bonusHandlers[Level.Bonu.BonusKind.PAINT_CAR] = gc.queue;

        IList<Level.Constraint> constraints = level.Constraints;

        // Three flags in fixed order, one per ConstraintsDic key checked below (100, 101, 104),
        // handed to frameController as a whole list.
        List<bool> guiShowComponents = new List<bool>();
        // Level.Constraints is never null: with no constraints only the loop below is skipped.
        if (constraints != null) {
            foreach (Level.Constraint constraint in constraints) {
                // The checks are separate ifs, so each constraint is tested against every kind. A
                // time limit puts timeBoard and timeImage into the lifecycle list and reports to
                // gc.OnTimeOver.
                if (constraint.ConstraintType == Level.Constraint.ConstraintKind.TIME) {
                    gc.components.Add(gc.timeBoard);
                    gc.components.Add(gc.timeImage);
                    gc.timeBoard.AddListenerOnTimeChange(gc.OnTimeOver);
                    gc.timeBoard.Configure(constraint.Value);
                    gc.timeImage.Configure(constraint.Value);

                    availableBonusTools.Add(BonusTool.BonusToolType.EXTRA_TIME);
                    availableBonusType.Add(Level.Bonu.BonusKind.EXTRA_TIME);
                }
                if (constraint.ConstraintType == Level.Constraint.ConstraintKind.BAD_MOVE) {
                    gc.badMoves.Configure(constraint.Value);
                    gc.badMoves.AddListener(gc.OnBadMovesReached);
                    availableBonusType.Add(Level.Bonu.BonusKind.EXTRA_COUNTER_BAD_MOVES);
                }
                if (constraint.ConstraintType == Level.Constraint.ConstraintKind.ANTI_PARK) {
                    // Caps the queue at constraint.Value mini cars and reports a car reaching the
                    // anti-park area to the controller.
                    gc.queue.ConfigureMaxMiniCars(constraint.Value);
                    gc.queue.AddListenerMiniCarReachAntiParkArea(gc.OnMiniCarReachAntiParkArea);
                    availableBonusType.Add(Level.Bonu.BonusKind.ANTI_PARK_DECREASE);
                }
                if (constraint.ConstraintType == Level.Constraint.ConstraintKind.POINT_DECREASE_TIME) {
                    // Only with this constraint does pointsSpot join the lifecycle list and report
                    // points reaching zero.
                    gc.pointsSpot.ConfigurePointsDecrease(constraint.Value);
                    gc.pointsSpot.AddListenerOnPointsEqualZero(gc.OnPointsEqualZero);
                    gc.components.Add(gc.pointsSpot);
                }
                // Needs exactly three Values, otherwise the constraint is skipped without notice.
                // Values[0] seeds the bomb car counter, Values[1] becomes the garage's bomb car
                // probability through the float Configure overload, and Values[2] sets the bomb
                // car seconds.
                if (constraint.ConstraintType == Level.Constraint.ConstraintKind.BOMB_CAR && constraint.Values != null && constraint.Values.Length == 3) {
                    gc.bombCars.Configure(constraint.Values[0]);
                    gc.bombCars.AddListener(gc.OnBombCarsReached);
                    gc.garage.Configure((float)constraint.Values[1]);
                    gc.garage.ConfigureBombCarSeconds(constraint.Values[2]);
                    availableBonusType.Add(Level.Bonu.BonusKind.EXTRA_COUNTER_CAR_BOMBS);
                }
                if (constraint.ConstraintType == Level.Constraint.ConstraintKind.DIFFICULTY) {
                    availableBonusTools.Add(BonusTool.BonusToolType.GARAGE_DIFFICULTY_DECREASE);
                    availableBonusType.Add(Level.Bonu.BonusKind.GARAGE_DIFFICULTY_DECREASE);
                    // Sets how many created cars raise the garage difficulty by one step; see
                    // Garage.CheckIfIsDifficultyUp.
                    gc.garage.ConfigureCarsNumberAcelerate(constraint.Value);
                }
            }

            guiShowComponents.Add(level.ConstraintsDic.ContainsKey(100));
            guiShowComponents.Add(level.ConstraintsDic.ContainsKey(101));
            guiShowComponents.Add(level.ConstraintsDic.ContainsKey(104));

            gc.frameController.Configure(guiShowComponents);
            gc.garage.ConfigureInitDifficulty(level.InitDifficulty);
            // Bool overload of Garage.Configure: automatic difficulty increase is on only when key
            // 105 exists.
            gc.garage.Configure(level.ConstraintsDic.ContainsKey(105));
            gc.boxBonusTool.Configure(availableBonusTools);

            IList<Level.Bonu.BonusKind> liberatedBonusEffects = new List<Level.Bonu.BonusKind>();
            // Keeps a level bonus only if it is unlocked at the given progress and its kind was
            // collected above. For example, an EXTRA_TIME bonus on a level without a TIME
            // constraint is dropped. Duplicate kinds stay in the list, which raises that kind's
            // share in Garage's uniform pick.
            foreach (Level.Bonu bonus in level.Bonus) {
                if (Connector.Instance().BonusEffectsUnlockment.IsBonusUnlocked(bonus.BonusType, progress) && availableBonusType.Contains(bonus.BonusType)) {
                    liberatedBonusEffects.Add(bonus.BonusType);
                }
            }
            gc.garage.Configure(liberatedBonusEffects);
            gc.garage.ConfigureBonusCreationProbability(level.BonusProbablity);
        }
    }
}
