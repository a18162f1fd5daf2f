// Stand-in for TextMeshPro's UI text component: it keeps its text and colour.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; }
    }
}
