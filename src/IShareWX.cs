/// <summary>
/// Receives a notification when a share has finished.
/// </summary>
public interface IShareWX
{
    void OnFinishShare();
}
