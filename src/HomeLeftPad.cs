/*
 * Holds the home screen's left bar: three buttons, each with a count label on a background box.
 * CreateChild attaches them in three groups: first the buttons, then the count backgrounds, then
 * the count labels.
 */
using System;
using UnityEngine;

[Serializable]
public class HomeLeftPad : UiControl
{
    public UiBox mAchievementCountBg;
    public UiBox mMissionCountBg;
    public UiBox mChestBg;
    public UiButton mAchievementBtn;
    public UiLabel mAchievementCount;
    public UiButton mMissionBtn;
    public UiLabel mMissionCount;
    public UiButton mChest;
    public UiLabel mChestCount;

    public HomeLeftPad()
    {
    }

    public override void CreateChild()
    {
        AddChild(mChest);
        AddChild(mMissionBtn);
        AddChild(mAchievementBtn);
        AddChild(mChestBg);
        AddChild(mMissionCountBg);
        AddChild(mAchievementCountBg);
        AddChild(mChestCount);
        AddChild(mMissionCount);
        AddChild(mAchievementCount);
    }
}
