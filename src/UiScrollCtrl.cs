/*
 * A scrollable viewport. It keeps a content size and a view offset into that content. Depending on
 * the show mode and whether the content fits, it creates or deletes vertical and horizontal
 * UiScrollBar children. It draws the content shifted by the offset through the overridable
 * DrawContain. The line, page, edge and ScrollToView methods compute a target offset and pass it
 * to SetScrollOffset, which clamps it with AdjustScrollOffset and copies it to the visible bars.
 * Line and page steps come from SetScrollLine and SetScrollPage, which SetContainSize resets to
 * their defaults.
 */
using System;
using UnityEngine;

[Serializable]
public class UiScrollCtrl : UiControl
{
	[Serializable]
	public enum EShowType
	{
		None,
		Vertical,
		Horizontal,
		Both,
	}

	[Serializable]
	public enum EScrollType
	{
		Vert,
		Horz,
	}

	[Serializable]
	public enum EScrollCode
	{
		TopOrLeft,
		BottomOrRight,
		LineUpOrLeft,
		LineDownOrRight,
		PageUpOrLeft,
		PageDownOrRight,
	}

	/// <summary>
	/// Full size of the scrolled content; offsets are clamped against it minus the client size.
	/// </summary>
	public UiSize _ContainSize;
	public UiScrollCtrl.EShowType _ScrollBarShowType;
	/// <summary>
	/// When set, the matching bar stays shown even if the content fits.
	/// </summary>
	public bool _AlwaysShowVerticalBar;
	public bool _AlwaysShowHorizontalBar;
	public UiScrollBarPrefab _VerticalBarPrefab;
	public UiScrollBarPrefab _HorizontalBarPrefab;
	private UiRect _ClientRect;
	private UiScrollBar _VerticalScroll;
	private UiScrollBar _HorizontalScroll;
	/// <summary>
	/// Current scroll position; after SetScrollOffset each axis lies between 0 and the larger of 0
	/// and content minus client size.
	/// </summary>
	private UiOffset _ViewOffset;
	/// <summary>
	/// Per-axis step sizes used by the line and page scroll methods; both stay 0 until
	/// SetScrollLine or SetScrollPage runs.
	/// </summary>
	private UiSize _SizeLine;
	private UiSize _SizePage;

	public UiScrollCtrl()
	{
		_ScrollBarShowType = UiScrollCtrl.EShowType.Both;
		_AlwaysShowVerticalBar = false;
		_AlwaysShowHorizontalBar = false;
		_VerticalBarPrefab = null;
		_HorizontalBarPrefab = null;
		_ClientRect = new UiRect();
		_VerticalScroll = null;
		_HorizontalScroll = null;
		if (_ViewOffset == null)
		{
			_ViewOffset = new UiOffset(0, 0);
		}
		if (_SizeLine == null)
		{
			_SizeLine = new UiSize(0, 0);
		}
		if (_SizePage == null)
		{
			_SizePage = new UiSize(0, 0);
		}
	}

	/// <summary>
	/// Copies the sizes, rect, offset and any bars into new objects; the prefabs are assigned by
	/// reference.
	/// </summary>
	public UiScrollCtrl(UiScrollCtrl other) : base(other)
	{
		_ContainSize = new UiSize(other._ContainSize);
		_ScrollBarShowType = other._ScrollBarShowType;
		_AlwaysShowVerticalBar = other._AlwaysShowVerticalBar;
		_AlwaysShowHorizontalBar = other._AlwaysShowHorizontalBar;
		_VerticalBarPrefab = other._VerticalBarPrefab;
		_HorizontalBarPrefab = other._HorizontalBarPrefab;
		_ClientRect = new UiRect(other._ClientRect);
		_VerticalScroll = ((other._VerticalScroll != null) ? new UiScrollBar(other._VerticalScroll) : null);
		_HorizontalScroll = ((other._HorizontalScroll != null) ? new UiScrollBar(other._HorizontalScroll) : null);
		_ViewOffset = new UiOffset(other._ViewOffset);
		_SizeLine = new UiSize(other._SizeLine);
		_SizePage = new UiSize(other._SizePage);
	}

	/// <summary>
	/// No children are made up front; the bars are created on demand by PlaceScrollBar.
	/// </summary>
	public override void CreateChild()
	{
	}

	/// <summary>
	/// Bar visibility is decided from the offset and content size held at this moment.
	/// </summary>
	public override void Init()
	{
		this.PlaceScrollBar();
	}

	protected override void Draw(UiRenderState renderState)
	{
		if (Event.current.type != EventType.Repaint && Event.current.type != EventType.MouseDown && Event.current.type != EventType.MouseUp && Event.current.type != EventType.MouseDrag && Event.current.type != EventType.Ignore)
		{
			return;
		}
		GUI.BeginGroup(GetRect());
		if (_VerticalScroll != null)
		{
			_VerticalScroll.Render(renderState);
		}
		if (_HorizontalScroll != null)
		{
			_HorizontalScroll.Render(renderState);
		}
		UiSize clientSize = this.GetClientSize();
		// The inner group starts at minus the offset, so content drawn at content coordinates
		// (offset.x, offset.y) lands at the top-left. Its size stops at the client edge, so
		// content is clipped before the bars. Example: offset (30, 50) with a 180x100 client gives
		// the rect (-30, -50, 210, 150).
		GUI.BeginGroup(new Rect(-_ViewOffset.x, -_ViewOffset.y, _ViewOffset.x + clientSize.width, _ViewOffset.y + clientSize.height));
		this.DrawContain(renderState);
		GUI.EndGroup();
		GUI.EndGroup();
	}

	protected virtual void DrawContain(UiRenderState renderState)
	{
	}

	/// <summary>
	/// Control size minus the thickness of each visible bar. Example: a 200x150 control with a
	/// visible 16-wide vertical bar gives 184x150.
	/// </summary>
	protected virtual UiSize GetClientSize()
	{
		UiSize result = new UiSize((int)GetWidth(), (int)GetHeight());
		if (_VerticalScroll != null && _VerticalScroll.IsVisible())
		{
			result.width -= (int)_VerticalScroll.GetWidth();
		}
		if (_HorizontalScroll != null && _HorizontalScroll.IsVisible())
		{
			result.height -= (int)_HorizontalScroll.GetHeight();
		}
		return result;
	}

	/// <summary>
	/// Same reduction as GetClientSize, but it starts from GetUiRect, so it keeps whatever position
	/// that rect carries.
	/// </summary>
	protected virtual UiRect GetClientRect()
	{
		UiRect uiRect = GetUiRect();
		if (_VerticalScroll != null && _VerticalScroll.IsVisible())
		{
			uiRect.width -= (int)_VerticalScroll.GetWidth();
		}
		if (_HorizontalScroll != null && _HorizontalScroll.IsVisible())
		{
			uiRect.height -= (int)_HorizontalScroll.GetHeight();
		}
		return uiRect;
	}

	/// <summary>
	/// A val of 0 picks a default of max / div, raised to at least 1; a val above max is capped at
	/// max; negative values pass unchanged. Example: div 100 with max 250 gives 2, with max 50
	/// gives 1, and val 300 with max 250 gives 250.
	/// </summary>
	protected static int CalcLineOrPage(int val, int max, int div)
	{
		if (val == 0)
		{
			val = max / div;
			if (val < 1)
			{
				val = 1;
			}
		}
		else if (val > max)
		{
			val = max;
		}
		return val;
	}

	/// <summary>
	/// Clamps the offset in place and reports whether it changed. Example: content 500 tall, client
	/// 150 tall, so maxY is 350; y 400 becomes 350 and y -10 becomes 0. If content is shorter than
	/// the client, maxY is negative and y becomes 0.
	/// </summary>
	protected virtual bool AdjustScrollOffset(UiOffset offset)
	{
		int x = offset.x;
		int y = offset.y;
		UiSize clientSize = this.GetClientSize();
		int maxX = _ContainSize.GetWidth() - clientSize.GetWidth();
		if (offset.x > maxX)
		{
			offset.x = ((maxX >= 0) ? maxX : 0);
		}
		else if (offset.x < 0)
		{
			offset.x = 0;
		}
		int maxY = _ContainSize.GetHeight() - clientSize.GetHeight();
		if (offset.y > maxY)
		{
			offset.y = ((maxY >= 0) ? maxY : 0);
		}
		else if (offset.y < 0)
		{
			offset.y = 0;
		}
		return offset.x != x || offset.y != y;
	}

	/// <summary>
	/// The limit uses the client rect's right or bottom edge, not its width or height. The call
	/// does nothing when the content fits. A positive delta means moving toward the start; delta is
	/// only used to skip a call when nothing would move, and SetScrollOffset clamps again.
	/// </summary>
	protected virtual void DoScroll(UiScrollCtrl.EScrollType type, UiScrollCtrl.EScrollCode scrollCode, int cxyOffset, int cxySizeContain, int cxySizePage, int cxySizeLine)
	{
		UiRect clientRect = this.GetClientRect();
		int clientEnd = (type != UiScrollCtrl.EScrollType.Vert) ? clientRect.GetRight() : clientRect.GetBottom();
		int maxOffset = cxySizeContain - clientEnd;
		if (maxOffset < 0)
		{
			return;
		}
		int delta = 0;
		if (scrollCode == UiScrollCtrl.EScrollCode.TopOrLeft)
		{
			delta = cxyOffset;
			cxyOffset = 0;
		}
		else if (scrollCode == UiScrollCtrl.EScrollCode.BottomOrRight)
		{
			delta = cxyOffset - maxOffset;
			cxyOffset = maxOffset;
		}
		else if (scrollCode == UiScrollCtrl.EScrollCode.LineUpOrLeft)
		{
			if (cxyOffset >= cxySizeLine)
			{
				delta = cxySizeLine;
				cxyOffset -= cxySizeLine;
			}
			else
			{
				delta = cxyOffset;
				cxyOffset = 0;
			}
		}
		else if (scrollCode == UiScrollCtrl.EScrollCode.LineDownOrRight)
		{
			if (cxyOffset < maxOffset - cxySizeLine)
			{
				delta = -cxySizeLine;
				cxyOffset += cxySizeLine;
			}
			else
			{
				delta = cxyOffset - maxOffset;
				cxyOffset = maxOffset;
			}
		}
		else if (scrollCode == UiScrollCtrl.EScrollCode.PageUpOrLeft)
		{
			if (cxyOffset >= cxySizePage)
			{
				delta = cxySizePage;
				cxyOffset -= cxySizePage;
			}
			else
			{
				delta = cxyOffset;
				cxyOffset = 0;
			}
		}
		else if (scrollCode == UiScrollCtrl.EScrollCode.PageDownOrRight)
		{
			if (cxyOffset < maxOffset - cxySizePage)
			{
				delta = -cxySizePage;
				cxyOffset += cxySizePage;
			}
			else
			{
				delta = cxyOffset - maxOffset;
				cxyOffset = maxOffset;
			}
		}
		if (delta != 0)
		{
			if (type == UiScrollCtrl.EScrollType.Vert)
			{
				this.SetScrollOffset(_ViewOffset.x, cxyOffset);
			}
			else
			{
				this.SetScrollOffset(cxyOffset, _ViewOffset.y);
			}
		}
	}

	/// <summary>
	/// Returns early when the bar exists, so PlaceScrollBar can call it on every pass.
	/// </summary>
	protected virtual void CreateVerticalBar()
	{
		if (_VerticalScroll != null)
		{
			return;
		}
		_VerticalScroll = new UiScrollBar();
		_VerticalScroll._ScrollType = UiScrollBar.EType.Vertical;
		_VerticalScroll._ScrollBarPrefab = _VerticalBarPrefab;
		_VerticalScroll.Startup(GetParentPage());
		AddChild(_VerticalScroll);
	}

	/// <summary>
	/// Expects a bar to exist, as PlaceScrollBar checks first; clearing the field stops
	/// GetClientSize and GetClientRect from subtracting the bar.
	/// </summary>
	protected virtual void DeleteVerticalBar()
	{
		_VerticalScroll.Hide();
		DeleteChild(_VerticalScroll);
		_VerticalScroll = null;
	}

	protected virtual void CreateHorizontalBar()
	{
		if (_HorizontalScroll != null)
		{
			return;
		}
		_HorizontalScroll = new UiScrollBar();
		_HorizontalScroll._ScrollType = UiScrollBar.EType.Horizontal;
		_HorizontalScroll._ScrollBarPrefab = _HorizontalBarPrefab;
		_HorizontalScroll.Startup(GetParentPage());
		AddChild(_HorizontalScroll);
	}

	protected virtual void DeleteHorizontalBar()
	{
		_HorizontalScroll.Hide();
		DeleteChild(_HorizontalScroll);
		_HorizontalScroll = null;
	}

	/// <summary>
	/// A bar not forced on is hidden when the offset is 0 and the content fits within the full
	/// control size (not the client size). With a negative offset it is hidden when -offset plus
	/// the content fits. Any positive offset keeps it. Example: height 200 and offset 0 hide the
	/// bar for content 180 tall and show it for content 250 tall.
	/// </summary>
	protected virtual void PlaceScrollBar()
	{
		bool showVertical = false;
		bool showHorizontal = false;
		if (_ScrollBarShowType == UiScrollCtrl.EShowType.None)
		{
			showVertical = false;
			showHorizontal = false;
		}
		else if (_ScrollBarShowType == UiScrollCtrl.EShowType.Vertical)
		{
			showHorizontal = false;
			showVertical = true;
			if (!_AlwaysShowVerticalBar)
			{
				if (_ViewOffset.y >= 0)
				{
					if (_ViewOffset.y == 0 && _ContainSize.height <= GetHeight())
					{
						showVertical = false;
					}
				}
				else if (-_ViewOffset.y + _ContainSize.height <= GetHeight())
				{
					showVertical = false;
				}
			}
		}
		else if (_ScrollBarShowType == UiScrollCtrl.EShowType.Horizontal)
		{
			showVertical = false;
			showHorizontal = true;
			if (!_AlwaysShowHorizontalBar)
			{
				if (_ViewOffset.x >= 0)
				{
					if (_ViewOffset.x == 0 && _ContainSize.width <= GetWidth())
					{
						showHorizontal = false;
					}
				}
				else if (-_ViewOffset.x + _ContainSize.width <= GetWidth())
				{
					showHorizontal = false;
				}
			}
		}
		else if (_ScrollBarShowType == UiScrollCtrl.EShowType.Both)
		{
			showVertical = true;
			if (!_AlwaysShowVerticalBar)
			{
				if (_ViewOffset.y >= 0)
				{
					if (_ViewOffset.y == 0 && _ContainSize.height <= GetHeight())
					{
						showVertical = false;
					}
				}
				else if (-_ViewOffset.y + _ContainSize.height <= GetHeight())
				{
					showVertical = false;
				}
			}
			showHorizontal = true;
			if (!_AlwaysShowHorizontalBar)
			{
				if (_ViewOffset.x >= 0)
				{
					if (_ViewOffset.x == 0 && _ContainSize.width <= GetWidth())
					{
						showHorizontal = false;
					}
				}
				else if (-_ViewOffset.x + _ContainSize.width <= GetWidth())
				{
					showHorizontal = false;
				}
			}
		}
		if (!showVertical)
		{
			if (_VerticalScroll != null)
			{
				this.DeleteVerticalBar();
			}
		}
		else
		{
			this.CreateVerticalBar();
			// Placed on the right edge over the full height; -1 fills the width argument, which
			// MoveSize ignores for vertical bars.
			_VerticalScroll.MoveSize((int)(GetWidth() - _VerticalScroll.GetWidth()), 0, -1, (int)GetHeight());
			_VerticalScroll.Show();
		}
		if (!showHorizontal)
		{
			if (_HorizontalScroll != null)
			{
				this.DeleteHorizontalBar();
			}
		}
		else
		{
			this.CreateHorizontalBar();
			// Spans the full width along the bottom; since both bars span the whole control, they
			// overlap in the bottom-right corner when both are shown.
			_HorizontalScroll.MoveSize(0, (int)(GetHeight() - _HorizontalScroll.GetHeight()), (int)GetWidth(), -1);
			_HorizontalScroll.Show();
		}
	}

	/// <summary>
	/// Passing 0 selects a default of one hundredth of the control's width or height, at least 1;
	/// for example a 250-wide control gives 2.
	/// </summary>
	public virtual void SetScrollLine(int cxLine, int cyLine)
	{
		_SizeLine.width = UiScrollCtrl.CalcLineOrPage(cxLine, (int)GetWidth(), 100);
		_SizeLine.height = UiScrollCtrl.CalcLineOrPage(cyLine, (int)GetHeight(), 100);
	}

	public virtual void SetScrollPage(int cxPage, int cyPage)
	{
		_SizePage.width = UiScrollCtrl.CalcLineOrPage(cxPage, (int)GetWidth(), 100);
		_SizePage.height = UiScrollCtrl.CalcLineOrPage(cyPage, (int)GetHeight(), 100);
	}

	/// <summary>
	/// The clamp's return value is ignored; the clamped offset is stored even if unchanged, and
	/// only visible bars are updated.
	/// </summary>
	public virtual void SetScrollOffset(int x, int y)
	{
		UiOffset offset = new UiOffset(x, y);
		this.AdjustScrollOffset(offset);
		_ViewOffset = offset;
		if (_HorizontalScroll != null && _HorizontalScroll.IsVisible())
		{
			_HorizontalScroll.SetPos(_ViewOffset.x);
		}
		if (_VerticalScroll != null && _VerticalScroll.IsVisible())
		{
			_VerticalScroll.SetPos(_ViewOffset.y);
		}
	}

	/// <summary>
	/// The existing offset is re-clamped because the new content may be smaller. Bar ranges run
	/// from 0 to size - 1, with the page equal to the client extent. Line and page steps are then
	/// reset to their defaults, replacing any custom values. Bar creation and removal stay with
	/// PlaceScrollBar.
	/// </summary>
	public virtual void SetContainSize(int cx, int cy)
	{
		_ContainSize.width = cx;
		_ContainSize.height = cy;
		UiOffset offset = new UiOffset(_ViewOffset);
		this.AdjustScrollOffset(offset);
		_ViewOffset = offset;
		UiRect clientRect = this.GetClientRect();
		if (_HorizontalScroll != null && _HorizontalScroll.IsVisible())
		{
			_HorizontalScroll.SetMin(0);
			_HorizontalScroll.SetMax(_ContainSize.width - 1);
			_HorizontalScroll.SetPage(clientRect.width);
			_HorizontalScroll.SetPos(_ViewOffset.x);
		}
		if (_VerticalScroll != null && _VerticalScroll.IsVisible())
		{
			_VerticalScroll.SetMin(0);
			_VerticalScroll.SetMax(_ContainSize.height - 1);
			_VerticalScroll.SetPage(clientRect.height);
			_VerticalScroll.SetPos(_ViewOffset.y);
		}
		this.SetScrollLine(0, 0);
		this.SetScrollPage(0, 0);
	}

	/// <summary>
	/// Each of these wrappers passes one axis's current offset, content size, page and line steps
	/// to DoScroll with the matching scroll code.
	/// </summary>
	public virtual void ScrollLineDown()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Vert, UiScrollCtrl.EScrollCode.LineDownOrRight, _ViewOffset.y, _ContainSize.height, _SizePage.height, _SizeLine.height);
	}

	public virtual void ScrollLineUp()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Vert, UiScrollCtrl.EScrollCode.LineUpOrLeft, _ViewOffset.y, _ContainSize.height, _SizePage.height, _SizeLine.height);
	}

	public virtual void ScrollPageDown()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Vert, UiScrollCtrl.EScrollCode.PageDownOrRight, _ViewOffset.y, _ContainSize.height, _SizePage.height, _SizeLine.height);
	}

	public virtual void ScrollPageUp()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Vert, UiScrollCtrl.EScrollCode.PageUpOrLeft, _ViewOffset.y, _ContainSize.height, _SizePage.height, _SizeLine.height);
	}

	public virtual void ScrollTop()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Vert, UiScrollCtrl.EScrollCode.TopOrLeft, _ViewOffset.y, _ContainSize.height, _SizePage.height, _SizeLine.height);
	}

	public virtual void ScrollBottom()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Vert, UiScrollCtrl.EScrollCode.BottomOrRight, _ViewOffset.y, _ContainSize.height, _SizePage.height, _SizeLine.height);
	}

	public virtual void ScrollLineRight()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Horz, UiScrollCtrl.EScrollCode.LineDownOrRight, _ViewOffset.x, _ContainSize.width, _SizePage.width, _SizeLine.width);
	}

	public virtual void ScrollLineLeft()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Horz, UiScrollCtrl.EScrollCode.LineUpOrLeft, _ViewOffset.x, _ContainSize.width, _SizePage.width, _SizeLine.width);
	}

	public virtual void ScrollPageRight()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Horz, UiScrollCtrl.EScrollCode.PageDownOrRight, _ViewOffset.x, _ContainSize.width, _SizePage.width, _SizeLine.width);
	}

	public virtual void ScrollPageLeft()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Horz, UiScrollCtrl.EScrollCode.PageUpOrLeft, _ViewOffset.x, _ContainSize.width, _SizePage.width, _SizeLine.width);
	}

	public virtual void ScrollLeft()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Horz, UiScrollCtrl.EScrollCode.TopOrLeft, _ViewOffset.x, _ContainSize.width, _SizePage.width, _SizeLine.width);
	}

	public virtual void ScrollRight()
	{
		this.DoScroll(UiScrollCtrl.EScrollType.Horz, UiScrollCtrl.EScrollCode.BottomOrRight, _ViewOffset.x, _ContainSize.width, _SizePage.width, _SizeLine.width);
	}

	/// <summary>
	/// Wraps the point in a UiRect and defers to the rectangle overload.
	/// </summary>
	public virtual void ScrollToView(UiOffset pt)
	{
		UiRect rect = new UiRect(pt.x, pt.y, pt.x, pt.y);
		this.ScrollToView(rect);
	}

	/// <summary>
	/// On each axis, a rect starting before the offset scrolls back to its start. A rect ending
	/// past offset plus the client's right or bottom edge scrolls just enough to show its end.
	/// Otherwise that axis stays put. Example: offset y 100, client bottom 150, rect bottom 300:
	/// 300 &gt; 250, so y becomes 150, then SetScrollOffset clamps it.
	/// </summary>
	public virtual void ScrollToView(UiRect rect)
	{
		UiRect clientRect = this.GetClientRect();
		int x = _ViewOffset.x;
		if (rect.x < _ViewOffset.x)
		{
			x = rect.x;
		}
		else if (rect.GetRight() > _ViewOffset.x + clientRect.GetRight())
		{
			x = rect.GetRight() - clientRect.GetRight();
		}
		int y = _ViewOffset.y;
		if (rect.GetTop() < _ViewOffset.y)
		{
			y = rect.GetTop();
		}
		else if (rect.GetBottom() > _ViewOffset.y + clientRect.GetBottom())
		{
			y = rect.GetBottom() - clientRect.GetBottom();
		}
		this.SetScrollOffset(x, y);
	}

	/// <summary>
	/// No per-frame work.
	/// </summary>
	public override void Main()
	{
	}
}
