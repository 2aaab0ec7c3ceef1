using UnityEngine;

/// <summary>
/// The 3D car view. It keeps the car, driver and animation it shows; there is no 3D rendering
/// here, so it draws them as a caption.
/// </summary>
[System.Serializable]
public class UiViewportBox : UiControl
{
    private int mCraftId;
    private int mCharacterId;
    private string mAnim;

    public UiViewportBox()
    {
        mAnim = string.Empty;
    }

    public virtual void ShowCraft(int carId)
    {
        mCraftId = carId;
    }

    public virtual void ShowCharacter(int characterId)
    {
        mCharacterId = characterId;
    }

    public virtual void PlayCharacterAnim(ECharacterAnimType anim)
    {
        mAnim = anim.ToString();
    }

    public virtual void Release()
    {
        mCraftId = 0;
        mCharacterId = 0;
        mAnim = string.Empty;
    }

    public virtual void Destroy()
    {
        Release();
        Hide();
    }

    protected override void Draw(UiRenderState renderState)
    {
        if (Event.current.type == EventType.Repaint && mCraftId != 0)
            GUI.Label(GetRect(), "car " + mCraftId + " driver " + mCharacterId + " " + mAnim);
    }
}
