/*
 * A scroll bar control built from three child buttons: one at the left or top end, one at the
 * right or bottom end, and a drag button between them, each sized from the normal texture in
 * _ScrollBarPrefab. Init creates the three buttons and lays them out along the axis chosen by
 * _ScrollType. The span between the two end buttons is kept in _DragButtonRect. MoveSize repeats
 * that layout after a move or resize and dereferences all three buttons, so they must already
 * exist. Draw renders the buttons inside a GUI group, so their positions are relative to the bar.
 */
using System;
using UnityEngine;

[Serializable]
public class UiScrollBar : UiControl
{
	[Serializable]
	public enum EType
	{
		Vertical,
		Horizontal,
	}

	[Serializable]
	public enum EBtnType
	{
		MoveAndDrag,
		SingleDrag,
	}

	public UiScrollBar.EType _ScrollType;
	public int _MinVal;
	public int _MaxVal;
	/// <summary>
	/// The min, max, position and page values are only written by their setters; no code in this
	/// class reads them.
	/// </summary>
	public int _CurPos;
	public int _PageSize;
	public UiScrollBarPrefab _ScrollBarPrefab;
	public UiScrollBar.EBtnType _ScrollBarButtonType;
	/// <summary>
	/// The track between the two end buttons, in bar-local coordinates; the drag button is placed
	/// at its start and the right/bottom button at its far edge.
	/// </summary>
	private UiRect _DragButtonRect;
	private UiButton _LTButton;
	private UiButton _RBButton;
	private UiButton _DragButton;

	public UiScrollBar()
	{
		_ScrollType = UiScrollBar.EType.Vertical;
		_MinVal = 0;
		_MaxVal = 0;
		_CurPos = 0;
		_PageSize = 0;
		_ScrollBarPrefab = null;
		_ScrollBarButtonType = UiScrollBar.EBtnType.MoveAndDrag;
		_DragButtonRect = new UiRect();
		_LTButton = null;
		_RBButton = null;
		_DragButton = null;
	}

	/// <summary>
	/// Copies the rect and each existing button through their own copy constructors, so the copy
	/// does not share buttons with the source; the prefab is assigned by reference.
	/// </summary>
	public UiScrollBar(UiScrollBar other) : base(other)
	{
		_ScrollType = other._ScrollType;
		_MinVal = other._MinVal;
		_MaxVal = other._MaxVal;
		_CurPos = other._CurPos;
		_PageSize = other._PageSize;
		_ScrollBarPrefab = other._ScrollBarPrefab;
		_ScrollBarButtonType = other._ScrollBarButtonType;
		_DragButtonRect = new UiRect(other._DragButtonRect);
		_LTButton = ((other._LTButton != null) ? new UiButton(other._LTButton) : null);
		_RBButton = ((other._RBButton != null) ? new UiButton(other._RBButton) : null);
		_DragButton = ((other._DragButton != null) ? new UiButton(other._DragButton) : null);
	}

	/// <summary>
	/// Needs _ScrollBarPrefab to be non-null; auto-size is turned off so the size taken from the
	/// normal texture is kept, and with no normal texture the button keeps its default size.
	/// </summary>
	private void CreateLeftTopButton()
	{
		_LTButton = new UiButton();
		_LTButton.SetAutoSize(false);
		if (_ScrollBarPrefab._LTButtonNormal)
		{
			_LTButton.SetWidth(_ScrollBarPrefab._LTButtonNormal.width);
			_LTButton.SetHeight(_ScrollBarPrefab._LTButtonNormal.height);
		}
		AddChild(_LTButton);
		_LTButton.Startup(GetParentPage());
		_LTButton.SetTextureNormal(_ScrollBarPrefab._LTButtonNormal);
		_LTButton.SetTextureHover(_ScrollBarPrefab._LTButtonHover);
		_LTButton.SetTexturePressed(_ScrollBarPrefab._LTButtonPressed);
		_LTButton.SetTextureDisable(_ScrollBarPrefab._LTButtonDisable);
	}

	private void CreateRightBottomButton()
	{
		_RBButton = new UiButton();
		_RBButton.SetAutoSize(false);
		if (_ScrollBarPrefab._RBButtonNormal)
		{
			_RBButton.SetWidth(_ScrollBarPrefab._RBButtonNormal.width);
			_RBButton.SetHeight(_ScrollBarPrefab._RBButtonNormal.height);
		}
		AddChild(_RBButton);
		_RBButton.Startup(GetParentPage());
		_RBButton.SetTextureNormal(_ScrollBarPrefab._RBButtonNormal);
		_RBButton.SetTextureHover(_ScrollBarPrefab._RBButtonHover);
		_RBButton.SetTexturePressed(_ScrollBarPrefab._RBButtonPressed);
		_RBButton.SetTextureDisable(_ScrollBarPrefab._RBButtonDisable);
	}

	/// <summary>
	/// Unlike the end buttons, the drag button gets no disabled texture.
	/// </summary>
	private void CreateDragButton()
	{
		_DragButton = new UiButton();
		_DragButton.SetAutoSize(false);
		if (_ScrollBarPrefab._DragButtonNormal)
		{
			_DragButton.SetWidth(_ScrollBarPrefab._DragButtonNormal.width);
			_DragButton.SetHeight(_ScrollBarPrefab._DragButtonNormal.height);
		}
		AddChild(_DragButton);
		_DragButton.Startup(GetParentPage());
		_DragButton.SetTextureNormal(_ScrollBarPrefab._DragButtonNormal);
		_DragButton.SetTextureHover(_ScrollBarPrefab._DragButtonHover);
		_DragButton.SetTexturePressed(_ScrollBarPrefab._DragButtonPressed);
	}

	/// <summary>
	/// Length comes from the control's current size, while thickness is then set from the prefab.
	/// Example, vertical, height 200, end buttons 16 high each: the track starts at y 16 and is 200
	/// - 16 - 16 = 168 tall.
	/// </summary>
	public override void Init()
	{
		this.CreateLeftTopButton();
		this.CreateRightBottomButton();
		this.CreateDragButton();
		if (_ScrollType == UiScrollBar.EType.Vertical)
		{
			_DragButtonRect.x = 0;
			_DragButtonRect.y = (int)_LTButton.GetHeight();
			_DragButtonRect.width = (int)_DragButton.GetWidth();
			_DragButtonRect.height = (int)(GetHeight() - _LTButton.GetHeight() - _RBButton.GetHeight());
			_LTButton.SetPos(0f, 0f);
			_RBButton.SetPos(0f, _DragButtonRect.GetBottom());
			_DragButton.SetPos(0f, _DragButtonRect.y);
			SetWidth(_ScrollBarPrefab._Size.width);
		}
		else
		{
			_DragButtonRect.x = (int)_LTButton.GetWidth();
			_DragButtonRect.y = 0;
			_DragButtonRect.width = (int)(GetWidth() - _LTButton.GetWidth() - _RBButton.GetWidth());
			_DragButtonRect.height = (int)_DragButton.GetHeight();
			_LTButton.SetPos(0f, 0f);
			_RBButton.SetPos(_DragButtonRect.GetRight(), 0f);
			_DragButton.SetPos(_DragButtonRect.x, 0f);
			SetHeight(_ScrollBarPrefab._Size.height);
		}
	}

	/// <summary>
	/// Events other than repaint, mouse down, up, drag and ignore return early, so the buttons
	/// never see them.
	/// </summary>
	protected override void Draw(UiRenderState renderState)
	{
		if (Event.current.type != EventType.Repaint && Event.current.type != EventType.MouseDown && Event.current.type != EventType.MouseUp && Event.current.type != EventType.MouseDrag && Event.current.type != EventType.Ignore)
		{
			return;
		}
		GUI.BeginGroup(GetRect());
		if (_LTButton != null)
		{
			_LTButton.Render(renderState);
		}
		if (_RBButton != null)
		{
			_RBButton.Render(renderState);
		}
		if (_DragButton != null)
		{
			_DragButton.Render(renderState);
		}
		GUI.EndGroup();
	}

	public virtual void SetMin(int val)
	{
		_MinVal = val;
	}

	public virtual void SetMax(int val)
	{
		_MaxVal = val;
	}

	public virtual void SetPos(int val)
	{
		_CurPos = val;
	}

	public virtual void SetPage(int val)
	{
		_PageSize = val;
	}

	/// <summary>
	/// A vertical bar ignores the width argument and a horizontal bar ignores the height, taking
	/// that thickness from the prefab when one is set; UiScrollCtrl passes -1 for the ignored
	/// value.
	/// </summary>
	public virtual void MoveSize(int x, int y, int width, int height)
	{
		if (_ScrollType == UiScrollBar.EType.Vertical)
		{
			SetX(x);
			SetY(y);
			if (_ScrollBarPrefab)
			{
				SetWidth(_ScrollBarPrefab._Size.width);
			}
			SetHeight(height);
			// Same layout steps as Init, recomputed from the new size.
			_DragButtonRect.x = 0;
			_DragButtonRect.y = (int)_LTButton.GetHeight();
			_DragButtonRect.width = (int)_DragButton.GetWidth();
			_DragButtonRect.height = (int)(GetHeight() - _LTButton.GetHeight() - _RBButton.GetHeight());
			_LTButton.SetPos(0f, 0f);
			_RBButton.SetPos(0f, _DragButtonRect.GetBottom());
			_DragButton.SetPos(0f, _DragButtonRect.y);
		}
		else
		{
			SetX(x);
			SetY(y);
			SetWidth(width);
			if (_ScrollBarPrefab)
			{
				SetHeight(_ScrollBarPrefab._Size.height);
			}
			_DragButtonRect.x = (int)_LTButton.GetWidth();
			_DragButtonRect.y = 0;
			_DragButtonRect.width = (int)(GetWidth() - _LTButton.GetWidth() - _RBButton.GetWidth());
			_DragButtonRect.height = (int)_DragButton.GetHeight();
			_LTButton.SetPos(0f, 0f);
			_RBButton.SetPos(_DragButtonRect.GetRight(), 0f);
			_DragButton.SetPos(_DragButtonRect.x, 0f);
		}
	}

	/// <summary>
	/// No per-frame work.
	/// </summary>
	public override void Main()
	{
	}
}
