/*
 * Drives whole scenes through the host's text commands ("wait", "next", "click", "answer", "key")
 * and checks the printed output, the speech bubble and named Unity objects. Each test gets a fresh
 * Play instance with Random seeded and static level state cleared, loads a scene or a ready level,
 * then plays one job of the game. Banners such as "== Scene1 ==" in the output show which scene
 * was loaded. Speech reads null whenever no bubble is on screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, played through the host's commands.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void Opening_ShowsEverySubtitleThenTheMission_AndAKeyLoadsScene1()
    {
        // Fourteen seconds in, the first subtitle, the first frame, the one-shot explosion clip
        // and the intro audio are all expected at once.
        var screen = Run("wait 14");
        Assert.Equal("I'll tell you how it happened for the first time", Find<Text>("Subtitles").text);
        Assert.Equal(1, Find<SpriteRenderer>("Frame1").color.a);
        Assert.Equal("Dark100_Stone_detonates", Find<AudioSource>("One shot audio").clip.name);
        Assert.True(Find<AudioSource>("IntroController").isPlaying);

        // The 35 extra seconds are appended to the first 14, so the ordered search below covers
        // every subtitle printed since the scene started.
        screen += Run("wait 35");
        var at = 0;
        // Each search starts where the previous match was found, so the subtitles must be printed
        // in this order; a line printed out of order makes IndexOf return -1.
        foreach (var line in new[] { "I'll tell you", "Everything went", "I couldn't", "I was just", "That guy",
            "when my", "Stupid", "Years passed", "Still with", "I'm working", "And my current", "to the system" })
        {
            at = screen.IndexOf(line, at);
            // Passing the line as the message makes a failure name the missing subtitle.
            Assert.True(at >= 0, line);
        }
        Assert.Equal(1, Find<SpriteRenderer>("Mission3").color.a);
        // A key press after the mission image loads Scene1.
        Assert.Contains("== Scene1 ==", Run("key"));
    }

    [Fact]
    public void Level1Tutorial_WaitsForAClick_ThenShowsTheHappyAndSadPrompts()
    {
        // The "Click to start" prompt must be printed within five seconds of loading.
        Assert.Contains("Click to start", Load("Scene1") + Run("wait 5"));
        Assert.Null(Speech);
        // Each "next" advances one prompt, and after the second prompt no bubble remains.
        Run("next");
        Assert.StartsWith("*Stay nervous!", Speech);
        Run("next");
        Assert.StartsWith("*But don't get hurt", Speech);
        Run("next");
        Assert.Null(Speech);
    }

    [Fact]
    public void ClickedObject_IsHoveredWalkedToAndTalkedTo_WithMovementBlockedMeanwhile()
    {
        // Level1 loads Scene1 and clicks through the start prompt and both tutorial lines, so the
        // level accepts actions from here on.
        Level1();
        var player = Find<Transform>("Player");
        Run("click Kovsh");
        // The clicked object is scaled up to 1.05 while it is the target. The player walks to x =
        // -3 and its description is shown.
        Assert.Equal(1.05f, Find<Transform>("Kovsh").localScale.x, 3);
        Assert.Equal(-3, player.position.x, 3);
        Assert.Equal("Bowl of water", Speech);
        // A click on Light while a bubble is open is blocked, so the player stays at x = -3.
        Run("click Light");
        Assert.Equal(-3, player.position.x, 3);
        Assert.Contains("2. Pour water over yourself", Run("next"));
        Run("answer 2");
        Assert.False(Find<Kovsh>("Kovsh").isFull);

        // Once another object becomes the target, Kovsh returns to scale 1.
        Run("click Stones", "next");
        Assert.Equal(1, Find<Transform>("Kovsh").localScale.x, 3);
        // Answer 3 is rejected in this state and leaves adrenaline at 90. After answer 1 closes
        // the dialog, movement works again and the player walks to x = 6.
        Assert.Contains("That can't be clicked now", Run("answer 3"));
        Assert.Equal(90, GameController.instance.Adrenalin);
        Run("answer 1", "click Light");
        Assert.Equal(6, player.position.x, 3);
    }

    [Fact]
    public void Level1State_ClampsAndDrivesTheBars_AndALossLoadsDefeat()
    {
        Level1();
        // Answer 2 at the Light costs 30 hit points and pushes adrenaline to its cap of 100. The
        // host prints both values as a status line.
        var screen = Run("click Light", "next", "answer 2", "next");
        Assert.Equal(70, GameController.instance.HitPoints);
        Assert.Equal(100, GameController.instance.Adrenalin);
        Assert.Contains("[HP 70, adrenaline 100]", screen);

        // Setting -5 directly is clamped to 0 by the next status print, and a zero adrenaline bar
        // loads Defeat within two more seconds.
        GameController.instance.Adrenalin = -5;
        Assert.Contains("[HP 70, adrenaline 0]", Run("wait 1.5"));
        Assert.Equal(0, GameController.instance.Adrenalin);
        Assert.Contains("== Defeat ==", Run("wait 2"));
    }

    [Fact]
    public void Bodyguard_SendsYouToWashFirst_AndPastTrust50GrantsTheAmbassador()
    {
        Level1();
        // The first talk with the bodyguard ends with him sending the player to wash.
        Run("click Agent", "next", "answer 1");
        Assert.Equal("You better wash your face first", Speech);
        Run("next");
        // GrantAccess starts from trust 60, and its third-tier talk raises it by 30 to 90, which
        // is past the 50 the access check requires.
        GrantAccess();
        Assert.Equal(90, Find<Agent>("Agent").Trust);
        Assert.True(Find<Agent>("Agent").TrustEnoughForPosolAccess());
    }

    [Fact]
    public void Ambassador_RefusesFirst_ThenDrinks_AndOver100TrustTellsTheDogsName()
    {
        Level1();
        // Before access, the ambassador's bodyguard line and the player's own thought are shown,
        // one per "next".
        Run("click Posol");
        Assert.Equal("Back off, boss is resting", Speech);
        Run("next");
        Assert.StartsWith("*I'd better make friends", Speech);
        Run("next");
        GrantAccess();
        // After access, answer 1 in the first talk gives the ambassador trust 10.
        Run("click Posol", "next", "answer 1");
        Assert.Equal(10, Find<Posol>("Posol").Trust);

        // With trust forced to 101, the dog-name branch is offered. Two more bubbles and a second
        // later, Intro2 loads.
        Find<Posol>("Posol").Trust = 101;
        Run("click Posol", "next", "answer 3", "next", "answer 2");
        Assert.Equal("We named it .sdb&93@bWR0_2", Speech);
        Assert.Contains("== Intro2 ==", Run("next", "next", "wait 1"));
    }

    [Fact]
    public void SaunaObjects_MakeSteamFindTheStoneSoakTheBesomAndBurnAHand()
    {
        Level1();
        // Answer 4 at Kovsh makes steam, shows the wet overlay fully and leaves adrenaline at 90.
        Run("click Kovsh", "next", "answer 4");
        Assert.True(GameController.instance.Steam);
        Assert.Equal(1, Find<SpriteRenderer>("Wet").color.a);
        Assert.Equal(90, GameController.instance.Adrenalin);

        // The stone is found only once; the second look at Stones no longer mentions it.
        Run("click Stones", "next", "answer 4");
        Assert.Equal("You've found a weird stone", Speech);
        Run("next", "click Stones");
        Assert.DoesNotContain("weird stone", Run("next"));
        Run("answer 1");

        // Soaking the besom swaps its sprite to "Wet" and counts one refill on the barrel.
        Run("click Venik", "next", "answer 2");
        Assert.Equal("Wet", Find<SpriteRenderer>("Venik").sprite.name);
        Assert.Equal(1, Find<Water>("Water").refillCount);

        // Touching the stove costs 30 hit points, shows the handprint child on the stove and
        // pushes adrenaline to 100 within a second.
        Run("click Stove", "next", "answer 2", "wait 1");
        Assert.Equal(70, GameController.instance.HitPoints);
        Assert.Equal(1, GameObject.Find("Stove").transform.FindChild("handprint").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(100, GameController.instance.Adrenalin);
    }

    [Fact]
    public void Level1Monologue_SaysTheThreeMissionLines()
    {
        Level1();
        // Each "next" steps through the level's three monologue lines, and the bubble closes after
        // the last one.
        Run("click Tutorial1");
        Assert.StartsWith("*I must make the ambassador", Speech);
        Run("next");
        Assert.StartsWith("*He looks dumb enough", Speech);
        Run("next");
        Assert.StartsWith("*I have to stay focused", Speech);
        Run("next");
        Assert.Null(Speech);
    }

    [Fact]
    public void SecondIntro_ShowsTwoLinesAndTwoImages_ThenAKeyLoadsScene2()
    {
        // Within twelve seconds Intro2 prints both lines and shows the second mission image; a key
        // then loads Scene2.
        var screen = Load("Intro2") + Run("wait 12");
        Assert.Contains("After that I decided not to use my superpower anymore", screen);
        Assert.Contains("Afraid of my superpower, afraid to hurt people, hah", screen);
        Assert.Equal(1, Find<SpriteRenderer>("Mission2").color.a);
        Assert.Contains("== Scene2 ==", Run("key"));
    }

    [Fact]
    public void Level2Tutorial_WaitsForAClick_ThenShowsTheMarkAndTheHappyPrompt()
    {
        // The adrenaline mark does not exist until the first click after the start prompt.
        Assert.Contains("Click to start", Load("Scene2") + Run("wait 5"));
        Assert.Null(GameObject.Find("AdMark"));
        Run("next");
        Assert.NotNull(GameObject.Find("AdMark"));
        Assert.StartsWith("*Stay calm!", Speech);
        Run("next");
        Assert.Null(Speech);
    }

    [Fact]
    public void Level2State_DrivesTheInvertedBar_AndReaching100StoresIntro2AndLoadsDefeat()
    {
        Level2();
        // On this level the bar is inverted: adrenaline 10 gives fillAmount 1 - 10/100 = 0.9.
        Assert.Contains("[adrenaline 10]", Run("click TV", "next", "answer 3", "wait 1"));
        Assert.Equal(0.9f, Find<Image>("AdBar").fillAmount, 3);

        // From 95, the same TV answer ends at 100 rather than above it. Reaching 100 loads Defeat
        // within three seconds.
        GameController2.instance.Adrenalin = 95;
        Run("click TV", "next", "answer 3");
        Assert.Equal(100, GameController2.instance.Adrenalin);
        Assert.Contains("== Defeat ==", Run("wait 3"));
        // Defeat is told to restart from Intro2 rather than from the first intro.
        Assert.Equal("Intro2", LoseController.LevelToLoad);
    }

    [Fact]
    public void Guard_JokesFlirtsTwiceAtMost_AndTakesRudeness()
    {
        Level2();
        var guard = Find<Guard>("Guard");
        // Answer 4 leaves the guard's trust at 90 and answer 2 at 100; the two conversations that
        // follow use the flirt option twice.
        Run("click Guard", "next", "answer 4");
        Assert.Equal(90, guard.Trust);
        Run("click Guard", "next", "answer 2");
        Assert.Equal(100, guard.Trust);
        Run("click Guard", "next", "answer 3", "next", "next");
        Run("click Guard", "next", "answer 3", "next", "next", "next");
        // After two flirts the option is still listed but marked disabled.
        Assert.Contains("3. Flirt (disabled)", Run("click Guard", "next"));
        // Adrenaline ends at 35 after all these guard conversations.
        Assert.Equal(35, GameController2.instance.Adrenalin);
    }

    [Fact]
    public void Computer_IsHackedStepByStep_AndDestroyingTheMisslesWins()
    {
        Level2();
        // The first session passes the password stage; each later click on Computer resumes at the
        // next hacking stage.
        Run("click Computer", "next", "answer 3", "next", "answer 2", "next", "next", "answer 2", "next", "next");
        Run("click Computer");
        Assert.Equal("Choose the right statement", Speech);
        Run("next", "answer 1", "next", "answer 2", "next", "answer 1", "next", "next");
        Run("click Computer");
        Assert.Equal("System core is opened\nChoose account", Speech);
        // Answer 5 on the chosen account destroys the missiles. After the closing bubbles the
        // victory image fades in fully, then Victory loads.
        Run("next", "answer 2", "next", "next", "next", "answer 5");
        Assert.Equal("Missles destroyed", Speech);
        Run("next", "next", "wait 2");
        Assert.Equal(1, Find<CanvasGroup>("VictoryImage").alpha);
        Assert.Contains("== Victory ==", Run("wait 2"));
    }

    [Fact]
    public void OfficeObjects_PlayMusicEatTheFishAndTheCandy()
    {
        Level2();
        // Answer 2 starts the music at full volume; ten seconds after the talk it has faded to 0
        // and is marked off.
        Run("click Music", "next", "answer 2");
        var music = Find<AudioSource>("Music");
        Assert.True(music.isPlaying);
        Assert.Equal(1, music.volume);
        Run("wait 2", "next", "next", "wait 10");
        Assert.Equal(0, music.volume);
        Assert.False(Find<Music>("Music").turnedOn);

        // Eating the fish clears the flag and makes its sprite fully transparent.
        Run("click Akvarium", "next", "answer 3", "next");
        Assert.False(Find<Akvarium>("Akvarium").isFish);
        Assert.Equal(0, GameObject.Find("Akvarium").transform.FindChild("Fish").GetComponent<SpriteRenderer>().color.a);

        // Adrenaline is stored first so the last assert can show it was above zero before the
        // candy reset it to 0 and removed the candy object.
        var adrenalin = GameController2.instance.Adrenalin;
        Run("click Candy", "next", "next", "next", "next", "answer 2");
        Assert.Null(GameObject.Find("Candy"));
        Assert.Equal(0, GameController2.instance.Adrenalin);
        Assert.True(adrenalin > 0);
    }

    [Fact]
    public void Level2Monologue_SaysTheFourLines()
    {
        Level2();
        // The last monologue line is compared in full, not just by its start.
        Run("click Tutorial2");
        Assert.StartsWith("*I should hack computer", Speech);
        Run("next");
        Assert.StartsWith("*But if I turn into male", Speech);
        Run("next");
        Assert.StartsWith("*He's such pain", Speech);
        Run("next");
        Assert.Equal("*Oh well, whatever. I just have to stay calm.*", Speech);
    }

    [Fact]
    public void DefeatScreen_OffersRestartAfterTwoSeconds_ToTheStoredLevelOnceThenTheStart()
    {
        // A restart is refused until the restart group has faded in, which takes under three
        // seconds.
        LoseController.LevelToLoad = "Intro2";
        Load("Defeat");
        Assert.Contains("That can't be clicked now", Run("click Restart"));
        Run("wait 3");
        Assert.Equal(1, Find<CanvasGroup>("RestartGroup").alpha);
        // The first restart goes to the stored level. The stored level is used only once, so a
        // second Defeat restarts from Intro.
        Assert.Contains("== Intro2 ==", Run("click Restart"));

        Load("Defeat");
        Assert.Contains("== Intro ==", Run("wait 2", "click Restart"));
    }

    [Fact]
    public void VictoryScreen_LoadsAndStays()
    {
        Assert.Contains("== Victory ==", Load("Victory"));
        // No banner within ten seconds means Victory loads nothing further on its own.
        Assert.DoesNotContain("==", Run("wait 10"));
        Assert.NotNull(GameObject.Find("WinController"));
    }

    [Fact]
    public void AutoFade_LoadsByNameOrIndexOnce_IgnoringCallsDuringTheFade()
    {
        Load("Victory");
        var screen = string.Empty;
        // For two seconds, calls alternate by name and by build index every 0.02 s. Only the first
        // call, for Defeat, takes effect, so exactly one banner is printed.
        for (var frame = 0; frame < 100; frame++)
        {
            if (frame % 2 == 0)
                AutoFade.LoadLevel("Defeat", 1f, 1f, Color.black);
            else
                AutoFade.LoadLevel(2, 1f, 1f, Color.black);
            screen += Run("wait 0.02");
        }
        Assert.Equal("== Defeat ==", screen.Trim());
        // The fade object is gone once its fade ends, so a new call works again; build index 2
        // loads Intro2.
        Assert.Null(GameObject.Find("AutoFade"));

        AutoFade.LoadLevel(2, 1f, 1f, Color.black);
        Assert.Contains("== Intro2 ==", Run("wait 1"));
    }

    [Fact]
    public void SoundPlayer_PlaysTheClipOnItsAudioSource()
    {
        // Adding SoundPlayer to an object that has an AudioSource sets the static instance; play
        // then assigns the clip to that source and starts it.
        var source = new GameObject("Sound").AddComponent<AudioSource>();
        source.gameObject.AddComponent<SoundPlayer>();
        var clip = new AudioClip();
        SoundPlayer.instance.play(clip);
        Assert.Same(clip, source.clip);
        Assert.True(source.isPlaying);
    }
}
