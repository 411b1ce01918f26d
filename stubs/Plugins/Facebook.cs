// Stand-in for the Facebook plug-in's sign-in and photo upload. It signs in at once and answers
// as the plug-in does: a message to the SocialMediaController's object through OnCallBack.
using UnityEngine;

public class OpenPlatformBase
{
    public delegate void CallBack(string message);

    public event CallBack OnCallBack;

    protected void Answer(string message) => OnCallBack?.Invoke(message);
}

public class Facebook : OpenPlatformBase
{
    public static readonly Facebook instance = new Facebook();

    public void onFBcallback(string message) => GameObject.Find("SocialMediaController").SendMessage(message);

    public void Authorize()
    {
        Debug.Log("Facebook: signed in");
        Answer("onAuthorizeDone");
    }

    public void uploadImage(Texture2D image)
    {
        Debug.Log("Facebook: uploaded a photo of " + image.EncodeToPNG().Length + " bytes");
        Answer("onPhotoUploadSucces");
    }
}
