// Stand-in for TextMesh Pro: TextMeshProUGUI keeps the text and colour that the scripts set.
using UnityEngine;

namespace TMPro
{
    public sealed class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
