// Stands in for the Unity engine: its objects, its frame loop and its renderer, drawn as text in a console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj)
        {
            // Removes the object, or every component of the GameObject, at once and mid-frame,
            // while Unity delays Destroy until after the current Update loop.
            Engine.components.RemoveAll(c => c == obj || c.gameObject == obj);
        }

        // One scene only: nothing is unloaded.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public string name;

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            Engine.components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invocations.Add(new Invocation { behaviour = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invocations.RemoveAll(invocation => invocation.behaviour == this && invocation.method == methodName);
        }

        internal void Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(this, null);
            }
        }
    }

    class Invocation
    {
        public MonoBehaviour behaviour;
        public string method;
        public float due;
        public float repeat;
    }

    // The player's frame loop: one command a line, then the screen of the frame after it.
    public static class Engine
    {
        internal static List<Component> components = new List<Component>();
        internal static List<Invocation> invocations = new List<Invocation>();
        internal static float time;
        internal static bool quit;
        internal static string key;
        internal static int pressed;
        internal static string typed;
        internal static string screen = string.Empty;
        static int controls;
        static List<string> drawn = new List<string>();

        public static void Clear()
        {
            components.Clear();
            invocations.Clear();
            time = 0;
            quit = false;
            Time.timeScale = 1;
            Input.acceleration = new Vector3(0, 0, -1);
        }

        public static void Run(TextReader input)
        {
            Show();
            string line;
            while (!quit && (line = input.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ');
                int equals = line.IndexOf('=');
                if (words[0] == "key")
                {
                    key = words[1];
                    Frame();
                    key = null;
                }
                else if (words[0] == "acc")
                {
                    Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                }
                else if (words[0] == "wait")
                {
                    for (int i = Mathf.FloorToInt(Number(words[1]) / 0.02f + 0.5f); i > 0; i--)
                    {
                        Frame();
                    }
                }
                else if (int.TryParse(equals < 0 ? line : line.Substring(0, equals), out pressed))
                {
                    typed = equals < 0 ? null : line.Substring(equals + 1);
                    Frame();
                    pressed = 0;
                    typed = null;
                }
                if (!quit)
                {
                    Show();
                }
            }
        }

        static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        static void Show()
        {
            Frame();
            Console.WriteLine(screen + "----------");
        }

        static void Frame()
        {
            // Every frame advances a fixed 0.02 s times timeScale and runs FixedUpdate once, or
            // not at all when paused. In Unity, frame times vary and FixedUpdate can run several
            // times or not at all in one frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Enabled())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
            }
            Each("Update");
            foreach (Invocation invocation in invocations.ToArray())
            {
                while (invocation.due <= time)
                {
                    invocation.due += invocation.repeat;
                    if (invocation.behaviour.enabled && components.Contains(invocation.behaviour))
                    {
                        invocation.behaviour.Call(invocation.method);
                    }
                }
            }
            drawn.Clear();
            controls = 0;
            GUI.changed = false;
            Each("OnGUI");
            foreach (GUIText guiText in components.OfType<GUIText>())
            {
                drawn.Add(guiText.text);
            }
            // Only the text of labels, controls and GUITexts reaches the screen, one line each
            // with empty ones left out, while Unity renders pixels.
            screen = string.Concat(drawn.Where(text => text != string.Empty).Select(text => text + "\n"));
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Enabled())
            {
                behaviour.Call(method);
            }
        }

        static IEnumerable<MonoBehaviour> Enabled()
        {
            return components.OfType<MonoBehaviour>().ToArray().Where(behaviour => behaviour.enabled);
        }

        internal static void Draw(string text)
        {
            drawn.Add(text);
        }

        internal static bool Control(string text)
        {
            controls++;
            drawn.Add("[" + controls + "] " + text);
            return controls == pressed;
        }
    }
}
