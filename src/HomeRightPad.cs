/*
 * Holds the home screen's right panel, two float settings and three controls; CreateChild attaches
 * the button, the background box and the gift scroll list, in that order.
 */
using System;
using UnityEngine;

[Serializable]
public class HomeRightPad : UiControl
{
    public float mBotBgMaxHeight;
    public float mBotBgOffset;
    public UiButton mActiveExchangeBtn;
    public UiBox mBotBg2;
    public UiScrollList mGiftList;

    public HomeRightPad()
    {
    }

    public override void CreateChild()
    {
        AddChild(mActiveExchangeBtn);
        AddChild(mBotBg2);
        AddChild(mGiftList);
    }
}
