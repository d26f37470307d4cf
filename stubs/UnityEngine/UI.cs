// Stand-in for Unity's UI (UnityEngine.UI): labels, images, buttons and scrollbars. Nothing is
// drawn; the console start's `show` prints the texts.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
        public Sprite overrideSprite;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Scrollbar : MonoBehaviour { }
}
