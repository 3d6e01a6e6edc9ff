/*
 * Plays whole rounds through Play's commands and checks scoring, move costs, winning and losing,
 * the countdown, shakes, ball bounds, pausing, revives and restarts. Each test starts from Round
 * or Lose, and both wipe the prefs and relaunch, so nothing carries over from one test to the
 * next. Random.InitState is set just before a command whenever the game's random draw decides the
 * outcome.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
    /// <summary>
    /// The tint the timer, score and moves labels take on a win, compared exactly.
    /// </summary>
    static readonly Color Gold = new Color(1, 0.84313726f, 0);

    /// <summary>
    /// Hard gives 14 moves and each tap off a ball costs one, so 14 taps leave 0 and lose the
    /// round.
    /// </summary>
    static void Lose(string l = "")
    {
        Round("Hard", l);
        for (int i = 0; i < 14; i++) Do("tap");
    }

    [Fact]
    public void AHitScoresAndAMissCostsAMove()
    {
        // On the default difficulty a hit shows both MINS1 and PLUS1, so moves stay at 30 while
        // score becomes 1; a plain tap then costs one, 30 to 29, adding a second MINS1.
        Round();
        Do("click PI1");
        Assert.Equal(("1", "30"), (Label("scoretrackerUI"), Label("movestrackerUI")));
        Assert.False(Visible("PI1"));
        Assert.True(Visible("DeadEffectPINK(Clone)") && Visible("PLUS1S(Clone)") && Visible("PLUS1(Clone)") && Visible("MINS1(Clone)"));
        Assert.NotNull(Get<Animator>("Main Camera").trigger);
        Do("tap");
        Assert.Equal(("1", "29", 2), (Label("scoretrackerUI"), Label("movestrackerUI"), Count("MINS1(Clone)")));
        Do("wait 5");
        Assert.False(Visible("PLUS1S(Clone)") || Visible("MINS1(Clone)") || Visible("DeadEffectPINK(Clone)"));
    }

    [Theory]
    [InlineData("Hard", "15", "PLUS2(Clone)")]
    [InlineData("Easy", "0", null)]
    public void TheMoveBonusFollowsTheDifficulty(string difficulty, string moves, string popup)
    {
        // On Hard the click costs one move and the hit pays two: 14 - 1 + 2 = 15, with a PLUS2
        // popup. On Easy moves aren't counted, so they stay at 0 and no move popups appear.
        Round(difficulty);
        Do("click YE2");
        Assert.Equal((moves, "1"), (Movesscript.movesvalue.ToString(), Label("scoretrackerUI")));
        Assert.Equal(popup != null, popup != null && Visible(popup));
        Assert.Equal(difficulty != "Easy", Visible("MINS1(Clone)") || Visible("PLUS1(Clone)"));
    }

    [Fact]
    public void TwelveHitsWinTheRoundInGold()
    {
        Round(l: "CH");
        foreach (var ball in new[] { "PI1", "PU1", "YE1", "GR1", "BL1", "PI2", "PU2", "YE2", "GR2", "BL2", "PI3", "PU3" })
            Do("click " + ball);
        Assert.True(Visible("WinTextCH") && Visible("RestartCH") && Visible("Effects(Clone)"));
        Assert.False(Visible("Balls") || Visible("WinText"));
        Assert.Equal(Gold, Get<Text>("UItimer").color);
        Assert.Equal(Gold, Get<Text>("scoretrackerUI").color);
        Assert.Equal(Gold, Get<Text>("movestrackerUI").color);
        var (moves, time) = (Label("movestrackerUI"), Label("UItimer"));
        // After the win, neither a tap nor two seconds changes moves or timer.
        Do("tap", "wait 2");
        Assert.Equal((moves, time), (Label("movestrackerUI"), Label("UItimer")));
    }

    [Fact]
    public void RunningOutOfMovesLosesInRed()
    {
        Lose();
        Assert.True(Visible("LoseText") && Visible("TryAgain") && Visible("Ads"));
        Assert.False(Visible("Balls") || Visible("LoseTextCH"));
        Assert.All(new[] { "UItimer", "scoretrackerUI", "movestrackerUI" }, n => Assert.Equal(Color.red, Get<Text>(n).color));
        Do("click GR3");
        Assert.Equal("0", Label("movestrackerUI"));
    }

    [Fact]
    public void TheCountdownEndsInALoss()
    {
        Round("Hard", "CH");
        Do("wait 3");
        // Hard starts at 01:40, so three seconds read 01:37, and 85 more bring it to 00:12.
        Assert.Equal("01:37", Label("UItimer"));
        Do("wait 85");
        var timer = Get<Text>("UItimer");
        var sounds = Get<Timer>("UItimer").sound;
        var onetim = Get<AudioSource>("ONETIM");
        string[] texts = { "00:11", "00:10", "00:09", "00:08", "00:07", "00:06", "00:05", "00:04", "00:03", "00:02", "00:01" };
        for (int i = 0; i < texts.Length; i++)
        {
            Do("wait 1");
            Assert.Equal(texts[i], timer.text);
            // The label blinks, red at 00:11, white at 00:10, and so on.
            Assert.Equal(i % 2 == 0 ? Color.red : Color.white, timer.color);
            // Ticks start at 00:06: i = 5 gives one play in all, i = 9 gives five, and the clamp
            // keeps five at 00:01.
            Assert.Equal(System.Math.Clamp(i - 4, 0, 5), sounds.Sum(s => s.played));
        }
        // ONETIM has played once and is still audible at 00:01; it is muted when the clock reaches
        // zero and the loss screen shows.
        Assert.Equal((1, false), (onetim.played, onetim.mute));
        Assert.False(Visible("LoseTextCH"));
        Do("wait 1");
        Assert.Equal(("00:00", true), (timer.text, onetim.mute));
        Assert.True(Visible("LoseTextCH") && Visible("TryAgainCH") && Visible("AdsCH"));
        Do("wait 2");
        Assert.Equal("00:00", timer.text);
    }

    [Fact]
    public void EachHitFiresOneWholeShakeSet()
    {
        Round();
        // Each seed is fixed before its click so the random shake pick lands on set 1, 2 and 3 in
        // turn.
        foreach (var (seed, set) in new[] { (1, 1), (5, 2), (0, 3) })
        {
            Random.InitState(seed);
            Do("click " + new[] { "", "PI1", "PU1", "YE1" }[set]);
            // Set n fires the nth camera and UI trigger along with the numbered score, moves and
            // pause triggers, while both bounds get SHAKE.
            string[] expected = { new[] { "shake", "shakeCam1", "shakeCam2" }[set - 1], new[] { "shake", "shakeUI3", "shakeUI4" }[set - 1],
                "sake4score" + set, "sake4moves" + set, "sake4paub" + set, "SHAKE", "SHAKE" };
            string[] objects = { "Main Camera", "UI", "scoretrackerUI", "movestrackerUI", "PauseButton", "Bounds", "Bounds2" };
            Assert.Equal(expected, objects.Select(o => Get<Animator>(o).trigger));
        }
    }

    [Fact]
    public void BallsBounceOffTheWallsNeverSlowerThanTheFloor()
    {
        Round();
        var fast = Get<Rigidbody2D>("BL3");
        // BL3 is flung at 15; after ten seconds it must keep that speed, the other balls must be
        // at 10, and all must stay inside x ±9 and y ±6.
        fast.velocity = new Vector3(15, 0, 0);
        Do("wait 10");
        foreach (var ball in Engine.Active.Where(g => g.GetComponent<ball>() != null))
        {
            var p = ball.transform.position;
            Assert.InRange(p.x, -9, 9);
            Assert.InRange(p.y, -6, 6);
            Assert.Equal(ball.name == "BL3" ? 15 : 10, ball.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
        }
    }

    [Fact]
    public void PauseStopsTheGameAndOffersItsPanels()
    {
        Round(l: "CH");
        // The click before Escape scores 1; the click, tap and wait while paused must leave score,
        // moves, timer and PU1 unchanged.
        Do("click PI1", "key Escape");
        Assert.True(Visible("PauseMenuCH") && Get<UnityStandardAssets.ImageEffects.BlurOptimized>("Main Camera").enabled);
        Assert.Equal(0, Time.timeScale);
        var time = Label("UItimer");
        Do("click PU1", "tap", "wait 3");
        Assert.Equal(("1", "30", time), (Label("scoretrackerUI"), Label("movestrackerUI"), Label("UItimer")));
        Assert.True(Visible("PU1"));
        Do("press OptionsCH");
        Assert.True(Visible("PauseOptionsCH"));
        Assert.False(Visible("PauseButtonsCH"));
        Do("press BackCH", "press HelpCH");
        Assert.True(Visible("Page1CH"));
        Assert.False(Visible("PauseMenuCH"));
        for (int i = 0; i < 6; i++) Do("press HelpNextCH"); // Next on the last page does nothing
        Assert.True(Visible("Page6CH") && Visible("HelpDoneCH"));
        Do("press HelpDoneCH");
        Assert.True(Visible("PauseMenuCH") && Visible("PauseButtonsCH"));
        Do("press ResumeCH");
        Assert.False(Visible("PauseMenuCH") || Get<UnityStandardAssets.ImageEffects.BlurOptimized>("Main Camera").enabled);
        Assert.Equal(1, Time.timeScale);
        Do("key Escape", "key Escape");
        Assert.False(Visible("PauseMenuCH"));
        // Leaving for the menu with the ad resets score, moves and time scale, so the next round
        // isn't frozen.
        Do("key Escape", "press AdMenuCH");
        Assert.True(Logged("[SDK] interstitial ad") && Visible("MainMenuCH"));
        Assert.Equal((0, 0, 1f), (Scorescript.scorevalue, Movesscript.movesvalue, Time.timeScale));
        Do("press StartCH", "press PauseButton", "press QuitCH");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ARoundLeftForTheMenuIsOverAndTheNextOneCounts()
    {
        Lose();
        // Hard stays in the prefs from Lose, so the new round starts at 14 and one counted tap
        // leaves 13.
        Do("press PauseButton", "press Menu", "press Start", "tap");
        Assert.Equal("13", Label("movestrackerUI"));
    }

    [Fact]
    public void AVideoRevivesALostRound()
    {
        Lose();
        // Ads restores play with 8 moves and 00:45 and turns the timer white again; the clock then
        // runs.
        Do("wait 2", "press Ads");
        Assert.True(Visible("Balls"));
        Assert.False(Visible("LoseText") || Visible("Ads"));
        Assert.Equal(("8", "00:45", Color.white), (Label("movestrackerUI"), Label("UItimer"), Get<Text>("UItimer").color));
        Do("wait 1");
        Assert.Equal("00:44", Label("UItimer"));
        for (int i = 0; i < 8; i++) Do("tap");
        Assert.True(Visible("LoseText"));
        Do("wait 2", "press Video");
        Assert.Equal(("8", "00:45"), (Label("movestrackerUI"), Label("UItimer")));
        Assert.False(Visible("LoseText"));
    }

    [Fact]
    public void RestartsReloadTheRoundReset()
    {
        Lose("CH");
        // Seed 3 makes this restart skip the interstitial, and seed 1 makes the next one show it;
        // both reset to score 0 and Hard's 14 moves.
        Random.InitState(3);
        Do("press TryAgainCH");
        Assert.False(Logged("[SDK] interstitial ad"));
        Assert.Equal(("0", "14", false), (Label("scoretrackerUI"), Label("movestrackerUI"), Visible("LoseTextCH")));
        for (int i = 0; i < 14; i++) Do("tap");
        Random.InitState(1);
        Do("press TryAgainCH");
        Assert.True(Logged("[SDK] interstitial ad"));
        Assert.Equal("14", Label("movestrackerUI"));

        // Six hits win on Easy; Restart logs a rewarded video, puts PI1 back, clears the win, and
        // scoring starts again from 0.
        Round("Easy");
        foreach (var ball in new[] { "PI1", "PU1", "YE1", "GR1", "BL1", "PI2" }) Do("click " + ball);
        Do("press Restart");
        Assert.True(Logged("[SDK] rewarded video") && Visible("PI1"));
        Assert.Equal(("0", false), (Label("scoretrackerUI"), Visible("WinText")));
        Do("click PI1");
        Assert.Equal("1", Label("scoretrackerUI"));
    }
}
