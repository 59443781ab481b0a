// Stand-in for Unity's physics, camera, screen and input (UnityEngine): box colliders that send
// trigger and mouse messages, Physics.Raycast under the pointer, an orthographic camera and the
// settable input of the host API.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 Size { get { return Vector3.one; } }
        internal virtual Vector3 Center { get { return Vector3.zero; } }
        internal bool Is2D { get { return this is Collider2D; } }

        internal bool Live { get { return enabled && !destroyed && go.activeInHierarchy; } }

        internal void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(Center, s);
            Vector3 half = Vector3.Scale(Size, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z))) / 2f;
            min = c - half;
            max = c + half;
        }

        internal bool Contains(Vector3 p)
        {
            Box(out Vector3 min, out Vector3 max);
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
        }

        internal bool Overlaps(Collider o)
        {
            Box(out Vector3 a0, out Vector3 a1);
            o.Box(out Vector3 b0, out Vector3 b1);
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        internal override Vector3 Size { get { return size; } }
        internal override Vector3 Center { get { return center; } }
    }

    public class Collider2D : Collider { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        internal override Vector3 Size { get { return new Vector3(size.x, size.y, 1); } }
        internal override Vector3 Center { get { return offset; } }
    }

    public class Rigidbody : Component { }
    public class Rigidbody2D : Component { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Collider hovered, pressed;

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            // Direction and maxDistance are ignored. This stub returns the live 3D collider whose
            // box holds the ray's origin in x and y, lowest z first. Unity casts along the
            // direction up to maxDistance and reports the nearest hit.
            hit = new RaycastHit { collider = Under(ray.origin, false) };
            return hit.collider != null;
        }

        static List<Collider> All() { return Engine.components.OfType<Collider>().Where(c => c.Live).ToList(); }

        static Collider Under(Vector3 point, bool with2D)
        {
            return All().Where(c => (with2D || !c.Is2D) && c.Contains(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
        }

        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; t != null; t = t.parent) if (t == b) return true;
            for (Transform t = b; t != null; t = t.parent) if (t == a) return true;
            return false;
        }

        static void Send(Collider to, string message, Collider other = null)
        {
            if (!to) return;
            foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (mb.awoken && !mb.destroyed) Engine.Call(mb, message, other);
        }

        internal static void Triggers()
        {
            List<Collider> all = All();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Pairs here need no Rigidbody, and overlap is tested in x and y only; Unity
                    // sends trigger messages only when at least one of the two has a Rigidbody.
                    if (a.Is2D == b.Is2D && (a.isTrigger || b.isTrigger) && !Related(a.transform, b.transform) && a.Overlaps(b))
                        now.Add((a, b));
                }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                string exit = a.Is2D ? "OnTriggerExit2D" : "OnTriggerExit";
                Send(a, exit, b);
                Send(b, exit, a);
            }
            foreach (var (a, b) in now)
            {
                string suffix = a.Is2D ? "2D" : "";
                if (!a.Live || !b.Live) continue;
                if (!touching.Contains((a, b)))
                {
                    Send(a, "OnTriggerEnter" + suffix, b);
                    Send(b, "OnTriggerEnter" + suffix, a);
                }
                Send(a, "OnTriggerStay" + suffix, b);
                Send(b, "OnTriggerStay" + suffix, a);
            }
            touching = now;
        }

        internal static void Mouse()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Collider under = Under(cam.ScreenToWorldPoint(Input.mousePosition), true);
            if (Input.GetMouseButtonDown(0))
            {
                pressed = under;
                Send(pressed, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0)) Send(pressed, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0))
            {
                Send(pressed, "OnMouseUp");
                pressed = null;
            }
            // OnMouseEnter is never sent, whereas Unity sends it when the pointer first comes over
            // a collider.
            if (hovered != under) Send(hovered, "OnMouseExit");
            hovered = under;
            Send(hovered, "OnMouseOver");
        }

        internal static void Clear() { touching.Clear(); hovered = pressed = null; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Engine.components.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Adding a camera here moves its object to z = -10; adding a Camera in Unity leaves the
        /// transform as it is.
        /// </summary>
        internal override void OnAdded() { transform.position = new Vector3(0, 0, -10); }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float unit = 2f * orthographicSize / Screen.height;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class Input
    {
        static bool wanted, held, down, up;
        static readonly HashSet<KeyCode> keysWanted = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

        /// <summary>Pointer position in screen pixels; settable by the host.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>Host API: the state that the next frame reads.</summary>
        public static void SetMouseButton(int button, bool isHeld) { wanted = isHeld; }

        public static void SetKey(KeyCode key, bool isHeld) { if (isHeld) keysWanted.Add(key); else keysWanted.Remove(key); }

        /// <summary>
        /// The button argument is ignored here and in SetMouseButton, so all buttons share one
        /// state, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButtonUp(int button) { return up; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        internal static void NewFrame()
        {
            down = wanted && !held;
            up = !wanted && held;
            held = wanted;
            keysDown.Clear();
            keysDown.UnionWith(keysWanted.Except(keysHeld));
            keysHeld.Clear();
            keysHeld.UnionWith(keysWanted);
        }

        internal static void Clear()
        {
            wanted = held = down = up = false;
            keysWanted.Clear();
            keysHeld.Clear();
            keysDown.Clear();
            mousePosition = Vector3.zero;
            Physics.Clear();
        }
    }
}
