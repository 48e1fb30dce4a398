// The start: does Unity's part for the game's scripts. It builds the scenes, runs 60 frames a
// second, plays the intro's 3 s fade, then takes one command a line (keys, buttons, wait N) and
// prints what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    const string Menu = "MainScene_1", Game = "GameStart";

    /// <summary>
    /// Each button handler looks its script up again at click time, so it reaches the copy built by
    /// the scene now loaded and not one from an earlier load; when no such script exists the cast
    /// gives null.
    /// </summary>
    static T Find<T>() where T : Component => (T)Object.FindObjectOfType(typeof(T));

    /// <summary>
    /// Do checks these words before the button table, so a key word is always taken as a key press.
    /// </summary>
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow,
        ["right"] = KeyCode.RightArrow, ["escape"] = KeyCode.Escape,
    };

    /// <summary>Each button: its scene, its command, the panel or button that must be shown to click it, and its handler.</summary>
    static readonly (string scene, string command, string shownOn, Action click)[] Buttons =
    {
        (Menu, "shop", null, () => { Find<CharacterSelection>().ShopUi.SetActive(true); Find<CharacterSelection>().PlayerSet(); }),
        (Menu, "prev", "ShopUi", () => Find<CharacterSelection>().ToggleLeft()),
        (Menu, "next", "ShopUi", () => Find<CharacterSelection>().ToggleRight()),
        (Menu, "buy", "ShopUi", () => Find<CharacterSelection>().BuyButton()),
        (Menu, "select", "ShopUi", () => Find<CharacterSelection>().SelectButton()),
        (Menu, "play", null, () => Find<MainMenu>().PlayGame()),
        (Menu, "quit", null, () => Find<MainMenu>().Quit()),
        (Menu, "yes", "QuitMenuUI", () => Find<MainMenu>().QuitGame()),
        (Menu, "guide", null, () => Find<GuideMgr>().NewbieGuideToggle()),
        (Menu, "mute", null, () => Find<SoundManeger>().MuteToggle()),
        (Menu, "ad", null, () => Find<UnityMainAds>().ShowRewardedAd()),
        (Menu, "sign in", null, () => Find<GPGSManager>().SignIn()),
        (Menu, "sign out", null, () => Find<GPGSManager>().SignOut()),
        (Menu, "leaderboard", null, () => Find<GPGSManager>().ShowLeaderboardUI()),
        (Menu, "reset", null, () => Find<StartSaveMgr>().DataDelete()),
        (Game, "tap up", null, () => Find<PlayerCharList>().MoveUp()),
        (Game, "tap down", null, () => Find<PlayerCharList>().MoveDown()),
        (Game, "tap left", null, () => Find<PlayerCharList>().MoveLeft()),
        (Game, "tap right", null, () => Find<PlayerCharList>().MoveRight()),
        (Game, "suicide", "SuicideButton", () => Find<GameMgr>().SuicideB()),
        (Game, "ad", "AdsButton", () => Find<UnityAds>().ShowRewardedAd()),
        (Game, "resume", "PauseMenuUI", () => Find<PauseMenu>().Resume()),
        (Game, "menu", "PauseMenuUI", () => Find<PauseMenu>().LoadMenu()),
        (Game, "quit", "PauseMenuUI", () => Find<PauseMenu>().QuitGame()),
        (Game, "regame", "Gameover", () => Find<GameMgr>().Regame()),
        (Game, "main menu", "Gameover", () => Find<GameMgr>().MainMenu()),
        (Game, "guide", null, () => Find<GuideMgr>().NewbieGuideToggle()),
        (Game, "close guide", "GuideMenu", () => Find<GameMgr>().GuideMenu.SetActive(false)),
        (Game, "mute", null, () => Find<SoundManeger>().MuteToggle()),
    };

    static void Main()
    {
        // Registering must come before any load, because loads find scenes by name in the build
        // list; an unknown name gives index -1 and only an error is logged.
        Scenes.Register();
        // The load is only queued here; the first frame of the next Run builds the scene.
        SceneManager.LoadScene("Intro");
        // Run rounds seconds / FrameTime, so 3 s is 180 frames.
        Engine.Run(3f);
        // The host calls the fade's end itself; the 6 frames after it let a scene load queued by
        // it take effect before the first print.
        Find<IntroFade>().OnFadeComplete();
        Engine.Run(0.1f);
        Print();
        string line;
        // The loop ends at end of input or once a script asks to quit.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Commands are matched in lower case, so "Tap Up" and "tap up" are the same command.
            line = line.Trim().ToLowerInvariant();
            if (line.Length == 0) continue;
            Console.WriteLine("> " + line);
            Do(line);
            // Six more frames after every command let queued loads, Starts and soon-due timers run
            // before printing, so "wait 2" advances 2.1 s in all.
            Engine.Run(0.1f);
            // Nothing is printed after a quit.
            if (!Engine.QuitRequested) Print();
        }
        // Step also saves each frame; this covers the case of no frame after the last command.
        PlayerPrefs.Save();
    }

    static void Do(string command)
    {
        // Buttons match on the active scene as well as the word: "ad" reaches UnityMainAds in
        // MainScene_1 but UnityAds in GameStart.
        string scene = SceneManager.GetActiveScene().name;
        // With no match FirstOrDefault gives the default tuple, whose click is null; that is what
        // the "no such command" test catches.
        var button = Buttons.FirstOrDefault(b => b.scene == scene && b.command == command);
        // Order: key, then "wait N", then button. "wait 2" runs 120 frames; "wait x" fails to
        // parse and falls through to the button lookup, which then reports no such command.
        if (Keys.TryGetValue(command, out KeyCode key)) Engine.PressKey(key);
        else if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), out float seconds)) Engine.Run(seconds);
        else if (button.click == null) Console.WriteLine("no such command here; see the README");
        else if (button.shownOn != null && !Scenes.Watched.Any(go => go.name == button.shownOn && go.activeSelf)) Console.WriteLine("that button is not shown");
        else button.click();
    }

    static void Print()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (Text text in Object.FindObjectsOfType(typeof(Text))) Console.WriteLine("   " + text.name + ": " + text.text);
        foreach (Slider bar in Object.FindObjectsOfType(typeof(Slider))) Console.WriteLine("   " + bar.name + ": " + bar.value + "/" + bar.maxValue);
        // Watched holds only the current scene's objects; the truth test on go also drops any that
        // were destroyed.
        var shown = Scenes.Watched.Where(go => go && go.activeSelf).Select(go => go.name).ToList();
        if (shown.Count > 0) Console.WriteLine("   shown: " + string.Join(", ", shown));
        // Only GameStart has a board, so other scenes stop after the shown list.
        TileManager board = Find<TileManager>();
        if (board == null) return;
        // Rows run x from 4 down to 0 and columns z from 4 down to 0; index x * 5 + z matches
        // Scenes placing tile i at (i / 5, 0, i % 5), so the first letter is tile 24 at (4, 0, 4)
        // and the last is tile 0 at the origin.
        for (int x = 4; x >= 0; x--)
        {
            var row = new StringBuilder("   ");
            for (int z = 4; z >= 0; z--) row.Append(Top(board.TileCubeList[x * 5 + z].transform.position)).Append(' ');
            Console.WriteLine(row.ToString().TrimEnd());
        }
    }

    /// <summary>The letter for what sits on a tile, found as the game finds it: a one-unit cast up from the tile.</summary>
    static char Top(Vector3 tile)
    {
        // A model standing one unit up, like the player at y 1, lies on this segment; no hit, or a
        // tag outside the five below such as Wall or Untagged, prints '.'.
        if (!Physics.Linecast(tile, tile + new Vector3(0, 1, 0), out RaycastHit hit)) return '.';
        switch (hit.collider.tag)
        {
            case "Player": return 'P';
            case "BBlock": return 'B';
            case "EBlock": return 'E';
            case "Enemy": return 'M';
            case "SBlock": return 'S';
            default: return '.';
        }
    }
}
