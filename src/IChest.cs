/// <summary>
/// Notified by ChestManager.RefreshChest, once per registered listener.
/// </summary>
public interface IChest
{
    void OnRefreshChest();
}
