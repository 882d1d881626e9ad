/*
 * Spawns mini cars into queueRoad on a repeating timer whose interval shrinks as difficulty rises.
 * Each spawn rolls for a bomb car, then for a bonus car, and otherwise makes a plain car. Created
 * cars are counted, and when automatic difficulty is on, the difficulty board is stepped up every
 * carsNumberAcelerate cars. OnDifficultyChange restarts the timer at the new rate and notifies
 * listeners, while OnGameStart and OnGameEnd start and stop the loop for the round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Garage : MonoBehaviour, BonusEffectHandler, GameComponent {
    public enum ListenerType { DIFFICULTY_INCREASE, DIFFICULTY_DECREASE, STOPPED, STARTED }
    /// <summary>
    /// Offset added to the difficulty level before the interval is computed in
    /// SetCarsCreationAceleration.
    /// </summary>
    private const int diffLevel = 3;
    private int bombCarSeconds = 5;
    /// <summary>
    /// Cars between automatic difficulty steps. It must be nonzero, because CheckIfIsDifficultyUp
    /// takes a modulo by it.
    /// </summary>
    private int carsNumberAcelerate = 10;
    private int carsVarFrequency = 10;
    private float bonusCreationProbablity = 10;

    public AudioSource audioSourceStop;
    public AudioSource audioSourceIncrease;
    public AudioSource audioSourceDescrese;
    public SpriteRenderer spriteRenderer;

    public QueueRoad queueRoad;
    public DifficultyBoard difficultyBoard;

    /// <summary>
    /// Guards InvokeRepeating so that at most one creation loop runs.
    /// </summary>
    private bool creatingCars;
    /// <summary>
    /// Total cars made; it is never reset here, so difficulty steps follow the running count.
    /// </summary>
    private int carsCreated;
    private IList<Level.Bonu.BonusKind> bonus;
    private float bombCarProbrablity;

    private bool difficultyAtivited;
    /// <summary>
    /// Per bonus kind, the probability that a spawned bonus car is also a bomb.
    /// </summary>
    public List<BonuTypeInt> probablities;

    public List<BoolSprite> sprites;

    private int difference;

    public ListenersGroupsTrigger<ListenerType> OnStateChangeListeners;
    
    public void Configure(IList<Level.Bonu.BonusKind> bonus) {
        this.bonus = bonus;
    }

    public void Configure(float bombCarProbrablity) {
        this.bombCarProbrablity = bombCarProbrablity;
    }

    public void Configure(bool difficultyAtivited) {
        this.difficultyAtivited = difficultyAtivited;
        difficultyBoard.Ative = true;
        // Picks the sprite matching the flag from the sprites list.
        spriteRenderer.sprite = BoolSprite.GetBoolSpriteByBoolean(difficultyAtivited, sprites).sprite;
    }

    public void ConfigureBonusCreationProbability(float bonusCreationProbablity) {
        this.bonusCreationProbablity = bonusCreationProbablity;
    }

    public void ConfigureInitDifficulty(int initDifficulty) {
        this.difficultyBoard.Configure(initDifficulty);
    }

    public void ConfigureCarsNumberAcelerate(int carsNumberAcelerate) {
        this.carsNumberAcelerate = carsNumberAcelerate;
    }

    public void ConfigureBombCarSeconds(int bombCarSeconds) {
        this.bombCarSeconds = bombCarSeconds;
    }

    void StartCreatingCars(float delay, float frequency) {
        if (!creatingCars) {
            InvokeRepeating("CreateMiniCar", delay, frequency);
            creatingCars = true;
            TriggerListeners(ListenerType.STARTED);
        }
    }

    void StopCreatingCars() {
        if (creatingCars) {
            CancelInvoke("CreateMiniCar");
            creatingCars = false;
            TriggerListeners(ListenerType.STOPPED);
        }
    }

    public void CreateMiniCar() {
        queueRoad.CreateMiniCar(GetCarInfo());
        carsCreated++;
        CheckIfIsDifficultyUp();
    }

    void CheckIfIsDifficultyUp() {
        if (difficultyAtivited) {
            int carsCount = carsCreated;
            // With carsNumberAcelerate 10, the difficulty rises after the 10th, 20th and 30th car,
            // and so on.
            if (carsCount > 0 && carsCount % carsNumberAcelerate == 0) {
                difficultyBoard.DifficultyIncrease();
            }
        }
    }


    void SetCarsCreationAceleration(int level) {
        // Example: level 0 gives (0+3)/10 = 0.3, so veloc is 1.3 and the interval is 0.9/1.3,
        // about 0.69 s. Level 7 gives 1.0, so veloc is 2 and the interval is 0.45 s.
        float distFromPlacasToGarage = (level + diffLevel) / (float) carsVarFrequency;
        float veloc = 1 + distFromPlacasToGarage;
        float freq = Frequency(veloc);
        // The stop must come first: StartCreatingCars does nothing while a loop runs, so without
        // it a new difficulty would keep the old interval. Both calls also fire the STOPPED and
        // STARTED listeners.
        StopCreatingCars();
        StartCreatingCars(freq, freq);
    }

    /// <summary>
    /// Returns a period in seconds that shrinks as x grows; it is used as both the first delay and
    /// the repeat interval.
    /// </summary>
    float Frequency(float x) {
        return 0.9f / x;
    }

    CarInfo GetCarInfo() {
        // Integer Random.Range excludes the max, so seconds is 0, 1 or 2.
        int seconds = UnityEngine.Random.Range(0, 3);

        // Bomb is rolled first, so a bomb car is never also a bonus car. The bonus roll and the
        // plain car follow only if the earlier roll fails.
        if (IsBombCar()) {
            return new CarInfo(GetRandomDirection(), bombCarSeconds, seconds, true);
        } 
        if (IsBonus()) {
            Level.Bonu.BonusKind bonu = GetRandomBonusType(bonus);
            if (bonu != Level.Bonu.BonusKind.NONE) {
                // The kind's entry in probablities decides whether this bonus car also carries a
                // bomb.
                bool bomb = Probablity.IsProbablity(BonuTypeInt.GetBonuTypeIntByBonuType(bonu, probablities).integer);
                return new CarInfo(bonu, bomb, true);
            }
        }

        return new CarInfo(GetRandomDirection(), seconds, true);
    }

    bool IsBombCar() {
        return IsProbablity(bombCarProbrablity);
    }

    bool IsBonus() {
        // This throws if Configure(IList) was never called; GameConfiguration calls it for every
        // level, since Level.Constraints is never null.
        return bonus.Count > 0 && IsProbablity(bonusCreationProbablity);
    }

    bool IsProbablity(float probablity) {
        return Probablity.IsProbablity(probablity);
    }
    
    public void OnDifficultyChange(int level, ListenerType direction) {
        SetCarsCreationAceleration(level);
        TriggerListeners(direction);
        PlaySound(direction);
    }

    public virtual void OnGameStart() {
        SetCarsCreationAceleration(difficultyBoard.Difficulty);
    }

    public virtual void OnGameEnd() {
        // Cancels a restart still pending from StopCreationWhile, so cars do not resume after the
        // round ends.
        CancelInvoke("OnGameStart");
        StopCreatingCars();
    }

    public void StopCreationWhile(int seconds) {
        StopCreatingCars();
        // Restarts through OnGameStart, which rebuilds the loop at whatever difficulty holds when
        // the delay ends.
        Invoke("OnGameStart", seconds);
    }

    public void DecreaseDifficuluty(int difference) {
        difficultyBoard.ChangeDifficulty(-difference);
    }

    Level.Bonu.BonusKind GetRandomBonusType(IList<Level.Bonu.BonusKind> bonus) {
        if (bonus == null || bonus.Count == 0) {
            return Level.Bonu.BonusKind.NONE;
        }
        // Uniform index pick, so a kind listed twice is twice as likely.
        return bonus[UnityEngine.Random.Range(0, bonus.Count)];
    }

    Direction GetRandomDirection() {
        // The +1 makes DirectionMax reachable, since integer Range excludes its max.
        return (Direction)UnityEngine.Random.Range(DirectionUtils.DirectionMin, DirectionUtils.DirectionMax + 1);
    }

    public void AddListener(ListenerType configType, System.Action listener) {
        // The listener group is created on first registration; TriggerListeners does nothing until
        // then.
        if (OnStateChangeListeners == null) {
            OnStateChangeListeners = new ListenersGroupsTrigger<ListenerType>();
        }

        OnStateChangeListeners.AddListener(configType, listener);
    }

    public void TriggerListeners(ListenerType configType) {
        if (OnStateChangeListeners != null) {
            OnStateChangeListeners.TriggerListeners(configType);
        }
    }

    public virtual GameObject GetGameObjectJump(Level.Bonu.BonusKind bonusType, Road road) {
        return this.gameObject;
    }

    public virtual void PerformBonus(Level.Bonu.BonusKind bonusType, Road road) {
        if (bonusType == Level.Bonu.BonusKind.GARAGE_DIFFICULTY_DECREASE) {
            // Every other kind is ignored here.
            DecreaseDifficuluty(1);
        }
    }

    void PlaySound(ListenerType direction) {
        // STOPPED plays the stop sound and DIFFICULTY_DECREASE the decrease sound; every other
        // type, STARTED included, plays the increase sound.
        AudioSource a = direction == ListenerType.STOPPED ? audioSourceStop : direction == ListenerType.DIFFICULTY_DECREASE ? audioSourceDescrese : audioSourceIncrease;
        a.Play();
    }
}
