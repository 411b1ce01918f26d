using UnityEngine;

// Sits on the plane's banner and takes the text that MainGUI sends it by message.
public class PlaneText : MonoBehaviour
{
    public virtual void setNewText(string text)
    {
        GetComponent<TextMesh>().text = text;
    }
}
