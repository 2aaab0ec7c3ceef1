/*
 * Holds the textures set on the component for the _LT and _RB buttons, in four states each, and
 * for the drag button in three states with no disabled one, plus a _Size.
 */
using UnityEngine;

/// <summary>
/// The scroll bar's art.
/// </summary>
[System.Serializable]
public class UiScrollBarPrefab : MonoBehaviour
{
    public Texture2D _LTButtonNormal;
    public Texture2D _LTButtonHover;
    public Texture2D _LTButtonPressed;
    public Texture2D _LTButtonDisable;
    public Texture2D _RBButtonNormal;
    public Texture2D _RBButtonHover;
    public Texture2D _RBButtonPressed;
    public Texture2D _RBButtonDisable;
    public Texture2D _DragButtonNormal;
    public Texture2D _DragButtonHover;
    public Texture2D _DragButtonPressed;
    public UiSize _Size;
}
