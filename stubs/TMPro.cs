// Stand-in for the TextMesh Pro text renderer (TMPro): the text and its sorting order, nothing drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Component
    {
        public string text;
        public int sortingOrder;
    }

    public class TMP_FontAsset : Object
    {
    }
}
