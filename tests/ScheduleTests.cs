/*
 * Opens city schedules through Roadshow scripts and checks the drawn controls by rectangle
 * (x,y,width,height), skin and text. The tests cover the header and rows, drag scrolling with its
 * glide, which taps open a row, the speaker details with picture sizing and links, and the map web
 * view. Steps are indexed as in the other tests: steps[0] before any command, steps[i] after
 * command i.
 */
using Xunit;
using static Roadshow;

// A city's schedule, its touch handling, the speaker's details and the city map.
public class ScheduleTests
{
    [Fact]
    public void CityButtonShowsTitleAddressAndRows()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(Locations, Koln, Back);
        Assert.Contains("Box 128,40,356,30 scheduleTitle \"KÖLN - 05. NOVEMBER 2013\"", steps[2]);
        Assert.Contains("scheduleTitle1 \"Wolkenburg \\nMauritiussteinweg 59 \\n50676 Köln\"", steps[2]);
        Assert.Contains("Label 22,304,106,96 textTimeSkin \"09:15\"", steps[2]);
        Assert.Contains("Label 128,304,512,48 textTitleSkin \"DIE ZUKUNFT DER DIGITALEN...\"", steps[2]);
        Assert.Contains("Label 128,352,512,48 textTitleSkin \"Anna Berger\"", steps[2]);
        // The row at y 208 is a header without a speaker, so it is drawn unclickable. The first
        // speaker row follows at 304, and each row is 96 high.
        Assert.Contains("Button 0,208,640,96 scheduleButtonNotClickable", steps[2]);
        Assert.Contains("Button 0,304,640,96 scheduleSkin", steps[2]);
        Assert.Contains("kolnButtonSkin", steps[3]);
    }

    [Fact]
    public void DragScrollsWithAGlideAndATapOpensTheRow()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(Locations, Koln, "drag 320 500 -30", "wait 1", AnnasRow);
        // The -30 drag moves the list to offset 107. In the next second the glide carries it on to
        // 141, and neither step opens a row.
        Assert.Contains("ScrollView 0,160,640,640 at 0,107", steps[3]);
        Assert.Contains("ScrollView 0,160,640,640 at 0,141", steps[4]);
        Assert.DoesNotContain("detailsSpeakerName", steps[4]);
        // With the list scrolled, the tap that AnnasRow makes now lands on Ben Hofmann's row.
        Assert.Contains("detailsSpeakerName \"Ben Hofmann\"", steps[5]);
    }

    [Fact]
    public void TapsOnTheHeaderStripBelowTheListOrOnARowWithoutSpeakerOpenNothing()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(Locations, Wien, "tap 320 190", "tap 320 600", "tap 320 250", "tap 320 450");
        // steps[3..6] excludes its end, so it covers the outputs of the three taps at y 190, 600
        // and 250.
        foreach (string step in steps[3..6])
            Assert.Contains("scheduleTitle \"WIEN", step);
        // The header-strip tap and the tap below the list log no selection. The tap at y 250 does
        // select row 0, but because that row has no speaker, the Wien schedule stays on screen.
        Assert.DoesNotContain("Player selected", string.Concat(steps[3..5]));
        Assert.Contains("Player selected row 0", steps[5]);
        Assert.Contains("detailsSpeakerName \"Ben Hofmann\"", steps[6]);
    }

    [Fact]
    public void DetailsShowThePictureCompanyAndTopicAndOpenTheLinks()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(Locations, Koln, AnnasRow, "drag 320 600 -60", Company, Back, LinkedIn, Back);
        // The 300x400 portrait is drawn 271 high and 203 wide, which keeps its 3:4 ratio: 271 ×
        // 300 / 400 ≈ 203.
        Assert.Contains("Texture 61,64,203,271 300x400\n", steps[3]);
        Assert.Contains("detailsSpeakerPosition \"Geschäftsführerin\"", steps[3]);
        Assert.Contains("Box 280,256,264,80 normalButtonSkin \"Nordlicht Digital...\"", steps[3]);
        Assert.Contains("detailsInfos \"Topic: \\nDie Zukunft der digitalen Kommunikation\"", steps[3]);
        Assert.Contains("ScrollView 53,384,533,436 at 0,48", steps[4]);
        Assert.Contains("web view shows http://www.nordlicht.example\n", steps[5]);
        Assert.Contains("web view closed", steps[6]);
        Assert.Contains("detailsSpeakerName \"Anna Berger\"", steps[6]);
        Assert.Contains("OpenURL https://www.linkedin.example/in/anna-berger", steps[7]);
        Assert.Contains("scheduleTitle \"KÖLN", steps[8]);
    }

    [Fact]
    public void WidePicturesAreCappedAtHalfTheScreenAndMissingOnesUseTheDefault()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(Locations, Koln, "tap 320 450", Back, "tap 320 640");
        // The 600x300 picture is capped at 320 wide, half of 640, and its height follows the 2:1
        // ratio down to 160.
        Assert.Contains("Texture -56,64,320,160 600x300\n", steps[3]);
        Assert.Contains("Texture 61,64,203,271 300x400 defaultProfileImg", steps[5]);
        Assert.DoesNotContain("normalButtonSkin", steps[3]);
        Assert.DoesNotContain("linkedinButtonSkin", steps[5]);
    }

    [Fact]
    public void MapButtonShowsTheCityMapInTheWebView()
    {
        using Roadshow show = new Roadshow();
        string[] steps = show.Run(Locations, Koln, Map, Back);
        // The query leaves out the venue line and URL-encodes the address: spaces become + and ö
        // becomes its UTF-8 bytes, %C3%B6.
        Assert.Contains("web view shows https://maps.google.com/maps?q=Mauritiussteinweg+59+50676+K%C3%B6ln", steps[3]);
        Assert.Contains("web view closed", steps[4]);
        Assert.Contains("scheduleTitle \"KÖLN", steps[4]);
    }
}
