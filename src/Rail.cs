/*
 * Places one LevelWorld marker for each adventure level along a Line, LINE_FACTOR indices apart,
 * starting at linePositionIndexLevelOne. It moves them together in answer to slides and taps from
 * LevelsController. Every slide changes that one shared offset and retargets each marker to offset
 * + i × LINE_FACTOR. The offset is clamped between bounds taken from the auto layout. A blocked
 * slide plays a bump instead. The first marker stands in for all of them when checking movement.
 * The offset is saved when the scene fades out and restored the next time the markers are built.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class Rail : MonoBehaviour
{
    /// <summary>
    /// A level number and its line index in the auto layout; in this class only
    /// ClampWorldPositionIndex reads these entries.
    /// </summary>
    [Serializable]
    public class LevelPositionWorld
    {
        public int levelNumber;
        public int linePositionIndex;

        public LevelPositionWorld()
        {
        }

        public LevelPositionWorld(int levelNumber, int linePositionIndex)
        {
            this.levelNumber = levelNumber;
            this.linePositionIndex = linePositionIndex;
        }
    }

    #region Attributes for the constants
    /// <summary>
    /// Number of line indices between neighbouring markers.
    /// </summary>
    public const int LINE_FACTOR = 2;
    /// <summary>
    /// Spare marker slots kept at the near end; ClampWorldPositionIndex uses it for the upper
    /// bound.
    /// </summary>
    public const int BEGIN_SPAN = 2;
    /// <summary>
    /// Spare marker slots kept at the far end; ClampWorldPositionIndex uses it for the lower bound.
    /// </summary>
    public const int END_SPAN = 8;
    #endregion
    #region Attributes for Configuration
    public bool auto;
    private List<LevelPositionWorld> levelsPositionOnWorld;
    private List<LevelWorld> levelsWorld;
    #endregion
    #region Attributes for GameObject

    public MasterController masterController;
    public Line line;
    public GameObject levelPrefab;
    public GameMode mode;
    public IList<Level> spAdventureLevelsList;
    public AudioSource stuckAudioSource;
    public AudioSource slideAudioSource;
    public float timeToMoveLevels;
    public List<RotateInfinite> gears;

    public Action<Level> OnLevelClickListener;

    public GameObject levelsParent;
    #endregion
    #region Attributes for Status
    /// <summary>
    /// Line index of the first marker. Marker i sits at this value + i × LINE_FACTOR.
    /// </summary>
    private int linePositionIndexLevelOne;
    /// <summary>
    /// Time.time of the last slide that got past the rate limit.
    /// </summary>
    private float lastTime;
    #endregion
    #region Messages
    void Start()
    {
        ProcessLevelPositionWorld();
        // Saves the current offset when the scene finishes fading out.
        masterController.AddListener(MasterController.ListenerEvent.COMPLETE_FADE_OUT, OnSceneChange);
    }
    #endregion
    #region Public methods
    public void ProcessLevelPositionWorld()
    {
        spAdventureLevelsList = LUserLogic.GetLevelsPlayedOnAdventure();
        levelsPositionOnWorld = new List<LevelPositionWorld>();
        levelsWorld = new List<LevelWorld>();

        // Only auto lays out the positions that the clamping below reads.
        if (auto)
        {
            LevelPositionWorld lpw;
            for (int i = 0; i < spAdventureLevelsList.Count; i++)
            {
                // Level i + 1 gets index 2i + 2, so levels 1, 2 and 3 sit at 2, 4 and 6.
                lpw = new LevelPositionWorld((i + 1), (i * LINE_FACTOR) + BEGIN_SPAN);
                levelsPositionOnWorld.Add(lpw);
            }

        }



        int position = LUserLogic.GetIntConfiguration(GlobalConfiguration.ConfigurationType.LEVELS_RAIL_POSITION);

        // The saved offset is clamped again, because the limits come from the current level count.
        linePositionIndexLevelOne = ClampWorldPositionIndex(position);

        for (int i = 0; i < spAdventureLevelsList.Count; i++)
        {
            Level l = spAdventureLevelsList[i];
            // Example: with offset -4, the third level (i = 2) is placed at index 0.
            int index = linePositionIndexLevelOne + i * LINE_FACTOR;
            Vector3 p = line.GetPosition(index);
            bool locked = (l.State == Level.StateLevel.LOCKED);
            bool winned = (l.State == Level.StateLevel.PASSED);
            LevelWorld lW = CreateLevel(p, l.LevelNumber, locked, l, index, line, l.StarsWinned, l.BossLevel, winned);
            
            levelsWorld.Add(lW);
        }
    }

    /// <summary>
    /// Creates a marker under levelsParent at the given local position. Only level one's marker
    /// gets DisableGears as its stop callback; since all markers move together, the gears stop when
    /// the first one comes to rest.
    /// </summary>
    public LevelWorld CreateLevel(Vector3 position, int levelNumber, bool locked, Level l, int pos, Line line, int starsWinned, bool bossLevel, bool winned)
    {
        GameObject level = (GameObject)GameObject.Instantiate(levelPrefab);
        level.transform.parent = levelsParent.transform;
        level.transform.localPosition = position;
        LevelWorld lW = (LevelWorld)level.GetComponent(typeof(LevelWorld));

        Action action = null;
        if (levelNumber == 1)
        {
            action = DisableGears;
        }

        if (lW != null)
        {
            // Init runs only when the prefab carries a LevelWorld component.
            lW.Init(locked, levelNumber, OnLevelClick, l, pos, line, action, starsWinned, bossLevel, winned);
        }
        return lW;
    }

    public void OnLevelClick(Level level)
    {
        if (OnLevelClickListener != null)
        {
            OnLevelClickListener(level);
        }
    }

    public void StopMovement()
    {
        // Needs at least one marker. It does nothing if the first marker is stopped or has fewer
        // than 3 indices left to travel.
        if (levelsWorld[0].IsStopped() || levelsWorld[0].WillStopSoon()) return;
        double n = levelsWorld[0].IsMovingToRight() ? Math.Floor(levelsWorld[0].AtualPos / (float)LINE_FACTOR) : Math.Ceiling(levelsWorld[0].AtualPos / (float)LINE_FACTOR);
        // Rounds back to the slot just passed, then moves one slot further in the travel direction
        // so the stop is smooth. Example: at 7 moving right, 6 + 2 = 8; at 5 moving left, 6 - 2 = 4.
        linePositionIndexLevelOne = ((int)(n * LINE_FACTOR)) + (levelsWorld[0].IsMovingToRight() ? LINE_FACTOR : -LINE_FACTOR);

        // The markers stay MOVING, so each one keeps going until it reaches its new, nearer
        // target.
        if (!levelsWorld[0].IsStopped())
        {
            for (int i = 0; i < levelsWorld.Count; i++)
            {
                levelsWorld[i].StopMovement(linePositionIndexLevelOne + i * LINE_FACTOR);
            }
        }

    }

    public void SlideRight(int levelsToMove)
    {
        Slide(true, levelsToMove, false);
    }

    public void SlideLeft(int levelsToMove)
    {
        Slide(false, levelsToMove, false);
    }

    /// <summary>
    /// Unless the constraints are ignored, a slide is refused if it comes sooner than
    /// timeToMoveLevels after the last accepted one or while the first marker is still moving.
    /// </summary>
    public void Slide(bool rightDirection, int levelsToMove, bool igonreConstraints)
    {

        if (!igonreConstraints)
        {
            if (Time.time - lastTime < timeToMoveLevels || !levelsWorld[0].IsStopped()) return;
        }

        // Updated on a blocked slide too, so repeated pushes against a bound are rate limited as
        // well.
        lastTime = Time.time;

        int temp = (rightDirection ? 1 : -1);
        bool didIncrement = IncreaseAtual(temp, levelsToMove);
        if (didIncrement)
        {
            for (int i = 0; i < levelsWorld.Count; i++)
            {
                levelsWorld[i].MoveToPosition(linePositionIndexLevelOne + i * LINE_FACTOR);
            }
            slideAudioSource.Play();
            EnableGears(true);
        }
        else
        {
            for (int i = 0; i < levelsWorld.Count; i++)
            {
                // Each marker bumps one index past its slot in the slide direction: sliding right
                // with offset 6, the first marker goes to 7 and back.
                levelsWorld[i].DoStuckAnimation(linePositionIndexLevelOne + temp + i * LINE_FACTOR);
            }
            stuckAudioSource.Play();
        }
    }
    #endregion
    #region Methods Privates
    /// <summary>
    /// Example: offset 2, sliding left by 3 gives 2 + 2 × (-1) × 3 = -4, which is then clamped.
    /// Returns false when clamping leaves the offset unchanged, which happens at either bound.
    /// </summary>
    private bool IncreaseAtual(int positive, int levelsToMove)
    {
        int oldValue = linePositionIndexLevelOne;
        linePositionIndexLevelOne = ClampWorldPositionIndex(linePositionIndexLevelOne + LINE_FACTOR * positive * levelsToMove);
        return oldValue != linePositionIndexLevelOne;
    }

    private int ClampWorldPositionIndex(int value)
    {
        // Limits how far the first marker may go both ways, leaving END_SPAN slots at the far end
        // and BEGIN_SPAN at the near end. With 20 auto levels: [-40 + 16, 2 + 4] = [-24, 6]. With no
        // positions laid out there are no limits.
        if (levelsPositionOnWorld.Count == 0) return value;
        // With 20 auto levels the lower bound -24 still brings the last level (i = 19) to -24 + 38
        // = 14, and the upper bound keeps the first marker at 6 or below.
        return Mathf.Clamp(value, -levelsPositionOnWorld[levelsPositionOnWorld.Count - 1].linePositionIndex + END_SPAN * LINE_FACTOR,
                                            levelsPositionOnWorld[0].linePositionIndex + BEGIN_SPAN * LINE_FACTOR);
    }

    private void EnableGears(bool enable)
    {
        foreach(RotateInfinite g in gears)
        {
            g.Enable(enable);
        }
    }

    /// <summary>
    /// Stop callback for level one's marker; stops every gear.
    /// </summary>
    private void DisableGears()
    {
        EnableGears(false);
    }

    private void OnSceneChange()
    {
        // ProcessLevelPositionWorld reads this value back the next time the markers are built.
        LUserLogic.SetConfiguration(GlobalConfiguration.ConfigurationType.LEVELS_RAIL_POSITION, linePositionIndexLevelOne);
    }
    #endregion
    #region Getter and Setter
    public bool IsStopped()
    {
        // Reports the first marker's state as the state of the whole rail.
        return levelsWorld[0].IsStopped();
    }
    #endregion
}
