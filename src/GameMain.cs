/*
 * Sets up the UI at Start: initializes the frames cache, then creates the home, race-result and
 * gold-result pages, sets their button names, three star boxes and four textures, registers them,
 * and opens the main menu. Each frame, Update lets GameCtrlManager open a menu that AbortMatch
 * requested, then advances the UI by the frame time; OnGUI draws it.
 */
using UnityEngine;

/// <summary>
/// The game's entry: the engine calls Start once, then Update and OnGUI every frame.
/// </summary>
[System.Serializable]
public class GameMain : MonoBehaviour
{
    private void Start()
    {
        UiFramesCache.Instance().Initialize();
        UiManager ui = Singleton<UiManager>.Instance();

        // What the pages' prefabs give them in the engine.
        UipHome home = new GameObject("UipHome").AddComponent<UipHome>();
        home.mBottomPad.mGarageBtn.mName = "CarShop";
        home.mBottomPad.mCareerBtn.mName = "GotoStroy";
        ui.AddUiPage(home);

        UipRaceResult raceResult = new GameObject("UipRaceResult").AddComponent<UipRaceResult>();
        raceResult.mGetStarList = CreateStars();
        raceResult.mAmazingTexture = LoadAmazingTextures();
        raceResult.mBtnMainMenu.mName = "MainMenu";
        ui.AddUiPage(raceResult);

        UipGoldResult goldResult = new GameObject("UipGoldResult").AddComponent<UipGoldResult>();
        goldResult.mGetStarList = CreateStars();
        goldResult.mAmazingTexture = LoadAmazingTextures();
        ui.AddUiPage(goldResult);

        Singleton<GameCtrlManager>.Instance().EnterMainMenu();
    }

    private void Update()
    {
        // Runs before UpdateUi, so a main menu opened here is already updated in that frame.
        Singleton<GameCtrlManager>.Instance().Update();
        Singleton<UiManager>.Instance().UpdateUi(Time.deltaTime);
    }

    private void OnGUI()
    {
        Singleton<UiManager>.Instance().RenderUi();
    }

    private static UiBox[] CreateStars()
    {
        return new UiBox[] { new UiBox(), new UiBox(), new UiBox() };
    }

    private static Texture2D[] LoadAmazingTextures()
    {
        Texture2D[] textures = new Texture2D[4];
        for (int i = 0; i < textures.Length; i++)
            textures[i] = ObjectLoader.LoadTexture2D("UI/Amazing" + (i + 1));
        return textures;
    }
}
