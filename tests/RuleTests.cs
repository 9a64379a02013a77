/*
 * Pins down single rules that the scene tests depend on: clamps, thresholds and one-shot
 * behaviour, grouped by the part that owns them. Each class derives from Play, so it starts fresh
 * with seeded Random. Most tests set a field directly, run a few commands and read back the value
 * or the speech. Theories place values on each side of a threshold.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, grouped by the part that holds them.
/// </summary>
public class GameControllerRules : Play
{
    [Fact]
    public void HitPoints_ClampTo100_AndScreamBigOnlyForAFallOver25()
    {
        Load("Scene1");
        var game = GameController.instance;
        // 100 + 50 is clamped to 100. A fall of exactly 25, to 75, plays only the small scream; a
        // fall of 26, to 49, plays the big one.
        game.HitPoints += 50;
        Assert.Equal(100, game.HitPoints);
        game.HitPoints -= 25;
        Assert.True(game.scream.isPlaying);
        Assert.False(game.screamBig.isPlaying);
        game.HitPoints -= 26;
        Assert.True(game.screamBig.isPlaying);
    }

    [Fact]
    public void Loss_FiresOnce_WhenAdrenalinAndHitPointsReachZeroTogether()
    {
        Load("Scene1");
        // Both values hit zero in the same frame. After a second, the pop sound is playing and the
        // player sprite is fully opaque.
        GameController.instance.Adrenalin = 0;
        GameController.instance.HitPoints = 0;
        Run("wait 1");
        Assert.True(Find<AudioSource>("Chpok").isPlaying);
        Assert.Equal(1, Find<SpriteRenderer>("Player").color.a);
    }
}

public class DialogRules : Play
{
    [Fact]
    public void ClickInABubblesFirst03Seconds_IsIgnored()
    {
        Level1();
        Run("click Tutorial1");
        // The first click advances the bubble to the second line. The second click comes only 0.1
        // s after that line opened, inside its 0.3 s guard, so a full second later the same line
        // is still shown.
        DialogManager.Instance.EmptyClick();
        Run("wait 0.1");
        Assert.StartsWith("*He looks dumb enough", Speech);
        DialogManager.Instance.EmptyClick();
        Run("wait 1");
        Assert.StartsWith("*He looks dumb enough", Speech);
    }
}

public class AgentRules : Play
{
    /// <summary>
    /// Tier boundaries: 9 is below the first, 10 and 50 each start a new tier, and 70 lies in the
    /// top tier.
    /// </summary>
    [Theory]
    [InlineData(9, "What d'you want?")]
    [InlineData(10, "Do you prefer karate or boxing?")]
    [InlineData(50, "Ever killed anyone?")]
    [InlineData(70, "*Bodyguard looks relaxed*")]
    public void Bodyguard_TalksByTrustTier(float trust, string speech)
    {
        Level1();
        Find<Agent>("Agent").Trust = trust;
        Run("click Agent");
        Assert.Equal(speech, Speech);
    }

    [Fact]
    public void Bodyguard_GrantsNoAccess_WhileTrustStaysAt50()
    {
        Level1();
        Find<Agent>("Agent").Trust = 60;
        // Answer 3 brings trust from 60 down to exactly 50, and access requires more than 50.
        Run("click Agent", "next", "answer 3", "next");
        Assert.Equal(50, Find<Agent>("Agent").Trust);
        Assert.False(Find<Agent>("Agent").TrustEnoughForPosolAccess());
    }
}

public class PosolRules : Play
{
    /// <summary>
    /// Access is granted first so that the ambassador will talk at all; at 100 the dog question is
    /// absent and at 101 it is offered.
    /// </summary>
    [Theory]
    [InlineData(100, false)]
    [InlineData(101, true)]
    public void Ambassador_OffersTheDogTalkOnlyOver100Trust(float trust, bool offered)
    {
        Level1();
        GrantAccess();
        var posol = Find<Posol>("Posol");
        posol.TalkNumber = 1;
        posol.Trust = trust;
        Assert.Equal(offered, Run("click Posol", "next").Contains("What's your dog's name?"));
    }
}

public class SaunaRules : Play
{
    [Fact]
    public void WaterBarrel_EmptiesOnTheThirdUse()
    {
        Level1();
        var water = Find<Water>("Water");
        // Two uses leave the barrel full; the third empties it, after which Water offers a refill.
        water.UseWater();
        water.UseWater();
        Assert.True(water.isFull);
        water.UseWater();
        Assert.Contains("Take water from the barrel", Run("click Water", "next"));
    }
}

public class OfficeRules : Play
{
    /// <summary>
    /// The same cactus answer adds 10 at trust 86, 20 at 85 and 30 at 65.
    /// </summary>
    [Theory]
    [InlineData(86, 10)]
    [InlineData(85, 20)]
    [InlineData(65, 30)]
    public void Guard_PanicsMoreAsTrustFalls(int trust, float adrenalin)
    {
        Level2();
        Find<Guard>("Guard").Trust = trust;
        Run("click Kaktus", "next", "answer 3");
        Assert.Equal(adrenalin, GameController2.instance.Adrenalin);
    }

    [Fact]
    public void Computer_WarnsTheGuardOfAWrongPassword_AndAsksAgainNextTime()
    {
        Level2();
        // Answer 1 gives a wrong password, which leaves the guard's trust at 90. Because the hack
        // did not advance, the next click asks for the password again.
        Run("click Computer", "next", "answer 1");
        Assert.Equal("Wrong password", Speech);
        Run("next", "next", "next");
        Assert.Equal(90, Find<Guard>("Guard").Trust);
        Run("click Computer");
        Assert.Equal("Password required", Speech);
    }
}
