using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Play;

public class EnemyTests
{
    [Fact]
    public void EnemyPatrolsAndTurnsAtTheFlips()
    {
        string[] screens = Screens("click Start", "step 5", "step 100", "step 200").Skip(2).ToArray();
        foreach (string screen in screens)
        {
            Assert.Equal(8 + 1.5 * Math.Sin(Time(screen)), float.Parse(Regex.Match(Line(screen, "Enemy"), @"\(([\d.]+),").Groups[1].Value), 0.01);
        }
        Assert.Equal(new[] { false, true, false }, screens.Select(s => Line(s, "Enemy").EndsWith("flipped")));
    }

    [Fact]
    public void DropsComeOnATimerFallAndGo()
    {
        // At 1.06 s, 2.06 s, 4.06 s and 4.08 s; the copy went, not the prefab, so the next comes at 5.06 s.
        string[] screens = Screens("click Start", "step 51", "step 50", "step 100", "step 1", "step 49");
        Assert.Equal(new[] { "(12.00, 4.00)", "(12.00, 2.50)", "(12.00, -0.50)", "", "(12.00, 4.00)" }, screens.Skip(2).Select(s => Line(s, "Drop(Clone)")));
    }

    [Fact]
    public void SpawnerGivesAnExtraDropThatHurts()
    {
        // The player enters Spawner at 11.04 s and stays under it; the timer's drops come at 9.06 and 13.06 s.
        string[] screens = Screens("click Start", "step 550 RightArrow", "step 50 RightArrow", "step 60");
        Assert.Contains("Drop(Clone) (12.00, 4.00)", screens[2]);
        Assert.Equal(2, Regex.Matches(screens[2], "Drop").Count);
        Assert.Equal("\"Lives: 2\"", Line(screens[3], "Lives"));
        Assert.StartsWith("sound hurt at (12.00, 0.00)", screens[4]);
        Assert.Equal("\"Lives: 1\"", Line(screens[4], "Lives"));
        Assert.Equal(2, Regex.Matches(screens[4], "Drop").Count);
    }
}
