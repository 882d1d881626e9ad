/*
 * Models one game level: its id, star point thresholds, and the objectives, constraints and
 * bonuses attached to it, each stored under its kind's integer code. Levels are built only through
 * CreateNormalLevel or CreateBossLevel, which call the private constructor; every level starts
 * LOCKED with zero stars and one objective holding the one-star points. Objectives, constraints
 * and bonuses share the TypeValue base, which holds an int or an int array, the kind code and a
 * tutorial flag. ObjetivesAndConstraints merges the first two and sorts them by kind code, so
 * objectives (0 to 99) precede constraints (100 to 199).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level
{
	public enum GameLevelType
	{
		TIME = 0,
		ANTI_PARK = 1,
		TIME_AND_ANTI_PARK = 2,
		TIME_AND_BAD_MOVES = 3,
		SPECIAL_CARS_AND_TIME = 4
	}

	public enum StateLevel
	{
		PASSED = 0,
		UNLOCKED = 1,
		LOCKED = 2
	}

	/// <summary>
	/// The kind is kept as a plain int in the base class, and ObjectiveType casts it back to
	/// ObjectiveKind.
	/// </summary>
	public class Objective : TypeValue
	{
		public enum ObjectiveKind
		{
			ONE_STAR = 0,
			TWO_STARS = 1,
			THREE_STARS = 2,
			NONE = 99

		}

		/// <summary>
		/// Nothing in Level sets this flag; it starts false and changes only through the Reached
		/// setter.
		/// </summary>
		private bool reached;

		public ObjectiveKind ObjectiveType
		{
			get{ return (ObjectiveKind)type; }
		}

		public bool Reached 
		{
			get { return reached; }
			set { reached = value; }
		}

		public Objective (int value, ObjectiveKind type, bool tutorial) : base (value, (int)type, tutorial)
		{
			
		}

		public Objective (int[] values, ObjectiveKind type, bool tutorial) : base (values, (int)type, tutorial)
		{
			
		}
	}

	public class Constraint : TypeValue
	{
		public enum ConstraintKind
		{
			TIME = 100,
			BAD_MOVE = 101,
			ANTI_PARK = 102,
			POINT_DECREASE_TIME = 103,
			BOMB_CAR = 104,
			DIFFICULTY = 105,
			NONE = 199
		}

		public ConstraintKind ConstraintType
		{
			get{ return (ConstraintKind)type; }
		}

		public Constraint (int value, ConstraintKind type, bool tutorial) : base(value, (int)type, tutorial)
		{
			
		}

		/// <summary>
		/// Value is also set to the first element, so Value and Values[0] agree; an empty array
		/// throws IndexOutOfRangeException here.
		/// </summary>
		public Constraint(int[] values, ConstraintKind type, bool tutorial) : base(values, (int)type, tutorial)
		{
			this.value = values[0];
		}
	}

	public class Bonu : TypeValue
	{
		public enum BonusKind
		{
			NONE = -3,
			ANTI_PARK_DECREASE = 200,
			EXTRA_TIME = 201,
			EXTRA_POINTS = 202,
			ATIVE_ROAD = 203,
			PAINT_CAR = 204,
			EXTRA_COUNTER_BAD_MOVES = 205,
			EXTRA_COUNTER_CAR_BOMBS = 206,
			GARAGE_DIFFICULTY_DECREASE = 207
		}

		public BonusKind BonusType
		{
			get{ return (BonusKind)type; }
		}

		public Bonu (int value, BonusKind type, bool tutorial = false) : base(value, (int)type, tutorial)
		{
			
		}

		/// <summary>
		/// Goes through the base copy constructor, so the copy shares the original's values array
		/// rather than cloning it.
		/// </summary>
		public Bonu(Bonu bonu) : base(bonu)
		{

		}
	}

	public abstract class TypeValue
	{
		protected int value;

		protected int[] values;

		protected int type;

		protected bool tutorial;

		public int Value
		{
			get{ return value; }
		}

		public int[] Values
		{
			get{ return values; }
		}

		public int Type
		{
			get{ return type; }
		}

		public bool Tutorial
		{
			get{ return tutorial; }
		}

		/// <summary>
		/// Every public-facing base constructor chains here, so type and tutorial are always set.
		/// </summary>
		private TypeValue(int type, bool tutorial) 
		{
			this.type = type;
			this.tutorial = tutorial;
		}

		/// <summary>
		/// The values array is left null on this path.
		/// </summary>
		protected TypeValue(int value, int type, bool tutorial) : this(type, tutorial)
		{
			this.value = value;
		}

		/// <summary>
		/// Value stays 0 on this path unless a subclass assigns it, as Constraint does.
		/// </summary>
		protected TypeValue(int[] valueInts, int type, bool tutorial) : this(type, tutorial)
		{
			this.values = valueInts;
		}

		/// <summary>
		/// The copy takes value, values, type and tutorial.
		/// </summary>
		protected TypeValue(TypeValue tv)
		{
			this.value = tv.value;
			this.values = tv.values;
			this.type = tv.type;
			this.tutorial = tv.tutorial;
		}
	}

	private string id;

	private int levelNumber;

	private GameMode gameMode;

	private bool bossLevel;

	private int oneStarPoints;

	private int twoStarPoints;

	private int threeStarPoints;

	private int queueRoadId;

	private float bonusProbablity;

	private int initDifficulty;

	private Dictionary<int, Objective> objectives;

	private Dictionary<int, Constraint> constraints;

	private Dictionary<int, Bonu> bonus;

	private int starsToPassLevel;

	private int starsToFinishLevel;

	public string Id
	{
		get{ return id; }
	}

	public int LevelNumber
	{
		get{ return this.levelNumber; }
	}

	public GameMode GameMode
	{
		get{ return gameMode; }
	}

	public bool BossLevel
	{
		get{ return this.bossLevel; }
	}

	public int OneStarPoints
	{
		get {
			return oneStarPoints;
		}
	}

	public int TwoStarPoints
	{
		get {
			return twoStarPoints;
		}
	}

	public int ThreeStarPoints
	{
		get {
			return threeStarPoints;
		}
	}

	public int QueueRoadId
	{
		get {
			return queueRoadId;
		}
	}

	/// <summary>
	/// Probability to get bonus randomly
	/// </summary>
	public float BonusProbablity
	{
		get {
			return bonusProbablity;
		}
	}

	public int InitDifficulty
	{
		get {
			return initDifficulty;
		}
	}

	private StateLevel state;

	private int starsWinned;

	public StateLevel State
	{
		get { return state; }
		set { this.state = value; }
	}

	public int StarsWinned
	{
		get { return starsWinned; }
		set { this.starsWinned = value; }
	}

	/// <summary>
	/// A new list is built on each call, so adding to or removing from it does not change the
	/// level.
	/// </summary>
	public IList<Objective> Objectives 
	{
		get { 
			List<Objective> res = new List<Objective>();
			res.AddRange(this.objectives.Values);
			return res;
		}
	}

	public IList<Constraint> Constraints 
	{
		get { 
			List<Constraint> res = new List<Constraint>();
			res.AddRange(this.constraints.Values);
			return res;
		}
	}

	/// <summary>
	/// Sorts by kind code ascending; objective and constraint codes never overlap, so the merged
	/// list has no ties.
	/// </summary>
	private static Comparison<TypeValue> comparison = delegate(TypeValue tv1, TypeValue tv2)
	{
		return tv1.Type.CompareTo(tv2.Type);
	};

	public IList<TypeValue> ObjetivesAndConstraints 
	{
		get { 
			List<TypeValue> res = new List<TypeValue>();
			foreach(KeyValuePair<int, Objective> o in this.objectives)
			{
				res.Add(o.Value);
			}
			foreach(KeyValuePair<int, Constraint> c in this.constraints)
			{
				res.Add(c.Value);
			}
			TypeValue[] tv = res.ToArray();
			Array.Sort(tv, comparison);
			return new List<TypeValue>(tv);
		}
	}

	/// <summary>
	/// Returns the live dictionary itself, so changes through it do change the level.
	/// </summary>
	public Dictionary<int, Constraint> ConstraintsDic
	{
		get { return constraints; }
	}

	/// <summary>
	/// False when the kind is absent; true only when it is present and was created with tutorial
	/// set.
	/// </summary>
	public bool ConstainsThisTutorial(Constraint.ConstraintKind type)
	{
		return constraints.ContainsKey((int)type) && constraints[(int)type].Tutorial;
	}

	public IList<Bonu> Bonus 
	{
		get { 
			List<Bonu> res = new List<Bonu>();
			res.AddRange(this.bonus.Values);
			return res;
		}
	}

	/// <summary>
	/// Passing the one-star points and the chosen kind into the first objective means that kind can
	/// never be replaced later, since Add(Objective) ignores duplicates.
	/// </summary>
	private Level (int levelNumber, GameMode mode, bool bossLevel, int oneStarPoints, int twoStarPoints, int threeStarPoints, 
		int queueRoadId, int starsToPassLevel, int starsToFinishLevel, Objective.ObjectiveKind objectiveType, float bonusProbablity, int initDifficulty)
	{
		this.id = ConstructUniqueId(levelNumber, mode);
		this.levelNumber = levelNumber;
		this.gameMode = mode;
		this.bossLevel = bossLevel;
		this.state = StateLevel.LOCKED;
		this.starsWinned = 0;
		this.oneStarPoints = oneStarPoints;
		this.twoStarPoints = twoStarPoints;
		this.threeStarPoints = threeStarPoints;
		this.queueRoadId = queueRoadId;
		this.objectives = new Dictionary<int, Objective>();
		this.constraints = new Dictionary<int, Constraint>();
		this.bonus = new Dictionary<int, Bonu>();
		this.starsToPassLevel = starsToPassLevel;
		this.starsToFinishLevel = starsToFinishLevel;
		this.bonusProbablity = bonusProbablity;
		this.initDifficulty = initDifficulty;
		// Adding first objective to be able to get the stars and the points..
		this.Add(new Objective(oneStarPoints, objectiveType, false));
	}

	/// <summary>
	/// The first objective of a kind wins; a later one of the same kind is silently dropped.
	/// </summary>
	public void Add(Objective o)
	{
		if (!this.objectives.ContainsKey((int)o.ObjectiveType))
		{
			this.objectives.Add((int)o.ObjectiveType, o);
		}
	}

	public Objective Get(Objective.ObjectiveKind t)
	{
		if (this.objectives.ContainsKey((int)t))
		{
			return this.objectives[(int)t];
		}
		return null;
	}

	/// <summary>
	/// As with objectives, the first constraint of a kind is kept and duplicates are ignored.
	/// </summary>
	public void Add(Constraint c)
	{
		if (!this.constraints.ContainsKey((int)c.ConstraintType))
		{
			this.constraints.Add((int)c.ConstraintType, c);
		}
	}

	public Constraint Get(Constraint.ConstraintKind t)
	{
		if (this.constraints.ContainsKey((int)t))
		{
			return this.constraints[(int)t];
		}
		return null;
	}

	/// <summary>
	/// Unlike objectives and constraints, a bonus of an existing kind overwrites the earlier one,
	/// so the last one added wins.
	/// </summary>
	public void Add(Bonu b)
	{
		this.bonus[(int)b.BonusType] = b;
	}

	/// <summary>
	/// A null list throws when enumerated; entries are added in order, so a later duplicate kind
	/// replaces an earlier one.
	/// </summary>
	public void Add(List<Bonu> bonus)
	{
		foreach(Bonu b in bonus)
		{
			this.Add(b);
		}
	}

	public Bonu Get(Bonu.BonusKind t)
	{
		if (bonus.ContainsKey((int)t))
		{
			return bonus[(int)t];
		}
		return null;
	}

	/// <summary>
	/// One star passes a normal level and three finish it; for example, 2 stars gives passed true
	/// and finished false.
	/// </summary>
	public static Level CreateNormalLevel(int levelNumber, GameMode mode, 
		int oneStarPoints, int twoStarPoints, int threeStarPoints, 
		int queueRoadId, float bonusProbablity, int initDifficulty)
	{
		return new Level(levelNumber, mode, false, oneStarPoints, twoStarPoints, threeStarPoints, 
			queueRoadId, 1, 3, Objective.ObjectiveKind.ONE_STAR, bonusProbablity, initDifficulty);
	}

	/// <summary>
	/// All three thresholds get the same points and both pass and finish need 3 stars, so a boss
	/// level is either passed and finished together or neither.
	/// </summary>
	public static Level CreateBossLevel(int levelNumber, GameMode mode,
		int points, int queueRoadId, float bonusProbablity, int initDifficulty)
	{
		return new Level(levelNumber, mode, true, points, points, points, 
			queueRoadId, 3, 3, Objective.ObjectiveKind.THREE_STARS, bonusProbablity, initDifficulty);
	}

	/// <summary>
	/// Compares against starsToPassLevel, which is 1 for normal levels and 3 for boss levels.
	/// </summary>
	public bool CheckIfGameIsPassed(int starsWinned)
	{
		return starsWinned >= this.starsToPassLevel;
	}

	public bool CheckIfGameIsFinished(int starsWinned)
	{
		return starsWinned >= this.starsToFinishLevel;
	}

	/// <summary>
	/// Joins the mode's int value and the level number with a dot; a mode whose int value is 2 with
	/// level 5 gives "2.5".
	/// </summary>
	public static string ConstructUniqueId(int levelNumber, GameMode mode)
	{
		return (int)mode + "." + levelNumber;
	}

	public string ObjectiveText()
	{
		return string.Empty;
	}
}
