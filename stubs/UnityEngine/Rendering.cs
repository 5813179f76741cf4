// Stand-in for the Unity engine: renderers, sprites, the camera and the screen. Nothing is drawn.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class CanvasRenderer : Component
    {
        private float alpha = 1f;

        public void SetAlpha(float alpha) { this.alpha = alpha; }

        public float GetAlpha() { return alpha; }
    }

    public static class Screen
    {
        /// <summary>
        /// In Unity, Screen.width and Screen.height are read-only. This stub lets the host set
        /// them, and the camera conversions below read them.
        /// </summary>
        public static int width { get; set; } = 640;
        public static int height { get; set; } = 960;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        /// <summary>The scene's main camera: the first active one.</summary>
        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

        // The viewport is rect of the screen; it shows 2 * orthographicSize world units of height.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float pw = rect.width * Screen.width, ph = rect.height * Screen.height;
            float unitsPerPixel = 2f * orthographicSize / ph;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - rect.x * Screen.width - pw / 2f) * unitsPerPixel,
                c.y + (p.y - rect.y * Screen.height - ph / 2f) * unitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float pw = rect.width * Screen.width, ph = rect.height * Screen.height;
            float pixelsPerUnit = ph / (2f * orthographicSize);
            Vector3 c = transform.position;
            return new Vector3(rect.x * Screen.width + pw / 2f + (p.x - c.x) * pixelsPerUnit,
                rect.y * Screen.height + ph / 2f + (p.y - c.y) * pixelsPerUnit, p.z - c.z);
        }
    }
}
