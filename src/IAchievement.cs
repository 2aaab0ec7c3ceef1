/// <summary>
/// Called by AchievementManager when an achievement finishes or is accepted.
/// </summary>
public interface IAchievement
{
    void OnAchieveFinished(uint id);
    void OnAchieveAccepted(uint id);
}
