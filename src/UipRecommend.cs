/// <summary>
/// After a lost race, recommends ways to win the race again.
/// </summary>
[System.Serializable]
public class UipRecommend : UiPage
{
    public virtual void ShowRecommend(CareerChildData child)
    {
        Show();
    }
}
