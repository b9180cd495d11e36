/*
 * Watches game state, score, timer and shot count every frame, and reports each achievement once
 * when its condition is first met. Start fills a dictionary of per-achievement flags, all set to
 * false. Update tests each condition against GameManager's static values. On a match it calls
 * AchievementManager.ReportAchievement with 100 and then sets the flag, so later frames skip that
 * achievement. The flags live only in this component, so a new instance starts with all of them
 * false again.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementsControl : MonoBehaviour {
	
	/// <summary>
	/// True once an achievement has been reported. Every key that Update reads must be added in
	/// Start, because the dictionary indexer throws for a missing key.
	/// </summary>
	Dictionary<EAchievement, bool> achievements;
	
	// Use this for initialization
	void Start () {
		// Unity runs Start before this component's first Update, so the dictionary exists by the
		// time Update reads it.
		achievements = new Dictionary<EAchievement, bool>();
		
		achievements.Add(EAchievement.StartGame3, false);
		achievements.Add(EAchievement.SeeCredits1, false);
		achievements.Add(EAchievement.Points1, false);
		
		achievements.Add(EAchievement.Points010, false);
		achievements.Add(EAchievement.Points0500, false);
		achievements.Add(EAchievement.Points01000, false);
		achievements.Add(EAchievement.Points02500, false);
		achievements.Add(EAchievement.Points05000, false);
		achievements.Add(EAchievement.Points010000, false);
		
		achievements.Add(EAchievement.Time060, false);
		achievements.Add(EAchievement.Time0120, false);
		achievements.Add(EAchievement.Time0500, false);
		achievements.Add(EAchievement.Time0900, false);
		
		achievements.Add(EAchievement.Shot0100, false);
		achievements.Add(EAchievement.Shot0500, false);
	}
	
	// Update is called once per frame
	void Update () {
		// Each check below is independent and none returns early, so several achievements can be
		// reported in the same frame.
		if(GameManager.GameState == GameStates.Game && !achievements[EAchievement.StartGame3])
		{
			AchievementManager.ReportAchievement(EAchievement.StartGame3, 100);
            achievements[EAchievement.StartGame3] = true;
		}
		
		if(GameManager.GameState == GameStates.Credits && !achievements[EAchievement.SeeCredits1])
		{
			AchievementManager.ReportAchievement(EAchievement.SeeCredits1, 100);
            achievements[EAchievement.SeeCredits1] = true;
		}
		
		// Thresholds are tested with >=, so a score that jumps from 0 to 1200 in one frame reports
		// the 10, 500 and 1000 achievements together in that frame.
		if(GameManager.Score >= 10 && !achievements[EAchievement.Points010])
		{
			AchievementManager.ReportAchievement(EAchievement.Points010, 100);
            achievements[EAchievement.Points010] = true;
		}
		
		if(GameManager.Score >= 500 && !achievements[EAchievement.Points0500])
		{
			AchievementManager.ReportAchievement(EAchievement.Points0500, 100);
            achievements[EAchievement.Points0500] = true;
		}
		
		if(GameManager.Score >= 1000 && !achievements[EAchievement.Points01000])
		{
			AchievementManager.ReportAchievement(EAchievement.Points01000, 100);
            achievements[EAchievement.Points01000] = true;
		}
		
		if(GameManager.Score >= 2500 && !achievements[EAchievement.Points02500])
		{
			AchievementManager.ReportAchievement(EAchievement.Points02500, 100);
            achievements[EAchievement.Points02500] = true;
		}
		
		if(GameManager.Score >= 5000 && !achievements[EAchievement.Points05000])
		{
			AchievementManager.ReportAchievement(EAchievement.Points05000, 100);
            achievements[EAchievement.Points05000] = true;
		}
		
		if(GameManager.Score >= 10000 && !achievements[EAchievement.Points010000])
		{
			AchievementManager.ReportAchievement(EAchievement.Points010000, 100);
            achievements[EAchievement.Points010000] = true;
		}
		
		
		// The timer checks follow the same once-only pattern, each against the threshold written
		// in its own comparison.
		if(GameManager.Timer >= 60 && !achievements[EAchievement.Time060])
		{
			AchievementManager.ReportAchievement(EAchievement.Time060, 100);
            achievements[EAchievement.Time060] = true;
		}
		
		if(GameManager.Timer >= 120 && !achievements[EAchievement.Time0120])
		{
			AchievementManager.ReportAchievement(EAchievement.Time0120, 100);
            achievements[EAchievement.Time0120] = true;
		}
		
		if(GameManager.Timer >= 300 && !achievements[EAchievement.Time0500])
		{
			AchievementManager.ReportAchievement(EAchievement.Time0500, 100);
            achievements[EAchievement.Time0500] = true;
		}
		
		if(GameManager.Timer >= 900 && !achievements[EAchievement.Time0900])
		{
			AchievementManager.ReportAchievement(EAchievement.Time0900, 100);
            achievements[EAchievement.Time0900] = true;
		}
		
		// A shot count that goes from below 100 to 500 or more between two frames reports both
		// shot achievements in the same frame.
		if(GameManager.ShotCount >= 100 && !achievements[EAchievement.Shot0100])
		{
			AchievementManager.ReportAchievement(EAchievement.Shot0100, 100);
            achievements[EAchievement.Shot0100] = true;
		}
		
		if(GameManager.ShotCount >= 500 && !achievements[EAchievement.Shot0500])
		{
			AchievementManager.ReportAchievement(EAchievement.Shot0500, 100);
            achievements[EAchievement.Shot0500] = true;
		}
	}
}
