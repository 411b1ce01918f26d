// Stand-ins for the phone: the soft keyboard and the Android activity print what they are asked to do.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public bool active { get; set; }

        public TouchScreenKeyboard(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) { }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            Debug.Log("keyboard opens");
            return new TouchScreenKeyboard(text, keyboardType, autocorrection, multiline, secure, alert, textPlaceholder) { active = true };
        }
    }

    public class AndroidJavaObject
    {
        protected readonly string name;

        public AndroidJavaObject(string className) { name = className; }

        public void Call(string methodName, params object[] args) => Debug.Log("Android " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);
    }
}
