// Stand-in for TextMesh Pro's UI text: not its code. It holds the text for the host to show.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
