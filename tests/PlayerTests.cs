using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void WalksAndFaces()
    {
        string[] screens = Screens("click Start", "step 50 RightArrow", "step 1 LeftArrow", "step 1 D", "step 1 A", "step 1 RightArrow");
        Assert.Equal("(1.00, 0.00)", Line(screens[2], "Player"));
        Assert.Equal(new[] { true, false, true, false }, screens.Skip(3).Select(s => Line(s, "Player").EndsWith("flipped")));
    }

    [Fact]
    public void JumpsFromTheGroundOnly()
    {
        // The second UpArrow comes in the air and adds nothing: the rise stays 0.04 a frame.
        string[] screens = Screens("click Start", "step 1 UpArrow", "step 1", "step 1 UpArrow", "step 1");
        Assert.Equal(new[] { "(0.00, 0.00)", "(0.00, 0.04)", "(0.00, 0.08)", "(0.00, 0.12)" }, screens.Skip(2).Select(s => Line(s, "Player")));
    }

    // The stand-in has no collision response, so the player can walk on past WallL, where that
    // wall is on its right (WallR lies behind the Exit and above nothing but the ground).
    [Theory]
    [InlineData(125, "(-2.35, 0.10) flipped")]
    [InlineData(225, "(-4.65, 0.10) flipped")]
    public void WallJumpNudgesAwayFromTheWall(int frames, string after)
    {
        string[] screens = Screens("click Start", $"step {frames} LeftArrow", "step 1 UpArrow", "step 1", "step 1 UpArrow", "step 1");
        Assert.Equal(after, Line(screens[5], "Player"));
        Assert.EndsWith(", 0.18) flipped", Line(screens[6], "Player"));
    }

    [Theory]
    [InlineData(70, "coin", "Coin", "Score", "Score: 1")]
    [InlineData(170, "bone", "Bone", "Lives", "Lives: 4")]
    public void PickupGoesWithItsSound(int frames, string sound, string pickup, string hud, string shown)
    {
        string screen = Screens("click Start", $"step {frames} RightArrow")[2];
        Assert.Contains($"sound {sound} at (", screen);
        Assert.Equal("", Line(screen, pickup));
        Assert.Equal($"\"{shown}\"", Line(screen, hud));
    }

    [Fact]
    public void EnemyContactsCostOneLifeEachUntilDeath()
    {
        // Standing at x 8, the patrol passes the player twice a swing, each contact many frames long.
        string[] screens = Screens("click Start", "step 400 RightArrow", "step 50", "step 1000", "click Back", "click Start", "step 1");
        Assert.Equal("\"Lives: 4\"", Line(screens[2], "Lives"));
        Assert.Single(Regex.Matches(screens[3], "sound hurt at"));
        Assert.Equal("\"Lives: 3\"", Line(screens[3], "Lives"));
        Assert.Equal(3, Regex.Matches(screens[4], "sound hurt at").Count);
        Assert.Equal("You Died", Scene(screens[4]));
        Assert.DoesNotContain("Lives", screens[4]);
        Assert.Equal("Start", Scene(screens[5]));
        Assert.Equal("\"Lives: 3\"", Line(screens[7], "Lives"));
    }

    [Fact]
    public void ExitsOpenTheNextSceneWithTheSameHud()
    {
        string[] screens = Screens("click Start", "step 710 RightArrow", "step 10 RightArrow", "step 720 RightArrow");
        Assert.Equal("Level 2", Scene(screens[3]));
        Assert.Single(Regex.Matches(screens[3], "  Lives "));
        Assert.Equal(Line(screens[2], "Lives"), Line(screens[3], "Lives"));
        Assert.Equal("\"Score: 1\"", Line(screens[3], "Score"));
        Assert.Equal("Game Over", Scene(screens[4]));
        Assert.DoesNotContain("Score", screens[4]);
    }
}
