/*
 * Builds a vertical scrolling list of rank rows, one per map ID, each set up from shared template
 * fields. AddItem appends a row and its data entry together. AutoCaclContainRect then stacks the
 * rows and sizes the scroll content, and SetMapBestTime updates a row's time by map ID. Draw
 * renders every row inside a scroll view over that content rect.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UiLocalRankList : UiControl {
	
	public UiRect mContainRect;
	public UiOffset mContainOffset;
	public int	   mContainSpace = 0;
	public Texture2D mItemBackground; //里列表
	public UiTimeCount mItemTime;
	public UiRect 	   mMapImageRect;
	
	private Vector2 		   			mScrollPosition = Vector2.zero;
	/// <summary>
	/// Kept index-aligned with mRankItem, since AddItem is the only place that adds to either list.
	/// </summary>
	private List<RankUiData>   			mRankUiDataList = new List<RankUiData>();		//数据列表，地图id和
	private List<UiLocalRankItem>       mRankItem = new List<UiLocalRankItem>();		//显示的lslist
	
	[System.Serializable]
	public class RankUiData{
		public int mMapID;
		public float mTime;
		public RankUiData() 
		{
			mMapID = 0;
			mTime = 0.0f;
		}
	}
	
	public virtual void SetMapBestTime(int mapID, float bestTime)
	{
		// Only the first entry with a matching map ID is updated, and an unknown ID changes
		// nothing.
		for(int i = 0; i < mRankUiDataList.Count; ++i)
		{
			if(mRankUiDataList[i].mMapID == mapID)
			{
				mRankUiDataList[i].mTime = bestTime;
				mRankItem[i].mTime.SetTime(bestTime);
				break;
			}
		}
	}
	
	public virtual UiLocalRankItem AddItem(int mapID)
	{
		UiLocalRankItem item = new UiLocalRankItem ();
		item.Init ();
		item.mTime.CopyFrom (this.mItemTime);
		item.mBackground = this.mItemBackground;
		// mItemBackground must be set here, since its size gives the row its size.
		item.SetWidth(mItemBackground.width);
		item.SetHeight(mItemBackground.height);
		item.SetMapRect(this.mMapImageRect);
		
		RankUiData uiData = new RankUiData();
		uiData.mMapID = mapID;
		
		mRankUiDataList.Add(uiData);
		mRankItem.Add(item);
		return item;
	}
	
	public virtual void AutoCaclContainRect()
	{
		this.mContainRect.width = 0;
		this.mContainRect.height = 0;
		
		int y = this.mContainOffset.y;
		int MaxWidth = 0;
		for(int i = 0; i < mRankItem.Count; ++i)
		{
			mRankItem[i].SetY (y);
			y = (int)(y + (mRankItem[i].GetHeight() + this.mContainSpace));
			// The height counts the spacing between items too, so the last item ends inside it.
			this.mContainRect.height = (int)(this.mContainRect.height + mRankItem[i].GetHeight() + (i > 0 ? this.mContainSpace : 0));
			if(mRankItem[i].GetWidth() > MaxWidth)  MaxWidth = (int)(mRankItem[i].GetWidth());
		}
		// Adds the offset above and below. With offset.y 5, spacing 2 and two rows of height 10,
		// the rows land at y 5 and 17, and the height ends at 10+12+10 = 32.
		this.mContainRect.height += (mContainOffset.y<<1);
		this.mContainRect.width = MaxWidth + (mContainOffset.x<<1);
	}
	
	protected override void Draw(UiRenderState renderState)
	{
		Vector2 position = GUI.BeginScrollView(GetRect(), mScrollPosition, mContainRect.ToRect());
		if (position != mScrollPosition)
			mScrollPosition = position;
		for (int i = 0; i < mRankItem.Count; ++i)
			mRankItem[i].Render(renderState);
		
		GUI.EndScrollView ();
	}
}
