// Stand-in for the native web view beside MainGUI: it prints what it would show and when it closes.
public class WebView : UnityEngine.MonoBehaviour
{
    public virtual void startWebView(string url) => UnityEngine.Debug.Log("web view shows " + url);

    public virtual void stopWebView() => UnityEngine.Debug.Log("web view closed");
}
