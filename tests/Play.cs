using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the start's scenes and drives them as the player does: keys, button handlers, frames.</summary>
static class Play
{
    static readonly StringWriter output = new StringWriter();

    /// <summary>No objects, an empty save in a temp folder, and the statics of a fresh start.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        Scenes.Register();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        PlayerPrefs.DeleteAll();
        PlayerData.GameStage1 = PlayerData.GameStage2 = PlayerData.GameStage3 = PlayerData.GameStage4 = PlayerData.GameStage5 = false;
        CharacterSelection.Select = 0;
        PauseMenu.GameIsPaused = false;
        AudioListener.volume = 1;
        Advertisement.NextResult = ShowResult.Finished;
        output.GetStringBuilder().Clear();
        Console.SetOut(output);
    }

    public static string Output => output.ToString();

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Frames();
    }

    /// <summary>The menu, on a fresh start.</summary>
    public static void Menu()
    {
        Fresh();
        Load("MainScene_1");
    }

    /// <summary>From the menu into a run, with the guide flag given.</summary>
    public static void Game(int newbie = 1)
    {
        Menu();
        PlayerData.newbie = newbie;
        Find<MainMenu>().PlayGame();
        Frames();
    }

    public static void Frames(int count = 3)
    {
        for (int i = 0; i < count; i++) Engine.Step();
    }

    public static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Frames();
    }

    public static T Find<T>() where T : Component => (T)Object.FindObjectOfType(typeof(T));

    public static Vector3 Player => PlayerMove.Instance.transform.position;

    /// <summary>The top of tile i, where blocks, eggs and cubes stand.</summary>
    public static Vector3 Top(int i) => new Vector3(i / 5, 1, i % 5);
}
