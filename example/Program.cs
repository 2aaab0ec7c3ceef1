// The engine's part: a saved game as the device holds it, the GameMain object, its Start, a
// second of frames, then what the GUI drew in the last frame.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        PlayerPrefs.SetInt("FirstInGame", 0);
        PlayerPrefs.SetInt("OwnCar_1", 1);
        PlayerPrefs.SetInt("SelectedCar", 1);
        PlayerPrefs.SetInt("CurCharacter", 1);
        PlayerPrefs.SetInt("ChestCount", 1);

        GameObject game = new GameObject("GameMain");
        game.AddComponent<GameMain>();
        game.SendMessage("Start");
        Time.deltaTime = 1f / 30f;
        for (int frame = 0; frame < 45; frame++)
        {
            game.SendMessage("Update");
            GUI.drawn.Clear();
            game.SendMessage("OnGUI");
        }

        Console.WriteLine("The last frame drew:");
        foreach (string draw in GUI.drawn)
            Console.WriteLine("  " + draw);
    }
}
