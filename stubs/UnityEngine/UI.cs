// Stand-in for Unity's UI Text, not Unity: it only holds the text shown.
namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
