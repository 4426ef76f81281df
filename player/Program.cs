/*
 * Runs the game from a text script: Main starts the scenes, then feeds each non-blank, non-# line
 * to Run, which handles time, input, contact and listing commands itself and passes anything else
 * to Call. Call and the contact commands find their components through Named, which picks the N-th
 * component of a type among active scene objects, using FindType to search the game's assembly and
 * then the engine's. A failing line prints an error and the script goes on; end of input or quit
 * ends it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Starts the game and reads commands, one a line, from standard input or the file named on the
    /// command line: wait S, Type.method [args], Type[N].method [args], mouse X Y, key escape, show,
    /// hit A B, enter A B, exit A B, quit.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // PERSISTENT_DATA_PATH, when set, overrides the relative "save" folder; Scenes.Start
            // makes it a full path.
            string save = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "save";
            Scenes.Start(save);
            Console.WriteLine("save folder: " + Application.persistentDataPath);
            // Only the first argument is read, as a script path; without one, commands come from
            // standard input.
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                // Checked before Run because "quit" has no dot and Call would reject it as an
                // unknown command.
                if (line == "quit") break;
                try
                {
                    Run(line);
                }
                catch (Exception e)
                {
                    // Methods called through MethodInfo.Invoke throw their errors wrapped in
                    // TargetInvocationException, so the inner message is the useful one.
                    Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
                }
            }
            FrameLoop.Pause();
        }

        static void Run(string line)
        {
            // RemoveEmptyEntries keeps repeated spaces from becoming empty arguments; the trimmed
            // line is never empty here, so parts[0] exists.
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Numbers parse with the invariant culture, so "0.5" reads the same under any locale.
            // The key name parses case-insensitively ("escape" gives KeyCode.Escape), and one 1/30
            // s step follows so a frame sees the press.
            if (parts[0] == "wait") FrameLoop.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
            else if (parts[0] == "mouse") Input.mousePosition = new Vector3(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture), 0);
            else if (parts[0] == "key") { Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true)); FrameLoop.Step(1f / 30f); }
            else if (parts[0] == "show") Show();
            else if (parts[0] == "hit") Contact("OnCollisionEnter", Named(parts[1]), Named(parts[2]));
            else if (parts[0] == "enter") Contact("OnTriggerEnter", Named(parts[1]), Named(parts[2]));
            else if (parts[0] == "exit") Contact("OnTriggerExit", Named(parts[1]), Named(parts[2]));
            else Call(parts);
        }

        /// <summary>
        /// The engine's contact on the user's word: A's object receives the message with B's collider.
        /// As in the engine, there is no contact when B has no enabled collider.
        /// </summary>
        public static void Contact(string message, Component a, Component b)
        {
            Collider c = b.GetComponent<Collider>();
            if (c == null || !c.enabled)
            {
                Console.WriteLine("no contact: " + b.GetType().Name + " has no enabled collider");
                return;
            }
            // OnCollisionEnter receives a Collision built from B's collider; the trigger messages
            // receive the collider itself.
            a.gameObject.SendMessage(message, message == "OnCollisionEnter" ? (object)new Collision(c) : c);
        }

        static void Call(string[] parts)
        {
            // Everything before the last dot is the component name, possibly with [N]; the rest is
            // the method.
            int dot = parts[0].LastIndexOf('.');
            if (dot < 0) throw new ArgumentException("unknown command " + parts[0]);
            string method = parts[0].Substring(dot + 1);
            Component target = Named(parts[0].Substring(0, dot));
            MethodInfo m = null;
            // Overloads are told apart only by argument count; when several share it, the last one
            // GetMethods lists is used.
            foreach (MethodInfo mi in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                if (mi.Name == method && mi.GetParameters().Length == parts.Length - 1) m = mi;
            if (m == null) throw new ArgumentException("unknown method " + parts[0] + " with " + (parts.Length - 1) + " arguments");
            ParameterInfo[] ps = m.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                // Enum arguments parse by member name; others go through Convert.ChangeType, so
                // "3" becomes 3 for an int parameter.
                values[i] = pt.IsEnum ? Enum.Parse(pt, parts[i + 1]) : Convert.ChangeType(parts[i + 1], pt, CultureInfo.InvariantCulture);
            }
            m.Invoke(target, values);
        }

        /// <summary>The component named Type or Type[N]: the N-th of that type on an active object, from 0.</summary>
        static Component Named(string name)
        {
            int index = 0;
            int br = name.IndexOf('[');
            if (br >= 0)
            {
                // For "TrapView[1]": br is 8, the length taken is 11 - 8 - 2 = 1, so index is 1
                // and the name becomes "TrapView".
                index = int.Parse(name.Substring(br + 1, name.Length - br - 2));
                name = name.Substring(0, br);
            }
            Type type = FindType(name);
            if (type == null) throw new ArgumentException("unknown type " + name);
            List<Component> found = new List<Component>();
            // Indices count only components on active objects, in SceneObjects order, and
            // IsInstanceOfType also matches subclasses.
            foreach (GameObject go in FrameLoop.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.GetComponents<Component>())
                        if (type.IsInstanceOfType(c)) found.Add(c);
            if (index >= found.Count) throw new ArgumentException("no active " + name + "[" + index + "]");
            return found[index];
        }

        static Type FindType(string name)
        {
            // The game's assembly comes first, so one of its Component types hides an engine type
            // of the same name.
            foreach (Assembly a in new[] { typeof(MainMenuView).Assembly, typeof(GameObject).Assembly })
                foreach (Type t in a.GetTypes())
                    if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
            return null;
        }

        static void Show()
        {
            foreach (GameObject go in FrameLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                Text text = First<Text>(go);
                Slider slider = First<Slider>(go);
                Button button = First<Button>(go);
                if (text != null) Console.WriteLine(Path(go.transform) + " text \"" + text.text + "\"");
                if (slider != null) Console.WriteLine(Path(go.transform) + " value " + slider.value.ToString(CultureInfo.InvariantCulture));
                if (button != null) Console.WriteLine(Path(go.transform) + " button " + (button.interactable ? "interactable" : "not interactable"));
                // Every MonoBehaviour from the game's own assembly is listed, so the script can
                // see which views are present.
                foreach (MonoBehaviour view in go.GetComponents<MonoBehaviour>())
                    if (view.GetType().Assembly == typeof(MainMenuView).Assembly) Console.WriteLine(Path(go.transform) + " open " + view.GetType().Name);
            }
        }

        // Not GetComponent: a placeholder object would make the component it is asked for.
        static T First<T>(GameObject go) where T : Component
        {
            T[] all = go.GetComponents<T>();
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// Builds the path from the root down, for example "Canvas/MainMenu" for the menu that
        /// Scenes builds.
        /// </summary>
        static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
    }
}
