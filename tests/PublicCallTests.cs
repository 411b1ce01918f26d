using System.Linq;
using Xunit;
using static Roadshow;

// The calls that other components reach by message.
public class PublicCallTests
{
    [Fact]
    public void LoadJsonFromFtpFillsTheScheduleWithTheRowsAndTheirDatetime()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(new[] { Locations, Koln, "send loadJsonFromFtp http://www.eventdata.example/app/data/json/none.json",
            "send loadJsonFromFtp http://www.eventdata.example/app/data/json/wien.json", AnnasRow }.Concat(SlidesRequest("max@example.org")).ToArray());
        // A failed download keeps the schedule that was shown.
        Assert.Contains("textTitleSkin \"REGISTRIERUNG", steps[3]);
        Assert.Contains("textTitleSkin \"BEGRÜßUNG\"", steps[4]);
        Assert.DoesNotContain("REGISTRIERUNG", steps[4]);
        // The ptime comes from the Wien rows that replaced Köln's, not from Köln's own 1383639300.
        Assert.Contains("request ptime=1382430600 ", show.Requests);
    }

    [Fact]
    public void OpenFacebookIOSOpensTheWebPageUnlessTheAppWasPaused()
    {
        using Roadshow show = new Roadshow(serve: false);
        string[] steps = show.Run("send openFacebookIOS", "wait 2", "send openFacebookIOS", "pause", "wait 2");
        // The web page appears only once: the pause after the second send stops the second one.
        Assert.Equal(new[] { "OpenURL fb://profile/000000000000000", "OpenURL https://www.facebook.com/example.event", "OpenURL fb://profile/000000000000000" },
            Lines(string.Concat(steps), "OpenURL"));
    }
}
