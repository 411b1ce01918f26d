/*
 * Fills the slides request form with the SlidesRequest script and checks two things: what the
 * local server logs in show.Requests, and the callback text shown. The cases are a request that
 * goes through, a mail too short to send, a talk still to come, and a server that is down.
 */
using System.IO;
using System.Linq;
using Xunit;
using static Roadshow;

// The slides request form, the server's answer and the callback screen.
public class SlidesRequestTests
{
    const string Sent = "Ihre Anfrage wird automatisch nach der Veranstaltung an den Vortragenden weitergeleitet.";

    [Fact]
    public void RequestReachesTheServerWithTheFormAndShowsItsAnswer()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(new[] { Locations, Koln, AnnasRow }.Concat(SlidesRequest("max@example.org")).Append(Ok).ToArray());
        Assert.Equal(4, Lines(string.Concat(steps), "keyboard opens").Length);
        Assert.Contains("TextField 96,587,448,68 textfieldGuiSkin \"max@example.org\"", steps[^3]);
        // With Ok appended, steps[^2] is the callback shown after sending, and steps[^1] is the
        // details page Ok returns to.
        Assert.Contains($"textCallbackSkin \"{Sent}\"", steps[^2]);
        Assert.Contains("request ptime=1383639300 clientmail=max@example.org presentormail=anna.berger@nordlicht.example name=Max Muster position=Leiter firma=Nordlicht\n", show.Requests);
        // This talk's ptime lies in the past, so the speaker is mailed at once.
        // TalkStillToComeIsStoredForLater shows that no mail goes out for a later talk.
        Assert.Contains("mail to anna.berger@nordlicht.example", show.Requests);
        Assert.Contains("detailsSpeakerName \"Anna Berger\"", steps[^1]);
    }

    [Fact]
    public void MailOfTwoCharactersSendsNothing()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(new[] { Locations, Koln, AnnasRow }.Concat(SlidesRequest("ab")).ToArray());
        // A two-character mail is refused before sending, so the send button stays on screen and
        // the server logs nothing at all.
        Assert.Contains("sendenButtonSkin", steps[^1]);
        Assert.Equal("", show.Requests);
    }

    [Fact]
    public void TalkStillToComeIsStoredForLater()
    {
        using Roadshow show = new Roadshow();
        string koln = Path.Combine(show.Content, "app", "data", "json", "koln.json");
        // Rewriting the row's ptime in the served koln.json to a much later value makes the talk
        // one still to come.
        File.WriteAllText(koln, File.ReadAllText(koln).Replace("1383639300", "4102444800"));
        string[] steps = show.Run(new[] { Locations, Koln, AnnasRow }.Concat(SlidesRequest("max@example.org")).ToArray());
        Assert.Contains("textCallbackSkin \"Die Präsentationsunterlagen stehen erst nach dem Vortrag zur Verfügung.\\n" + Sent, steps[^1]);
        Assert.Contains("request ptime=4102444800", show.Requests);
        Assert.DoesNotContain("mail to", show.Requests);
    }

    [Fact]
    public void WithoutServerTheFailureIsShown()
    {
        using Roadshow show = new Roadshow();
        // This empty run fills the cache while the server still serves. After Stop the schedule
        // still opens offline, and only the request fails.
        show.Run();
        show.Stop();
        string[] steps = show.Run(new[] { Locations, Koln, AnnasRow }.Concat(SlidesRequest("max@example.org")).ToArray());
        Assert.Contains("textCallbackSkin \"Something went wrong, please try again later!\"", steps[^1]);
    }
}
