/// <summary>
/// The chest page shows how many chests the player has.
/// </summary>
[System.Serializable]
public class UipChest : UiPage
{
    public UiLabel mChestCount;

    public override void CreateChild()
    {
        AddControl(mChestCount);
    }

    protected override void OnShow()
    {
        mChestCount.SetText(PlayerInfoManager.Instance().GetChestCount().ToString());
    }
}
