/*
 * Drives the start menus through Play's commands and checks the language choice, help pages,
 * options, credits, difficulty and volume prefs, the music object and button click sounds.
 * Launch(fresh: false) reuses the prefs left by the run before, which is how these tests check
 * what a choice keeps. Program.Main is run with scripted console input to check that the prefs
 * survive in their file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void LanguageChoiceOpensItsMenuAndIsKeptOnceHelpIsSeen()
    {
        Launch();
        Assert.True(Visible("Eng") && Visible("Chn"));
        Assert.False(Visible("MainMenu") || Visible("MainMenuCH"));
        Do("press Chn");
        Assert.Equal("Chn", PlayerPrefs.GetString("Lang"));
        Assert.False(Visible("Eng") || Visible("Chn") || Visible("MainMenu"));
        Assert.True(Visible("MainMenuCH"));

        Launch(fresh: false); // help not seen yet: the choice is offered again
        Assert.True(Visible("Eng") && Visible("Chn"));
        // Once Firsttime is 1, the saved language opens its own menu straight away.
        PlayerPrefs.SetInt("Firsttime", 1);
        Launch(fresh: false);
        Assert.True(Visible("MainMenuCH"));
        Assert.False(Visible("Chn") || Visible("MainMenu"));
    }

    [Fact]
    public void TheStartKeepsThePrefsInItsFileForTheNextLaunch()
    {
        var before = Environment.CurrentDirectory;
        // A new temporary working directory gives this test its own prefs file, and finally
        // restores the old directory.
        Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
        try
        {
            PlayerPrefs.DeleteAll();
            // English, Start and the help steps up to Done store Lang and Firsttime. After the
            // in-memory prefs are deleted, the second Main can reach the main menu without the
            // language choice only by reading them back from the file.
            Console.SetIn(new StringReader("press Eng\npress Start\n" + string.Concat(Enumerable.Repeat("press HelpNext\n", 6)) + "press HelpDone\n"));
            Program.Main(new string[0]);
            Assert.True(Visible("GameManager"));
            PlayerPrefs.DeleteAll();
            Console.SetIn(new StringReader("show\n"));
            Program.Main(new string[0]);
            Assert.True(Visible("MainMenu"));
            Assert.False(Visible("Eng"));
        }
        finally { Environment.CurrentDirectory = before; }
    }

    [Fact]
    public void OptionsCreditsBackAndQuit()
    {
        Launch();
        Do("press Eng", "press Options");
        Assert.True(Visible("OptionsMenu"));
        Assert.False(Visible("MainMenu"));
        Do("press OptionsBack", "press Credits");
        Assert.True(Visible("CreditsMenu"));
        Do("press CreditsBack");
        Assert.True(Visible("MainMenu"));
        Assert.False(Visible("OptionsMenu") || Visible("CreditsMenu"));
        Do("press Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FirstStartStepsThroughHelpThenLoadsTheGame()
    {
        Launch();
        Do("press Eng", "press Start");
        Assert.True(Visible("Page1") && Visible("HelpNext"));
        Assert.False(Visible("HelpBack") || Visible("HelpDone") || Visible("MainMenu"));
        // English help has seven pages. Back is hidden on page 1, and Done replaces Next only on
        // page 7.
        for (int page = 2; page <= 7; page++)
        {
            Do("press HelpNext");
            Assert.True(Visible("Page" + page) && Visible("HelpBack"));
            Assert.False(Visible("Page" + (page - 1)));
        }
        Assert.True(Visible("HelpDone"));
        Assert.False(Visible("HelpNext"));
        Do("press HelpBack");
        Assert.True(Visible("Page6") && Visible("HelpNext"));
        Assert.False(Visible("HelpDone"));
        // Five more Backs from page 6 return to page 1.
        for (int page = 5; page >= 1; page--) Do("press HelpBack");
        Assert.True(Visible("Page1"));
        Assert.False(Visible("HelpBack"));
        for (int page = 2; page <= 7; page++) Do("press HelpNext");
        Do("press HelpDone");
        // Done marks help as seen and loads the game.
        Assert.Equal(1, PlayerPrefs.GetInt("Firsttime"));
        Assert.True(Visible("GameManager"));
    }

    [Fact]
    public void AfterHelpIsSeenStartPlaysAndHelpReturnsToTheMenu()
    {
        Round(l: "CH");
        Assert.True(Visible("GameManager"));
        // With help seen, Start plays at once, while Help opened from the menu returns to the menu
        // on Done instead of loading the game.
        Round(l: "CH");
        Do("press PauseButton", "press MenuCH", "press HelpCH");
        Assert.True(Visible("Page1CH"));
        Assert.False(Visible("MainMenuCH"));
        for (int page = 2; page <= 7; page++) Do("press HelpNextCH");
        Do("press HelpDoneCH");
        Assert.True(Visible("MainMenuCH"));
        Assert.False(Visible("HelpPanelCH") || Visible("GameManager"));
    }

    [Fact]
    public void DifficultyButtonsStoreTheKeysAndTheSpriteFollows()
    {
        Launch();
        Do("press Eng", "press Options");
        Assert.Equal("None", Get<Image>("Difficulty").sprite.name);
        Do("press Easy");
        // Each button stores three keys: Timer is 2 for Easy and 1 for Hard, and DIFF and Butttt
        // hold matching names.
        Assert.Equal((2, "EASYMODE", "EASY"), (PlayerPrefs.GetInt("Timer"), PlayerPrefs.GetString("DIFF"), PlayerPrefs.GetString("Butttt")));
        Assert.Equal("Easy", Get<Image>("Difficulty").sprite.name);
        Do("press Hard");
        Assert.Equal((1, "HARDMODE", "HARD"), (PlayerPrefs.GetInt("Timer"), PlayerPrefs.GetString("DIFF"), PlayerPrefs.GetString("Butttt")));
        Assert.Equal("Hard", Get<Image>("Difficulty").sprite.name);
        // normalM, called directly, sets DIFF to NORMALMODE and leaves Butttt at HARD.
        Get<MnMenDIFF>("Difficulty").normalM();
        Assert.Equal(("NORMALMODE", "HARD"), (PlayerPrefs.GetString("DIFF"), PlayerPrefs.GetString("Butttt")));
    }

    [Theory]
    [InlineData(null, "02:40", "30", 12)]
    [InlineData("Easy", "03:00", null, 6)]
    [InlineData("Normal", "02:40", "30", 12)]
    [InlineData("Hard", "01:40", "14", 12)]
    public void SetDiffAppliesTheDifficultyInTheGame(string difficulty, string time, string moves, int winAt)
    {
        // No choice plays like Normal: 02:40, 30 moves, 12 hits. Easy has 03:00, no moves counter
        // and 6 hits. Hard has 01:40 and 14 moves.
        Round(difficulty);
        Assert.Equal(time, Label("UItimer"));
        // On Easy the label isn't read, because Label on a hidden object would find nothing.
        Assert.Equal(moves, moves == null ? null : Label("movestrackerUI"));
        Assert.Equal(moves != null, Visible("movestrackerUI"));
        var balls = new[] { "PI1", "PU1", "YE1", "GR1", "BL1", "PI2", "PU2", "YE2", "GR2", "BL2", "PI3", "PU3" };
        for (int i = 0; i < winAt - 1; i++) Do("click " + balls[i]);
        Assert.False(Visible("WinText"));
        Do("click " + balls[winAt - 1]);
        Assert.True(Visible("WinText"));
    }

    [Fact]
    public void MusicPlaysOnceAcrossScenesAndTheMuteIsSaved()
    {
        Launch();
        var music = Get<AudioSource>("BG Music");
        Assert.Equal(1, music.played);
        Do("press Eng", "press Options", "press Mute");
        Assert.True(music.mute);
        // MUTE holds 1 when muted and 2 when not, and the mute button plays its own sound once.
        Assert.Equal(1, PlayerPrefs.GetInt("MUTE"));
        Assert.Equal("MuteOn", Get<Image>("Mute").sprite.name);
        Assert.Equal(1, Get<AudioSource>("Mute").played);
        Do("press OptionsBack");
        Assert.Equal("Muted", Get<Image>("MuteIcon").sprite.name);
        Do("press Options", "press Mute", "press OptionsBack");
        Assert.False(music.mute);
        Assert.Equal(2, PlayerPrefs.GetInt("MUTE"));
        Assert.Equal("Sound", Get<Image>("MuteIcon").sprite.name);

        PlayerPrefs.SetInt("Firsttime", 1);
        // Going to the game and back must keep the one music object made at launch.
        Do("press Start", "press PauseButton", "press Menu");
        Assert.Equal(1, Count("BG Music"));
        Assert.Same(music, Get<AudioSource>("BG Music"));

        // A saved MUTE of 1 mutes the music on the next launch.
        PlayerPrefs.SetInt("MUTE", 1);
        Launch(fresh: false);
        Assert.True(Get<AudioSource>("BG Music").mute);
    }

    [Fact]
    public void VolumeSetsTheMixerAndIsShownAgain()
    {
        Launch();
        Do("press Eng", "press Options", "slide Volume 0.5");
        // The mixer level is 20·log10 of the slider value: 0.5 gives about -6.02 dB, and 0.1 gives
        // -20.
        Assert.Equal(20 * Math.Log10(0.5), Scenes.mixer.floats["MusicVol"], 3);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
        Do("slide Volume 0.1");
        Assert.Equal(-20f, Scenes.mixer.floats["MusicVol"], 3);
        Launch(fresh: false);
        Do("press Eng", "press Options");
        Assert.Equal(0.1f, Get<Slider>("Volume").value);

        Round(l: "CH");
        // The changed pref shows on the Chinese slider when the game loads again, while the
        // English slider stays at 1.
        PlayerPrefs.SetFloat("MusicVolume", 0.25f);
        Do("press PauseButton", "press MenuCH", "press StartCH");
        var volume = Get<SetVolume>("GameManager");
        Assert.Equal((0.25f, 1f), (volume.sliderCH.value, volume.slider.value));
    }

    [Fact]
    public void MenuButtonsAndPressesClick()
    {
        Launch();
        Do("press Eng", "press Credits", "press CreditsBack", "press Options", "press OptionsBack");
        // Four menu presses leave two plays on the menu's click source, and two in-game taps play
        // the GameManager source twice.
        Assert.Equal(2, Get<MenuButtonController>("MainMenu").audioSource.played);
        Round();
        Do("tap", "tap");
        Assert.Equal(2, Get<AudioSource>("GameManager").played);
    }
}
