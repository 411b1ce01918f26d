/*
 * Drives the KuckMal screen through Roadshow scripts and checks each step's recorded output: the
 * plane and its banner text, leaving and coming back mid-flight, and the photo with its two
 * sharing paths. Run returns one string per step, with index 0 recorded before the first command,
 * so steps[i] is the output after command i.
 */
using System.IO;
using Xunit;
using static Roadshow;

// The plane with its banner, the photo and its sharing.
public class KuckMalTests
{
    [Fact]
    public void PlaneFliesInAndTheBannerTakesTheTextInUpperCaseAscii()
    {
        using Roadshow show = new Roadshow(serve: false);
        string[] steps = show.Run(KuckMal, "wait 16", "tap 300 880", "type Grüße", "tap 550 880");
        Assert.Contains("planeText shown", steps[1]);
        Assert.Contains("airPlaneBody hidden", steps[1]);
        // Sixteen seconds in, the plane has settled at an x just above -20.1. Only now is its body
        // shown, after being hidden right after opening.
        Assert.InRange(PlaneX(steps[2]), -20.1f, -20f);
        Assert.Contains("airPlaneBody shown", steps[2]);
        Assert.Contains("TextField 229,850,274,73 textfieldAndButton \"Grüße\"", steps[4]);
        // Ü and ß are not ASCII, so after upper-casing each becomes '?': Grüße gives GR??E.
        Assert.Contains("planeText shown 0,0,0 \"GR??E\"", steps[5]);
    }

    [Fact]
    public void BackStopsThePlaneAndTheNextVisitFliesInAgain()
    {
        using Roadshow show = new Roadshow(serve: false);
        string[] steps = show.Run(KuckMal, "wait 5", Back, KuckMal, "wait 1.5", "wait 16");
        Assert.True(PlaneX(steps[2]) < -4);
        Assert.Contains("airPlane shown 0,0,0", steps[3]);
        Assert.Contains("planeText hidden", steps[3]);
        // The new visit starts the flight over. At 1.5 seconds x is back at 0 instead of near the
        // -4 where Back stopped it.
        Assert.Equal(0, PlaneX(steps[5]));
        Assert.InRange(PlaneX(steps[6]), -20.1f, -20f);
        Assert.Contains("airPlaneBody shown", steps[6]);
    }

    [Fact]
    public void PhotoIsSavedAndSharedOnFacebookAndByMail()
    {
        using Roadshow show = new Roadshow(serve: false);
        string[] steps = show.Run(KuckMal, Photo, "wait 2", ShareOnFacebook, "wait 2", ShareByMail, Back);
        string photo = Directory.GetFiles(show.Data, "*.png")[0];
        byte[] png = File.ReadAllBytes(photo);
        // Bytes 16 to 23 of a PNG are the IHDR width and height as big-endian 32-bit numbers.
        // 0,0,2,128 is 640 and 0,0,3,192 is 960.
        Assert.Equal(new byte[] { 0, 0, 2, 128, 0, 0, 3, 192 }, png[16..24]);
        Assert.Contains("Texture 0,0,640,960 640x960\n", steps[3]);
        Assert.Contains("Facebook: signed in\nonAuthorizeDone", steps[4]);
        Assert.Contains($"Facebook: uploaded a photo of {png.Length} bytes\nonPhotoUploadSucces", steps[5]);
        Assert.Contains($"Android com.unity3d.player.UnityPlayer.currentActivity.sendMailWithAttach({photo})", steps[6]);
        Assert.Contains("takePhotoButtonSkin", steps[7]);
    }
}
