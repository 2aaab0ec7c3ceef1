using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each test starts from a fresh process state: no saved game, no singletons, no GUI records.
/// </summary>
public class GameTest
{
    public GameTest()
    {
        PlayerPrefs.DeleteAll();
        foreach (Type type in typeof(UiManager).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters)
                continue;
            FieldInfo field = type.GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic);
            if (field != null)
                field.SetValue(null, null);
            if (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                typeof(Singleton<>).MakeGenericType(type).GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        typeof(UipHome).GetField("mFirstHome", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        Billing.SetAnswerPaidForTest(false);
        GUI.drawn.Clear();
        Event.current = new Event();
        mOut = new StringWriter();
        Console.SetOut(mOut);
        sGame = new GameObject("GameMain");
        sGame.AddComponent<GameMain>();
    }

    // The game as the engine holds it; StartGame sends it Start, Frames its Update.
    private static GameObject sGame;

    // What the game printed: its log, toasts, dialogs, sounds and billing.
    protected StringWriter mOut;

    protected static Texture2D Tex(string name, int width, int height)
    {
        Texture2D tex = new Texture2D(width, height);
        tex.name = name;
        return tex;
    }

    /// <summary>
    /// A player past the first game who owns and has selected car 2, with driver 5.
    /// </summary>
    protected static void SavedPlayer()
    {
        PlayerPrefs.SetInt("FirstInGame", 0);
        PlayerPrefs.SetInt("SelectedCar", 2);
        PlayerPrefs.SetInt("OwnCar_2", 1);
        PlayerPrefs.SetInt("CurCharacter", 5);
    }

    /// <summary>
    /// Starts the game as the engine does; the home page shows.
    /// </summary>
    protected static void StartGame()
    {
        sGame.SendMessage("Start");
    }

    protected void ClearOut()
    {
        mOut.GetStringBuilder().Clear();
    }

    /// <summary>
    /// The started game's home page, once its pads have flown in, hidden again so that a test
    /// shows it with its own input.
    /// </summary>
    protected UipHome Home()
    {
        StartGame();
        Frames(40, 1f / 30f);
        ClearOut();
        UipHome home = (UipHome)Ui().GetUiPage(typeof(UipHome));
        home.Hide();
        return home;
    }

    protected T ResultPage<T>() where T : UiPage
    {
        StartGame();
        ClearOut();
        return (T)Ui().GetUiPage(typeof(T));
    }

    protected static bool Shown(System.Type pageType)
    {
        return Ui().GetUiPage(pageType).IsVisible();
    }

    protected static CareerChildData Child(int level, int childId)
    {
        var children = (List<CareerChildData>)typeof(CareerManager).GetField("mChildren", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(CareerManager.Instance());
        return children.Find(child => child.mCareerLevel == level && child.mChildId == childId);
    }

    protected static void RaceCareer(int level, int childId)
    {
        CareerChildData child = Child(level, childId);
        CareerManager.Instance().CareerChanllenge(child.mMatchType, child, Singleton<LevelDataManager>.Instance().GetData(child.mMapId));
    }

    protected static void RaceQuick(int level, int childId)
    {
        CareerChildData child = Child(level, childId);
        QuickMatchManager.Instance().QuickChanllenge(child.mMatchType, child, Singleton<LevelDataManager>.Instance().GetData(child.mMapId));
    }

    /// <summary>
    /// How often the game printed the text.
    /// </summary>
    protected int Count(string text)
    {
        return mOut.ToString().Split(text).Length - 1;
    }


    protected static UiManager Ui()
    {
        return Singleton<UiManager>.Instance();
    }

    protected static void Frames(int count, float deltaTime)
    {
        Time.deltaTime = deltaTime;
        for (int i = 0; i < count; i++)
            sGame.SendMessage("Update");
    }

    protected static List<string> Render()
    {
        GUI.drawn.Clear();
        Event.current = new Event();
        Ui().RenderUi();
        return GUI.drawn;
    }

    /// <summary>
    /// A mouse press released at a point, delivered as the engine delivers it to OnGUI.
    /// </summary>
    protected static void ClickAt(float x, float y)
    {
        Event.current = new Event();
        Event.current.type = EventType.MouseUp;
        Event.current.mousePosition = new Vector2(x, y);
        Ui().RenderUi();
        Event.current = new Event();
    }

    protected static void StepControl(UiControl control, int count, float deltaTime)
    {
        for (int i = 0; i < count; i++)
            control.StepUiActions(deltaTime);
    }
}
