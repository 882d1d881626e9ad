/*
 * Runs one level as a state machine, from configuration through the tutorial to play, pause and a
 * won or lost end. Start registers for input and hands itself to GameScene.ConfigureLevel.
 * Configure(Level) stores the level, runs GameConfiguration and enters the tutorial, and the first
 * accepted swipe starts play and calls OnGameStart on each component. Counters, timers and points
 * report back through the On... callbacks, which decide win or loss. EndGame stops the components
 * and shows the pre-end window, whose completion loads the end scene with GetLevelPlayed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour, InputController.InputHandler, GameScene.LevelConfigurable, IController, Interface {

    /// <summary>
    /// Flow: CONFIGURATION, then TUTORIAL, then GAME. PAUSE_GAME is entered from TUTORIAL or GAME
    /// and returns to the stored state; LOSTED_GAME and WINNED_GAME are reached only from GAME.
    /// </summary>
    public enum GameState { CONFIGURATION, TUTORIAL, GAME, PAUSE_GAME, LOSTED_GAME, WINNED_GAME }

    private Level level;
    public Level Level {
        get { return level; }
    }

    public PointsSpot PointsSpot {
        get { return pointsSpot; }
    }

    public AudioClip backgroundGame;
    public AudioClip endGame;

    public GameObject swipeTutorial;
    public GameObject fadeSoundPrefab;

    public UserAccount userAccount;

    public SwipeEffect swipeEffect;
    public MasterController masterController;
    public Garage garage;
    public QueueRoad queue;
    public Spawner spawner;
    public SelectGameWindows selectGameWindows;
    public IntDecreaser badMoves;
    public IntDecreaser bombCars;
    public TimeBoard timeBoard;
    public TimeImage timeImage;
    public FrameController frameController;
    public PointsSpot pointsSpot;
    public BoxBonusTool boxBonusTool;
    
    public GameGUI gameGUI;
    public NotificationController notificationPreGame;
    public PreEndGameWindows preEndGameWindows;
    public MultiLanguageSupport mul;
    public TutorialManager tutorialManager;

    public List<GameComponent> components;
    public GameConfiguration gameConfiguration;
    public GameObject pointPrefab;

    public GameState gameState;
    /// <summary>
    /// State that ResumeGame returns to; only PauseGame sets it.
    /// </summary>
    private GameState previousGameState;

    /// <summary>
    /// Result kept by EndGame so GetLevelPlayed can refresh its score later.
    /// </summary>
    private LevelPlayed levelPlayed;

    /// <summary>
    /// Running star total from OnStarWinned, passed to the Level's finish and pass checks.
    /// </summary>
    public int starsWinned = 0;

    public Dictionary<Level.Bonu.BonusKind, BonusEffectHandler> bonusHandlers;
    /// <summary>
    /// Set in Awake and returned by Instance; it holds the most recently awakened controller and is
    /// null before any Awake.
    /// </summary>
    private static GameController gameController;

    void Awake() {
        gameController = this;
    }

    void Start () {
        InputController inputController = InputController.Instance();
        inputController.AddController(this);

        inputController.maxSwipeTime = 10f;

        GameScene.ConfigureLevel(this);
    }

    public virtual void Configure(Level l) {
        this.level = l;
        ConfigureGame();
    }
        
    public virtual void OnUserInputSlide(InputController.Gesture gesture) {
        // Swipes count only in tutorial and play. In the tutorial, the first move the spawner
        // accepts moves the game into GAME.
        if (isGameState() || isTutorialGameState()) {
            bool validatedAction = ProcessUserInputSlide(gesture);
            if (validatedAction && isTutorialGameState()) {
                StartGame();
            }
        }
    }

    public virtual void OnUserInputEscape() {
        // Escape toggles: it pauses from tutorial or play and resumes from pause; in other states
        // it does nothing.
        if (isGameState() || isTutorialGameState()) {
            PauseGame();
        } else if (isPauseGameState()) {
            ResumeGame();
        }
    }

    public virtual void OnTap() {
        
    }

    bool ProcessUserInputSlide(InputController.Gesture gesture) {
       return spawner.DoMove(gesture, isTutorialGameState());
    }
    
    public void ConfigureGame() {
        // CONFIGURATION must be set first because InitTutorial only proceeds from that state.
        // Progress gates which level bonuses GameConfiguration unlocks.
        gameState = GameState.CONFIGURATION;

        int progress = LUserLogic.GetProgressOnModeAdventure();
        gameConfiguration.ConfigureGame(this, level, progress);

        InitTutorial();
    }

    public void InitTutorial() {
        if (gameState != GameState.CONFIGURATION) {
            return;
        }
        gameState = GameState.TUTORIAL;
        // Spawns one car heading right for the tutorial before the swipe hint appears.
        spawner.CreateCarGO(new CarInfo(Direction.RIGHT, 0, false));
        swipeTutorial.SetActive(true);
        tutorialManager.ShowTutorials();
    }

    public void StartGame() {
        if (gameState != GameState.TUTORIAL) {
            return;
        }
        swipeTutorial.SetActive(false);
        gameState = GameState.GAME;
        // Calls OnGameStart on each component in list order; only components GameConfiguration
        // added get the call.
        foreach (GameComponent component in components) {
            component.OnGameStart();
        }
        tutorialManager.HideTutorials();
    }

    public void PauseGame() {
        if (gameState != GameState.TUTORIAL && gameState != GameState.GAME) {
            return;
        }
        // timeScale is a global Unity setting that persists across scene loads, so every path out
        // of a pause (ResumeGame, RestartGame, APP_LOAD_BACK) sets it back to 1.
        Time.timeScale = 0f;
        previousGameState = gameState;
        gameState = GameState.PAUSE_GAME;

        swipeEffect.Disable();
        selectGameWindows.Show(level);
    }

    public void ResumeGame() {
        if (gameState != GameState.PAUSE_GAME) {
            return;
        }
        Time.timeScale = 1f;
        gameState = previousGameState;
        selectGameWindows.Hide();
    }

    /// <summary>
    /// Stops every component, then shows the pre-end window with OnPreEndGameComplete as its
    /// listener. It runs once per round because LoseGame and WinGame only reach here from GAME.
    /// </summary>
    void EndGame(AudioClip endGameClip, LevelPlayed levelPlayed) {
        foreach (GameComponent component in components) {
            component.OnGameEnd();
        }

        swipeEffect.Disable();
        masterController.FadeOutSound();
        this.levelPlayed = levelPlayed;
        preEndGameWindows.AddListener(OnPreEndGameComplete);
        preEndGameWindows.Show(levelPlayed.passed);
    }

    public void OnPreEndGameComplete() {
        // Passes GetLevelPlayed as a delegate, so the score is read when the master controller
        // calls it, not now.
        masterController.FadeOutAndLoadEndGame(GetLevelPlayed);
    }

    public LevelPlayed GetLevelPlayed() {
        // Overwrites the points and stars stored at game end with pointsSpot's current values.
        levelPlayed.points = this.PointsSpot.Points;
        levelPlayed.starsWinned = pointsSpot.WinnedStars;
        return levelPlayed;
    }

    public void LoseGame(Level.Constraint loseReason) {
        // Only the first end condition counts: once the state leaves GAME, later timer or counter
        // callbacks stop here.
        if (gameState != GameState.GAME) {
            return;
        }
        gameState = GameState.LOSTED_GAME;
        LevelPlayed levelPlayed = new LevelPlayed(this.level, this.PointsSpot.Points, loseReason);
        EndGame(endGame, levelPlayed);
    }

    public void WinGame() {
        if (gameState != GameState.GAME) {
            return;
        }
        gameState = GameState.WINNED_GAME;
        LevelPlayed levelPlayed = new LevelPlayed(this.level, pointsSpot.Points, pointsSpot.WinnedStars);
        EndGame(endGame, levelPlayed);

    }

    public void RestartGame() {
        if (gameState != GameState.LOSTED_GAME && gameState != GameState.PAUSE_GAME && gameState != GameState.WINNED_GAME) {
            return;
        }

        Time.timeScale = 1f;

        // Reloads the level by number through LevelsDataAccess instead of reusing the current
        // Level object.
        masterController.FadeOutAndLoadGame(LevelsDataAccess.GetSPAdventureLevel(this.level.LevelNumber));
    }

    public bool isTutorialGameState() {
        return gameState == GameState.TUTORIAL;
    }

    public bool isGameState() {
        return gameState == GameState.GAME;
    }

    public bool isPauseGameState() {
        return gameState == GameState.PAUSE_GAME;
    }

    public bool isLostedGameState() {
        return gameState == GameState.LOSTED_GAME;
    }

    public bool isWinnedGameState() {
        return gameState == GameState.WINNED_GAME;
    }

    public void OnStarWinned(int starsWinned) {
        // Adds to the total, then lets the Level decide whether the stars so far finish the round.
        this.starsWinned += starsWinned;
        CheckIfGameIsFinished();
    }

    public void OnPointsEqualZero() {
        // Each limit callback passes the ConstraintsDic entry it reads as the lose reason. The
        // entry must exist, or the Dictionary indexer throws KeyNotFoundException.
        CheckIfGameIsPassed(level.ConstraintsDic[103]);
    }

    public void OnMiniCarReachAntiParkArea() {
        CheckIfGameIsPassed(level.ConstraintsDic[102]);
    }

    public void OnTimeOver() {
        CheckIfGameIsPassed(level.ConstraintsDic[100]);
    }

    public void OnBadMovesReached() {
        CheckIfGameIsPassed(level.ConstraintsDic[101]);
    }

    public void OnBombCarsReached() {
        CheckIfGameIsPassed(level.ConstraintsDic[104]);
    }

    public void OnBonusActiveted(BonusEffect bonus, Road road) {
        BonusEffectHandler bonusHandler = GetBonusHandlerByBonusEffectType(bonus.BonusType);
        if (bonusHandler != null) {
            bonusHandler.PerformBonus(bonus.BonusType, road);
        }
    }

    public BonusEffectHandler GetBonusHandlerByBonusEffectType(Level.Bonu.BonusKind bonuType) {
        if (bonusHandlers.ContainsKey(bonuType)) {
            return bonusHandlers[bonuType];
        }
        return null;
    }

    public void OnGoodMove(Vector3 point) {
        // Finds the camera by name on each call and casts a ray from the screen point up to 1000
        // units. On a hit, the point prefab is spawned 2 units above it; with no hit, nothing is
        // spawned.
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();

        RaycastHit hit;
        Ray ray = camera.ScreenPointToRay(point);
        if (Physics.Raycast(ray, out hit , 1000)) {
            Vector3 pos = hit.point + new Vector3(0, 2, 0);
            Instantiate(pointPrefab, pos, Quaternion.Euler(0, 0, 0));
        }
    }


    void CheckIfGameIsFinished() {
        if (level.CheckIfGameIsFinished(starsWinned)) {
            WinGame();
        }
    }

    /// <summary>
    /// Reaching a limit is not always a loss: if the stars so far satisfy
    /// Level.CheckIfGameIsPassed, the round is won instead.
    /// </summary>
    void CheckIfGameIsPassed(Level.Constraint loseReason) {
        if (level.CheckIfGameIsPassed(starsWinned)) {
            WinGame();
        } else { 
            LoseGame(loseReason);
        }
    }

    public virtual bool DoAction(ActionType action, object arg) {
        // masterController handles the action first and its result is what is returned; the switch
        // then adds this scene's own handling. APP_LOAD_BACK resets timeScale before asking for
        // the levels scene, because the game may be paused.
        bool validateAction = masterController.DoAction(action, arg);

        switch (action) {
            case ActionType.APP_LOAD_BACK:
                Time.timeScale = 1f;
                masterController.DoAction(ActionType.SCENE_LOAD_LEVELS, arg);
                break;
            case ActionType.GAME_SCENE_PAUSE:
                PauseGame();
                break;
            case ActionType.GAME_SCENE_RESUME:
                ResumeGame();
                break;
            case ActionType.LEVEL_RESTART:
                RestartGame();
                break;
        }
        return validateAction;
    }

    public void UseBonusDifficultyDecrease() { 
        // Each bonus tool works only during play and applies its effect only if LUserLogic removed
        // one tool, so a failed removal has no effect.
        if (isGameState()) {
            bool bonusRemoved = LUserLogic.RemoveBonusTool(101);
            if (bonusRemoved) {
                garage.DecreaseDifficuluty(1);
            }
        }
    }

    public void UseBonusElectricityFailure() { 
        if (isGameState()) {
            bool bonusRemoved = LUserLogic.RemoveBonusTool(104);
            if (bonusRemoved) {
                // Halts car creation for 5 seconds, after which the garage restarts at its current
                // difficulty.
                garage.StopCreationWhile(5);
            }
        }
    }

    public void UseBonusToolExplodeCars() {
        if (isGameState()) {
            bool bonusRemoved = LUserLogic.RemoveBonusTool(103);
            if (bonusRemoved) {
                queue.DestructMiniCars();
            }
        }
    }

	public void UseBonusExtraTime() {
		if (isGameState()) {
			bool bonusRemoved = LUserLogic.RemoveBonusTool(105);
			if (bonusRemoved) {
				timeBoard.AddTime(30);
				// Calls timeBoard's PerformBonus directly, not through bonusHandlers.
				timeBoard.PerformBonus(Level.Bonu.BonusKind.EXTRA_TIME, null);
			}
		}


	}

	public void UseBonusToolPaintCars() { 
        if (isGameState()) {
            bool bonusRemoved = LUserLogic.RemoveBonusTool(102);
            if (bonusRemoved) {
                 queue.PaintMiniCarsRandomColor();
            }
        }
    }

    public static GameController Instance() {
        return gameController;
    }

}
