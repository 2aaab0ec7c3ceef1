/// <summary>
/// Receives task finished and accepted events by id, and task expiry.
/// </summary>
public interface ITask
{
    void OnTaskFinished(uint id);
    void OnTaskAccepted(uint id);
    void OnTaskOverDue();
}
