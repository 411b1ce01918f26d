/*
 * Checks start-up against the local content server. The first start shows the splash, downloads
 * each city file and picture into show.Data, and stores version=1. Later starts load nothing and
 * work offline, a higher version.txt brings an update, and a failed download leaves no stored
 * version, so the next start retries. The main menu links, SetMenuState and Escape are checked
 * too.
 */
using System.IO;
using System.Linq;
using Xunit;
using static Roadshow;

// Start and sync, the main menu, SetMenuState and Escape.
public class StartTests
{
    [Fact]
    public void FirstStartFillsTheCacheAndLaterStartsWorkFromIt()
    {
        using Roadshow show = new Roadshow();
        string[] first = show.Run();
        // Only the text before the first "need update" is searched, so the splash must be drawn
        // before the update runs.
        Assert.Contains("Texture 0,0,640,960 100x50 splashScreen1", first[0].Split("need update")[0]);
        Assert.Contains("mainMenu_locationsSkin", first[0]);
        // Ordinal order puts PlayerPrefs.txt first, because upper case sorts before lower case.
        Assert.Equal(new[] { "PlayerPrefs.txt", "anna.png", "ben.png", "dieter.png", "frankfurt.json", "hamburg.json", "koln.json", "munchen.json", "wien.json", "zurich.json" },
            Directory.GetFiles(show.Data).Select(Path.GetFileName).Order(System.StringComparer.Ordinal));
        // Anna speaks in two cities: her picture is loaded once.
        Assert.Single(Lines(first[0], "start load: anna.png"));
        string prefs = Path.Combine(show.Data, "PlayerPrefs.txt");
        Assert.Equal("version=1", File.ReadAllText(prefs).Trim());

        Assert.DoesNotContain("start load", show.Run()[0]);

        show.Stop();
        // With the server stopped, every one of the six cities must still open from the cache.
        // Back returns to the list before each next city.
        string[] offline = show.Run(Locations, Wien, Back, "tap 320 330", Back, "tap 320 430", Back, Koln, Back, "tap 320 630", Back, "tap 320 730");
        foreach (string title in new[] { "WIEN - 22.", "ZÜRICH - 24.", "HAMBURG - 29.", "KÖLN - 05.", "FRANKFURT - 07.", "MÜNCHEN - 13." })
            Assert.Contains($"scheduleTitle \"{title}", string.Concat(offline));

        File.WriteAllText(Path.Combine(show.Content, "app", "data", "version.txt"), "2");
        show.Serve();
        // Raising version.txt to 2 makes the next start report need update and then store
        // version=2.
        Assert.Contains("need update", show.Run()[0]);
        Assert.Equal("version=2", File.ReadAllText(prefs).Trim());
    }

    [Fact]
    public void AFailedDownloadOpensTheMenuAndTheNextStartDownloadsAgain()
    {
        using Roadshow show = new Roadshow();
        string ben = Path.Combine(show.Content, "app", "img", "ben.png");
        File.Move(ben, ben + ".away");
        Assert.Contains("mainMenu_locationsSkin", show.Run()[0]);
        // Without PlayerPrefs.txt no version is stored, so the next start downloads everything
        // again.
        Assert.False(File.Exists(Path.Combine(show.Data, "PlayerPrefs.txt")));

        File.Move(ben + ".away", ben);
        Assert.Contains("start load: ben.png", show.Run()[0]);
        Assert.True(File.Exists(Path.Combine(show.Data, "ben.png")));
    }

    [Fact]
    public void MainMenuButtonsOpenTheirPages()
    {
        using Roadshow show = new Roadshow(serve: false);
        string[] steps = show.Run("tap 100 180", "tap 500 180", "tap 320 780", Locations);
        Assert.Equal(new[] { "OpenURL https://twitter.com/example_event", "OpenURL https://www.facebook.com/example.event", "OpenURL http://www.studio.example/en/" },
            Lines(string.Concat(steps), "OpenURL"));
        foreach (string city in new[] { "wien", "zurich", "hamburg", "koln", "frankfurt", "munchen" })
            Assert.Contains(city + "ButtonSkin", steps[4]);
    }

    [Fact]
    public void SetMenuStateChangesTheScreenAndEscapeQuits()
    {
        using Roadshow show = new Roadshow(serve: false);
        string[] steps = show.Run("send SetMenuState locations", "key escape", Locations);
        Assert.Contains("wienButtonSkin", steps[1]);
        // There are three commands but only three steps, because the run ends when escape quits,
        // so Locations never runs.
        Assert.Equal(3, steps.Length);
        Assert.EndsWith("quit\n", steps[2]);
    }
}
