/// <summary>
/// Receives tutorial actions, each identified by its integer step.
/// </summary>
public interface ITutorial
{
    void OnTutorialAction(int step);
}
