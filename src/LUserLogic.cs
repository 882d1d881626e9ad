/*
 * Keeps the logged-in user in a MonoBehaviour singleton and applies game events to that user.
 * Awake keeps the first instance alive across scenes, destroys duplicates and logs in with the
 * first stored user, creating one if none exist. AutheticateLocal with a Google id can switch to a
 * matching user or create one. Each change is made on the in-memory LUser and then written with
 * LUserDataAccess.UpdateUser. The static helpers reach the user through Instance().UserLogged, so
 * they need Awake to have run and a user to be logged in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class LUserLogic : MonoBehaviour
{
	public BonusToolsReward bonusToolsReward;
	public static string INVALID_GOOGLE_ID="INVALID_GOOGLE_ID";
	public static string DEFAULT_USERNAME="User";
	private LUser userLogged;
	private static LUserLogic lUserLogic;

	private LUserLogic ()
	{
	}

	public LUser UserLogged { 
		get {
			return userLogged;
		}
	}
	public bool IsUserLogged { 
		get {
			return userLogged!=null;
		}
	}
	public LUser CreateUser(string username,string googleId){
		LUserDataAccess userDataAccess = LUserDataAccess.Instance ();
		GlobalConfiguration gConfiguration = GlobalConfiguration.Instance ();
		// LUserSerializable appends the id to the name; for example "User" with id 0 is stored as
		// "User 0".
		LUser user = userDataAccess.CreateUser (username, googleId, gConfiguration.DefaultConfiguration);
		return user;
	}

	public void AutheticateLocal(string googleUsername, string googleId){
		LUserDataAccess userDataAccess = LUserDataAccess.Instance ();
		userLogged=null;
		userLogged = userDataAccess.SearchUserByGooglePlusId (googleId);
		if (userLogged == null) {
			// When exactly one user is stored and it still has the placeholder id, that user is
			// taken over: it is renamed and linked to the Google id and keeps its progress.
			// Otherwise a new user is created.
			if(userDataAccess.UsersNumber==1){
				userLogged=userDataAccess.GetFirstUser();
				if(INVALID_GOOGLE_ID.Equals(userLogged.GoogleId)){
					userLogged.Name=googleUsername;
					userLogged.GoogleId=googleId;
					userDataAccess.UpdateUser(userLogged);
				} else{
					userLogged=CreateUser(googleUsername,googleId);
				}
			}else{
				userLogged=CreateUser(googleUsername,googleId);
			}
		}
		Debug.Log ("User Authetucated Google +"+userLogged.ToString());
		Debug.Log ("User Authetucated Google +"+userLogged.ToStringLevels());
	}

	public void AutheticateLocal(){
		LUserDataAccess userDataAccess = LUserDataAccess.Instance ();
		userLogged=null;
		if (userDataAccess.UsersNumber==0) {
			userLogged=CreateUser(DEFAULT_USERNAME,INVALID_GOOGLE_ID);
		} else{			
			userLogged=userDataAccess.GetFirstUser();
		}
		Debug.Log ("User Authetucated"+userLogged.ToString());
		Debug.Log ("User Authetucated"+userLogged.ToStringLevels());
	}

	public void ReportLevelPlayed(LevelPlayed levelPlayed, out Dictionary<int,BonusToolLUser> bonusToolsWinned){
		LUserDataAccess userDataAccess = LUserDataAccess.Instance ();
		bool passed=levelPlayed.passed;
		bonusToolsWinned=new Dictionary<int, BonusToolLUser>();
		if (IsUserLogged) {
			int timesPlayed=0;
			int timesWinned=0;
			// Merges this run with any stored record. Example: stored 500 points, 2 stars, passed;
			// this run 600 points, 1 star, failed. The result is 600 points, max(1,2)=2 stars and
			// passed true.
			int maxScore=levelPlayed.points;
			int starsWinned=levelPlayed.starsWinned;
			if(UserLogged.Levels.ContainsKey(levelPlayed.level.Id)){
				LevelPlayedLUser lpOld = UserLogged.Levels[levelPlayed.level.Id];
				timesPlayed=lpOld.TimesPlayed;
				timesWinned=lpOld.TimesWinned;
				// When the new score is lower, the stored score, stars and passed flag are kept
				// together.
				if(levelPlayed.points<lpOld.MaxScore){
					maxScore=lpOld.MaxScore;
					starsWinned=lpOld.StarsWinned;
					passed=lpOld.Passed;
				}
				passed=passed||lpOld.Passed;
				starsWinned=Mathf.Max(starsWinned,lpOld.StarsWinned);
			}
			// Counts a win from this run's own result, not from the merged flag.
			timesWinned+=levelPlayed.passed?1:0;
			userLogged.SetLevelPlayed(levelPlayed.level.Id,(int)levelPlayed.level.GameMode,levelPlayed.level.LevelNumber,maxScore,passed,starsWinned,timesPlayed+1,timesWinned);
			userDataAccess.UpdateUser(UserLogged);
			// Both counters already include this run, so a count of exactly 1 means this is the
			// first time.
			levelPlayed.firstTimeLevelPlayed=IsPlayedOnTime(levelPlayed.level.Id);
			levelPlayed.firstTimeLevelWinned=IsWinnedOnTime(levelPlayed.level.Id) && levelPlayed.passed;
			levelPlayed.gameCompleted=IsGameCompleted(levelPlayed.level.GameMode);
			// Without a reward instance, the out dictionary stays empty.
			if(BonusToolsReward.Instance()!=null){
				bonusToolsWinned=BonusToolsReward.Instance().CalculateReward(levelPlayed);
				// Rewards use worker=false, so they do not count toward the daily worker limit;
				// each tool is saved separately.
				AddBonusTools(bonusToolsWinned);
			}
			if(UserLogged.Levels.ContainsKey(levelPlayed.level.Id)){
				LevelPlayedLUser teste = UserLogged.Levels[levelPlayed.level.Id];
				Debug.Log("Score Reported \n"+teste.ToString());
			}
		}
	}
	
	
	/// <summary>
	/// True only when the highest passed level number in mode equals the number of adventure
	/// levels.
	/// </summary>
	public static bool IsGameCompleted(GameMode mode){
		int levelsOfSPAdventure = LevelsDataAccess.GetSPAdventureLevelsList().Count;
		int levelPlayed = Instance().UserLogged.GetProgressOnMode((int)mode);
		return levelPlayed==levelsOfSPAdventure;
	}
		
	public static bool IsWinnedOnTime(string levelId){
		LUser user = Instance().UserLogged;
		if (user.Levels.ContainsKey (levelId)) {
			LevelPlayedLUser levelPlayed=user.Levels[levelId];
			return levelPlayed.TimesWinned==1;
		}
		return false;
	}
	public static bool IsPlayedOnTime(string levelId){
		LUser user = Instance().UserLogged;
		if (user.Levels.ContainsKey (levelId)) {
			LevelPlayedLUser levelPlayed=user.Levels[levelId];
			return levelPlayed.TimesPlayed==1;
		}
		return false;
	}
	public LevelPlayedLUser GetLevelPlayed(string levelId){
		if (IsUserLogged) {
			// Throws KeyNotFoundException if the level has no record.
			return UserLogged.Levels[levelId];
		}
		return null;
	}
	
	public static IList<Level> GetLevelsPlayedOnAdventure(){
		int levelReached = Instance().UserLogged.GetProgressOnMode((int)GameMode.SP_ADVENTURE);
		Dictionary<string,LevelPlayedLUser> levelSPlayed = Instance().UserLogged.Levels;
		IList<Level> levelList = LevelsDataAccess.GetSPAdventureLevelsList();
		//tem que ter essa linha aqui, porque quando eu vou testar tenho que adicionar niveis no levelList para testar se consegue avancar

		Debug.Log ("Levels Passed on Adventure: " + levelReached);
		// Treats progress as the count of leading levels in the list. Example: progress 3 of 10
		// marks indexes 0–2 as passed and unlocks index 3. Each of those levels needs a record in
		// Levels or the lookup throws.
		for(int i=0;i<levelReached;i++){
			if(i>=levelList.Count){
				break;
			}
			levelList[i].State=Level.StateLevel.PASSED;
			levelList[i].StarsWinned=levelSPlayed[levelList[i].Id].StarsWinned;
		}
		//libera uma nivel a mais para o usuario poder jogar
		if(levelReached<levelList.Count){
			levelList[levelReached].State=Level.StateLevel.UNLOCKED;
		}
		return levelList;
	}
	public static int GetProgressOnModeAdventure(){
		int levelReached = Instance().UserLogged.GetProgressOnMode((int)GameMode.SP_ADVENTURE);
		return levelReached;
	}
	public static Dictionary<int,BonusToolLUser> GetBonusTools(){
		return Instance().UserLogged.BonusTools;
	}
	public static int GetQuantityOfBonusToolsWinnedToday(){
		return Instance().UserLogged.QuantityBonusToolWinnedToday;
	}
	public static void AddBonusTool(int bonusType, bool worker, int quantity){
		LUser user = Instance().UserLogged;
		// A type the user lacks counts as 0.
		int quantityOld = user.BonusTools.ContainsKey(bonusType)?user.BonusTools[bonusType].Quantity:0;
		user.SetBonusTool(bonusType,quantityOld+quantity);
		// Only worker gifts count toward the daily total.
		if (worker) {
			user.AddQtToBonusToolWinnedToday (quantity);
		}
		LUserDataAccess.Instance().UpdateUser(user);
	}
	public static void AddBonusTools(Dictionary<int,BonusToolLUser> bonusToolsDic){
		List<BonusToolLUser> bonusTools = new List<BonusToolLUser> ();
		bonusTools.AddRange(bonusToolsDic.Values);
		foreach (BonusToolLUser bt in bonusTools) {
			AddBonusTool(bt.BonusType,false,bt.Quantity);
		}
	}
	
	/// <summary>
	/// Takes away one tool and saves only when the user holds at least one; returns false
	/// otherwise.
	/// </summary>
	public static bool RemoveBonusTool(int bonusType){
		LUser user = Instance().UserLogged;
		bool hasBonusTool=HasBonusTool(bonusType);
		if(hasBonusTool){
			int quantityOld = user.BonusTools.ContainsKey(bonusType)?user.BonusTools[bonusType].Quantity:0;
			user.SetBonusTool(bonusType,quantityOld-1);
			LUserDataAccess.Instance().UpdateUser(user);
		}
		return hasBonusTool;
	}
	
	public static bool HasBonusTool(int bonusType){
		LUser user = Instance().UserLogged;
		int quantityOld = user.BonusTools.ContainsKey(bonusType)?user.BonusTools[bonusType].Quantity:0;
		return quantityOld>0;
	}
	
	public static string GetName(){
		return Instance().UserLogged.Name;
	}
	public static int GetTotalStarsWinned(){
		return Instance().UserLogged.GetTotalStarsWinned();
	}
	public static int GetTotalPoints(){
		return Instance().UserLogged.GetTotalPoints();
	}
	public static void SetConfiguration(GlobalConfiguration.ConfigurationType configuration, object value){
		LUser user = Instance().UserLogged;	
		user.SetConfiguration ((int)configuration, value);
		LUserDataAccess.Instance().UpdateUser(user);
	}
	public static bool GetBoolConfiguration(GlobalConfiguration.ConfigurationType configuration){
		return GetConfiguration<bool>(configuration);
	}
	public static int GetIntConfiguration(GlobalConfiguration.ConfigurationType configuration){
		return GetConfiguration<int>(configuration);
	}
	public static SystemLanguage GetSystemLanguageConfiguration(GlobalConfiguration.ConfigurationType configuration){
		return GetConfiguration<SystemLanguage>(configuration);
	}
	
	public static object GetObjectConfiguration(GlobalConfiguration.ConfigurationType configuration){
		return GetConfiguration<object>(configuration);
	}
	private static T GetConfiguration<T>(GlobalConfiguration.ConfigurationType configuration){
		LUser user = Instance().UserLogged;	
		// The unboxing cast throws InvalidCastException unless the stored value is exactly of type
		// T; a missing key throws KeyNotFoundException.
		return (T)user.GetConfiguration ((int)configuration);
	}
	
	
	public static void DeleteAllUsers(){
		LUserDataAccess userDataAccess = LUserDataAccess.Instance ();
		userDataAccess.DeleteAllUsers ();
		// Leaves no user logged in, so the static helpers fail until someone authenticates again.
		Instance ().userLogged = null;
	}
	public static LUserLogic Instance(){
		// Null until some instance's Awake has run.
		return lUserLogic;
	}

	void Awake () {
		if (lUserLogic == null) {
			lUserLogic = this;
			DontDestroyOnLoad (gameObject);
			// Logs in during Awake, so a user exists as soon as the singleton does.
			AutheticateLocal();
			Debug.Log("New - Dont destro this on load: "+gameObject.GetHashCode());
		} else if (lUserLogic != this) {
			Destroy(gameObject);
			Debug.Log("Destroy this: "+gameObject.GetHashCode());
		}
	}
}
