/// <summary>
/// What a parent hands its children while rendering.
/// </summary>
[System.Serializable]
public class UiRenderState
{
    public float mAlpha;

    public UiRenderState(float alpha)
    {
        mAlpha = alpha;
    }
}
