/*
 * Reports progress to the active social platform and opens its achievement and leaderboard
 * screens, all through static calls. After a level, the player's total stars are compared with
 * four medal thresholds, and each threshold reached is reported as an achievement before the total
 * points are posted to one leaderboard. Apart from the incremental report, each report and screen
 * call first checks that the local user is authenticated and otherwise does nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RemoteUser : System.Object {

	/// <summary>
	/// Star totals at or above which each medal is reported; a total of 150 reaches the noob,
	/// bronze and silver medals but not gold.
	/// </summary>
	private static int starsNoobMedal = 1 ;
	private static int starsBronzeMedal = 50 ;
	private static int starsSilverMedal = 150 ;
	private static int starsGoldMedal = 300 ;

	/// <summary>
	/// Platform identifiers for the leaderboard and achievements, passed as-is to the Social calls.
	/// </summary>
	private static String leaderboardTotalPoints ="LEADERBOARD_ID_TOTAL_POINTS" ;

	private static String achivementNoobMedal = "ACHIEVEMENT_ID_NOOB_MEDAL";
	private static String achivementBronzeMedal = "ACHIEVEMENT_ID_BRONZE_MEDAL";
	private static String achivementSilverMedal = "ACHIEVEMENT_ID_SILVER_MEDAL" ;
	private static String achivementGoldMedal = "ACHIEVEMENT_ID_GOLD_MEDAL";
	private static String achivementDeveloperFlag = "ACHIEVEMENT_ID_DEVELOPER_FLAG";


	public static Sprite GetImage(){
		if (Social.localUser.authenticated) {
			Texture2D userPhoto = Social.localUser.image;
			if (userPhoto != null) {
				// The sprite covers the whole texture, with its pivot at the centre.
				Sprite profile = Sprite.Create (userPhoto, new Rect (0f, 0f, userPhoto.width, userPhoto.height), new Vector2 (0.5f, 0.5f));
				return profile;
			}
		}
		return null;
	}

	public static void ReportLevelPlayed(LevelPlayed gamePlayed, int starsWinnedTotal, int totalPoints) {
		// Reached medals are reported again after every level, not only when first reached.
		CheckIfIsMedalAcievment (achivementNoobMedal, starsWinnedTotal, starsNoobMedal);
		CheckIfIsMedalAcievment (achivementBronzeMedal, starsWinnedTotal, starsBronzeMedal);
		CheckIfIsMedalAcievment (achivementSilverMedal, starsWinnedTotal, starsSilverMedal);
		CheckIfIsMedalAcievment (achivementGoldMedal, starsWinnedTotal, starsGoldMedal);

		ReportLeaderboardScore (leaderboardTotalPoints, totalPoints);
	}

	public static void ReportLast3Directions(List<Direction> lastDirections){
		// Only a list of exactly three entries in the order LEFT, RIGHT, DOWN unlocks the
		// developer-flag achievement.
		if (lastDirections.Count == 3 && lastDirections [0] == Direction.LEFT && lastDirections [1] == Direction.RIGHT && lastDirections [2] == Direction.DOWN) {
			ReportDeveloperFlag();
		}
	}

	public static void ShowAchievementsUI() {
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		} 
	}

	private static void ReportDeveloperFlag() {
		ReportAchievement (achivementDeveloperFlag);
	}

	private static void CheckIfIsMedalAcievment(String achievementID, int starsWinned, int starsNeeded) {
		if (starsWinned >= starsNeeded) {
			ReportAchievement (achievementID);
		}
	}

	private static void ReportIncrementalAchievement(String achievementID, int steps){
		Debug.Log ("ReportIncrementalAchievement");
		// Adds steps through the Play Games platform directly and logs the outcome in its
		// callback.
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement (achievementID, steps, (bool success) => {
			Debug.Log ("Acievement Reported:" + success + "  " + achievementID + "   Steps:"+ steps);
		} );
	}

	private static void ReportAchievement(String achievementID) {
		ReportAchievement (achievementID, 100);
	}

	private static void ReportAchievement(String achievementID, double progress) {
		if (Social.localUser.authenticated) {
			Social.ReportProgress (achievementID, 1, (bool success) => {	});
		} 
	}

	private static void ReportLeaderboardScore(String leaderboardID, int score){
		if (Social.localUser.authenticated) {
			// The result callback is empty, so a failed score report goes unnoticed.
			Social.ReportScore (score, leaderboardID, (bool success) => {
			} );
		} 
	}


	public static void ShowLeaderboardUITotalPoints() {
		ShowLeaderboardUI(leaderboardTotalPoints);
	}

	private static void ShowLeaderboardUI(String leaderboardID) {
		// Social.Active is cast to the Play Games platform to open one named leaderboard; the cast
		// throws InvalidCastException if another platform is active.
		if (Social.localUser.authenticated) {
			((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI (leaderboardID);
		} 
	}

}
