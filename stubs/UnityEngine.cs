// Stand-in for the Unity engine, not the engine: only the members that the game's scripts, the
// example host and iTween call, with the rules that the scripts rest on. Find, FindObjectOfType and
// FindGameObjectWithTag see active objects only; an object's first activation runs Awake; Start runs
// once before an enabled behaviour's first Update; SendMessage reaches the named method of every
// behaviour on the object and runs it as a coroutine when it returns IEnumerator; WaitForSeconds and
// InvokeRepeating count scaled time; coroutines and invokes end with their object; an exception in a
// callback is printed and the frame goes on. Its own additions are Application.RunFrame and
// Application.sceneBuilder, the hook through which the host builds a scene by build index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destruction takes effect at once in this stub, where Unity waits until after the current
        /// Update loop. Destroying a GameObject here leaves its children in the scene list, where
        /// they read inactive through their destroyed parent; Unity destroys them too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
                gameObject.Remove();
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// False once destroyed, as Unity's own test of an object.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            foreach (Type type in components)
                AddComponent(type);
            scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
                Wake();
        }

        internal void Wake()
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Wake();
        }

        internal void Remove()
        {
            scene.Remove(this);
            transform.SetParent(null);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(g => g.tag == tag && g.activeInHierarchy);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // Unlike Unity, adding a component to an active object runs no Awake here; Awake waits
            // for the next frame's wake pass or a SetActive(true).
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            MonoBehaviour[] receivers = GetComponents<MonoBehaviour>().Where(b => b.Method(methodName) != null).ToArray();
            foreach (MonoBehaviour receiver in receivers)
                receiver.Call(methodName, value);
            if (receivers.Length == 0)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static List<Routine> routines = new List<Routine>();
        internal bool awoken, started;

        internal MethodInfo Method(string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((GetType(), name), out method))
                methods[(GetType(), name)] = method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        internal void Call(string name, object value = null)
        {
            MethodInfo method = Method(name);
            if (method == null || gameObject.destroyed)
                return;
            object result = Catch(() => method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }));
            if (result is IEnumerator routine)
                StartCoroutine(routine);
        }

        internal static object Catch(Func<object> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Debug.Log(e is TargetInvocationException ? e.InnerException : e);
                return null;
            }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            new Routine { owner = this, body = routine }.Step();
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            new Routine { owner = this, body = Repeat(methodName, time, repeatRate), invoke = true }.Step();
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public void CancelInvoke()
        {
            routines.RemoveAll(r => r.owner == this && r.invoke);
        }
    }

    class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal bool invoke;
        internal float at;
        internal int frame;

        internal void Step()
        {
            MonoBehaviour.routines.Remove(this);
            if (MonoBehaviour.Catch(() => body.MoveNext() ? this : null) == null)
                return;
            at = Time.time + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
            frame = Time.frameCount;
            MonoBehaviour.routines.Add(this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Vector3 forward = new Vector3(0, 0, 1);
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1), eulerAngles;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Parent positions are simply added here; unlike Unity, a parent's rotation and scale
            // neither move nor stretch its children.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Negative sums stay negative here, so turning -10 from 0 reads -10, where Unity's
            // eulerAngles would read 350.
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
        }

        public void LookAt(Transform target)
        {
            // LookAt only stores a facing for Translate; unlike Unity, it leaves eulerAngles
            // unchanged.
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0)
                forward = direction / direction.magnitude;
        }

        /// <summary>
        /// Moves in the object's own axes, facing as the last LookAt left it.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += forward * translation.z + new Vector3(forward.z, 0, -forward.x) * translation.x + new Vector3(0, translation.y, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget / distance * maxDistanceDelta;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// max is left out, as in Unity's integer Range.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime and time are scaled: both stand still while timeScale is 0.
        /// </summary>
        public static float deltaTime, time, timeScale = 1;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by the host: builds the scene with this build index.
        /// </summary>
        public static Action<int> sceneBuilder;
        public static event Action quitting;
        static int pendingLevel = -1;

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = index;
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }

        /// <summary>
        /// One frame of the given real length: Awake, Start, Update, then the invokes and
        /// coroutines that are due, then a pending scene load.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (GameObject gameObject in GameObject.scene.ToArray())
                if (gameObject.transform.parent == null && gameObject.activeInHierarchy)
                    gameObject.Wake();
            foreach (MonoBehaviour behaviour in Running())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (MonoBehaviour behaviour in Running())
                if (behaviour.started)
                    behaviour.Call("Update");
            // Only destruction ends a routine in this stub; Unity also stops an object's
            // coroutines when the object is deactivated.
            foreach (Routine routine in MonoBehaviour.routines.ToArray())
                if (routine.owner.gameObject.destroyed)
                    MonoBehaviour.routines.Remove(routine);
                else if (routine.frame < Time.frameCount && routine.at <= Time.time && MonoBehaviour.routines.Contains(routine))
                    routine.Step();
            if (pendingLevel < 0)
                return;
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject gameObject in GameObject.scene)
                gameObject.destroyed = true;
            GameObject.scene.Clear();
            MonoBehaviour.routines.Clear();
            sceneBuilder(level);
        }

        static MonoBehaviour[] Running()
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToArray();
        }
    }

    public class AsyncOperation
    {
        public float progress;
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log("sound: " + gameObject.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound: " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        /// <summary>
        /// Nothing clears isPlaying in this stub, whereas Unity's turns false once a non-looping
        /// system finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public int order;

        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Unlike Unity's Slider, which clamps value to its minValue to maxValue range (0 to 1 by
        /// default), this stub keeps any number, such as the 20 the host gives SliderForTrainSpeed.
        /// </summary>
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
