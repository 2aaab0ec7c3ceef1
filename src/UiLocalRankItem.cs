/*
 * Draws one rank row, and only on repaint events. Inside a group at the control's rect, so
 * positions are local to the row, it paints an optional background at its own pixel size, then an
 * optional map image fitted into mMapRect, then the time counter.
 */
using UnityEngine;

[System.Serializable]
public class UiLocalRankItem : UiControl {
	
	public Texture2D 	mBackground;	//背景图
	public UiRect       mMapRect;		//车子地图坐标
	public Texture2D	mMapImage;		//地图图片
	public UiTimeCount 	mTime;			//渲染时间
	public virtual void SetMapImage(Texture2D tex) { this.mMapImage = tex; }
	public virtual void SetMapRect(UiRect rect) { this.mMapRect = rect; }
	
	public override void Init ()
	{
		if (mTime == null)
			mTime = new UiTimeCount ();
	}
	
	protected override void Draw(UiRenderState renderState)
	{
		if (Event.current.type != UnityEngine.EventType.Repaint)
			return;
		GUI.BeginGroup (GetRect ());
		
		if (mBackground)
			GUI.DrawTexture (new Rect (0, 0, mBackground.width, mBackground.height), mBackground);
		if (mMapImage)
			GUI.DrawTexture (mMapRect.ToRect (), mMapImage, ScaleMode.ScaleToFit);
		
		mTime.Render (renderState);
		
		GUI.EndGroup ();
	}
}
