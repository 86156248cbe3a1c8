/*
 * Clicks through the menu buttons and checks the scene named on each screen. It also checks that
 * an unknown button name only prints a message, and expects the start screen's Fade alpha to read
 * 1.00, 0.50, then 0.00 over two 50-frame steps and stay there.
 */
using System.Linq;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void ButtonsOpenTheirScenes()
    {
        string[] screens = Screens("click HowtoPlay", "click HowtoPlay2", "click Back", "click Credits1", "click Credits2", "click Credits3", "click Nope", "click Back", "click Start");
        // Ten screens: the start-up one plus one per command. Because "click Nope" runs no frame,
        // Credits 3 shows twice.
        Assert.Equal(new[] { "Start", "How to Play", "How to Play 2", "Start", "Credits 1", "Credits 2", "Credits 3", "Credits 3", "Start", "Level 1" }, screens.Select(Scene));
        // A name that is not on the screen is reported, and no frame runs.
        Assert.StartsWith("no Nope on the screen", screens[7]);
        Assert.Equal(Time(screens[6]), Time(screens[7]));
    }

    [Fact]
    public void FadeFallsToZeroAndStays()
    {
        string[] screens = Screens("step 50", "step 50", "step 50");
        Assert.Equal(new[] { "alpha 1.00", "alpha 0.50", "alpha 0.00", "alpha 0.00" }, screens.Select(s => Line(s, "Fade")));
    }
}
