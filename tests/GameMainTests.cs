/*
 * Starts GameMain the way the engine does, by sending Start, then runs 40 frames of Update and
 * OnGUI at 30 frames a second. It checks that the home page's pads finish flying in and that its
 * labels draw from the saved player and chest count.
 */
using UnityEngine;
using Xunit;

public class GameMainTests : GameTest
{
    [Fact]
    public void StartShowsTheHomePageAndItsPadsFlyIn()
    {
        SavedPlayer();
        PlayerPrefs.SetInt("ChestCount", 1);
        GameObject game = new GameObject("GameMain");
        game.AddComponent<GameMain>();
        game.SendMessage("Start");
        UipHome home = (UipHome)Ui().GetUiPage(typeof(UipHome));
        Assert.True(home.IsVisible());
        Assert.NotNull(UiFramesCache.Instance().GetFramesData("Star"));
        Assert.Equal(1, Count("[sound] Home_Welcome"));
        // The left pad starts 200 to the left and must reach 0 within 40 × 1/30 s, about 1.33 s.
        Assert.Equal(-200f, home.mLeftPad.GetPos().x);

        Time.deltaTime = 1f / 30f;
        for (int frame = 0; frame < 40; frame++)
        {
            game.SendMessage("Update");
            // Clearing before each OnGUI leaves only the last frame's draws for the checks below.
            GUI.drawn.Clear();
            game.SendMessage("OnGUI");
        }
        Assert.Equal(Vector2.zero, home.mLeftPad.GetPos());
        Assert.Equal(Vector2.zero, home.mBottomPad.GetPos());
        Assert.Contains("label \"car 2 driver 5 Drive\" at (0, 0) size 0x0 alpha 1", GUI.drawn);
        // "1" is the chest count saved above.
        Assert.Contains("label \"1\" at (0, 0) size 0x0 alpha 1", GUI.drawn);
        Assert.Same(home.mBottomPad.mGarageBtn, home.GetControl("CarShop"));
        UipRaceResult race = (UipRaceResult)Ui().GetUiPage(typeof(UipRaceResult));
        Assert.Equal(3, race.mGetStarList.Length);
        Assert.Equal("Amazing4", race.mAmazingTexture[3].name);
    }
}
