using UnityEngine;

public class AchievementManager
{
    /// <summary>
    /// Reports the achievement, by its name, with that progress to the platform.
    /// </summary>
    public static void ReportAchievement(EAchievement achievement, double progress)
    {
        Social.ReportProgress(achievement.ToString(), progress, success => { });
    }
}
