// Stand-in for the Unity engine: not Unity. It holds only the members that VRAd, its example
// and its tests call, enough for the project's code to run outside the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {
    public class UnityException : Exception {
        public UnityException (string message) : base(message) {
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance (Vector3 a, Vector3 b) {
            return Mathf.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }

    public static class Mathf {
        public static float Clamp (float value, float min, float max) {
            return value < min ? min : value > max ? max : value;
        }

        public static float Sqrt (float f) {
            return (float)Math.Sqrt(f);
        }

        public static float InverseLerp (float a, float b, float value) {
            return a == b ? 0f : Clamp((value - a) / (b - a), 0f, 1f);
        }
    }

    public static class Debug {
        public static void Log (object message) {
            Console.WriteLine(message);
        }
    }

    public static class Screen {
        /// <summary>
        /// Fixed at 1920x1080 in this stub, unlike Unity, where Screen gives the size of the actual
        /// display.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class SystemInfo {
        public static string deviceModel => Environment.MachineName;
    }

    public enum SystemLanguage {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application {
        // The language of the current UI culture, by its English name: "German (Germany)" gives German.
        public static SystemLanguage systemLanguage {
            get {
                var name = CultureInfo.CurrentUICulture.EnglishName.Split('(')[0].Trim();
                SystemLanguage language;
                return Enum.TryParse(name, out language) ? language : SystemLanguage.Unknown;
            }
        }
    }

    public class GameObject {
        private readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject () {
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T> () where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T> () {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name on each component; as in the engine, what it throws is logged.
        public void SendMessage (string methodName, object value = null) {
            // A method that no component has is skipped silently in this stub, unlike Unity, whose
            // default options log an error when a message finds no receiver.
            foreach (var component in components.ToArray()) {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) {
                    continue;
                }

                try {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                } catch (TargetInvocationException e) {
                    Debug.Log(e.InnerException);
                }
            }
        }
    }

    public class Component {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T> () {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        /// <summary>
        /// A settable field fixed at (0,0,1) in this stub, unlike Unity, where forward is derived
        /// from the rotation.
        /// </summary>
        public Vector3 forward = new Vector3(0f, 0f, 1f);
    }

    public class Camera : Component {
        private static readonly List<Camera> cameras = new List<Camera>();

        public Camera () {
            cameras.Add(this);
        }

        public static Camera main => cameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera");
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class Material {
        public Texture mainTexture;
    }

    public class Texture {
        public int width, height;
    }

    public class Texture2D : Texture {
    }

    public class MonoBehaviour : Component {
        // Runs the routine up to its first WaitForSeconds, then goes on with it after those seconds in the background.
        public void StartCoroutine (IEnumerator routine) {
            while (routine.MoveNext()) {
                var wait = routine.Current as WaitForSeconds;
                if (wait != null) {
                    Task.Delay(TimeSpan.FromSeconds(wait.seconds)).ContinueWith(t => StartCoroutine(routine));
                    return;
                }
            }
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds (float seconds) {
            this.seconds = seconds;
        }
    }

    public class WWW {
        private readonly byte[] bytes;

        /// <summary>
        /// The download completes inside this constructor in this stub, unlike Unity, where WWW
        /// starts the request and yielding it waits for completion.
        /// </summary>
        public WWW (string url) {
            using (var client = new WebClient()) {
                bytes = client.DownloadData(url);
            }
        }

        // The size is read from the PNG header: width and height, big-endian, at bytes 16 and 20.
        public Texture2D texture => new Texture2D { width = BigEndian(16), height = BigEndian(20) };

        private int BigEndian (int at) {
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }

        public static string EscapeURL (string s) {
            return WebUtility.UrlEncode(s);
        }
    }
}
