/*
 * Captures the screen into a texture, saves it as a PNG under the persistent data path, then
 * shares it through Facebook or an Android mail call. The two fields rawScreenCapture and
 * lastPhotoName are the shared state: takePicture fills both. Facebook upload sends the in-memory
 * texture after authorization completes, while mail sends the saved file by path. Mailing
 * therefore expects takePicture to have run first.
 */
using System;

[System.Serializable]
public class SocialMediaController : UnityEngine.MonoBehaviour
{
    public MainGUI main;
    private Facebook FB;
    public UnityEngine.Texture2D rawScreenCapture;
    private string lastPhotoName;

    public virtual void Start()
    {
        FB = Facebook.instance;
        Facebook.instance.OnCallBack += FB.onFBcallback;
        // The texture is sized once, to the screen dimensions at Start, with mipmaps enabled.
        rawScreenCapture = new UnityEngine.Texture2D(UnityEngine.Screen.width, UnityEngine.Screen.height, UnityEngine.TextureFormat.RGB24, true);
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator takePicture()
    {
        // ReadPixels has to run after the frame finishes rendering, so it waits for end of frame
        // first.
        yield return new UnityEngine.WaitForEndOfFrame();
        UnityEngine.MonoBehaviour.print("store screenshot");
        rawScreenCapture.ReadPixels(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), 0, 0, true);
        yield return new UnityEngine.WaitForEndOfFrame();
        // Apply pushes the read pixels into the texture before it is encoded or uploaded.
        rawScreenCapture.Apply();
        yield return new UnityEngine.WaitForSeconds(1);
        // The name joins year, month, day, hour, minute and second with no separators or zero padding.
        lastPhotoName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + ".png";
        UnityEngine.Debug.Log("photoname: " + lastPhotoName);
        System.IO.File.WriteAllBytes(UnityEngine.Application.persistentDataPath + "/" + lastPhotoName, rawScreenCapture.EncodeToPNG());
        // The menu switches only after the file is written.
        main.SetMenuState("processPhoto");
    }

    public virtual void shareOnFacebook() => FB.Authorize();

    public virtual System.Collections.IEnumerator onAuthorizeDone()
    {
        UnityEngine.Debug.Log("onAuthorizeDone");
        yield return new UnityEngine.WaitForSeconds(1);
        // The upload sends the texture already in memory, not the file saved on disk.
        FB.uploadImage(rawScreenCapture);
    }

    public virtual void onPhotoUploadSucces() => UnityEngine.Debug.Log("onPhotoUploadSucces");

    public virtual void sendPhotoWithMail()
    {
        UnityEngine.Debug.Log("sendPhotoWithMail");
        UnityEngine.AndroidJavaClass androidJavaClass = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        UnityEngine.AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        // The activity method receives the full file path, which depends on takePicture having set
        // lastPhotoName.
        androidJavaObject.Call("sendMailWithAttach", new System.Object[] { UnityEngine.Application.persistentDataPath + "/" + lastPhotoName });
    }
}
