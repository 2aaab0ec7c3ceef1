/*
 * Holds the home screen's bottom bar: one background box and six buttons. CreateChild attaches the
 * background first and then the six buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class HomeBottomPad : UiControl
{
    public UiBox mBotBg1;
    public UiButton mGarageBtn;
    public UiButton mDriverBtn;
    public UiButton mRaidBtn;
    public UiButton mStationsBtn;
    public UiButton mFreeModeBtn;
    public UiButton mCareerBtn;

    public HomeBottomPad()
    {
    }

    public override void CreateChild()
    {
        AddChild(mBotBg1);
        AddChild(mGarageBtn);
        AddChild(mDriverBtn);
        AddChild(mRaidBtn);
        AddChild(mStationsBtn);
        AddChild(mFreeModeBtn);
        AddChild(mCareerBtn);
    }
}
