/*
 * Drives the game without a device. Boot resets the simulated player loop and GLOBAL's statics,
 * and registers scenes, clips and prefabs once per process. It then loads the title scene and runs
 * one step, and the returned Game takes text commands through Execute. Execute captures console
 * output through Tee while Run parses a line and dispatches it to simulated touches, an Escape key
 * press, reflective calls through Click, time advances, or tree printing through Show. Most
 * commands end with PlayerLoop.Step so the scripts react before the next line. Click consults
 * Buttons through Shown, so a method behind a hidden slot button is refused.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;
using ELNOVO.Global;

namespace MuscleKing.Host
{
    // Plays Unity's part for the game: boots it, then runs a player's commands, one a line.
    public class Game
    {
        const string Usage = "usage: tap [x] | press [x] | release | click <object> <method> [arg] | back | wait <seconds> | show [object] | # comment";

        /// <summary>
        /// Set by the first Boot, so later boots in the same process do not register scenes, clips
        /// and prefabs again.
        /// </summary>
        static bool bRegistered;

        // GLOBAL's statics as its type initializer left them (it runs once a process; invoking it again does nothing)
        static Dictionary<FieldInfo, object> initialGlobals;

        // The slot buttons the scripts switch on and off: such a method is pressed only while one of its buttons
        // shows, and not while a "!" cover shows (a player presses only a shown button).
        static readonly Dictionary<string, string[]> Buttons = new Dictionary<string, string[]>
        {
            { "SldObjectMuscle.TouchUpgrade", new[] { "gBtnAble" } }, { "SldObjectWorkout.TouchUpgrade", new[] { "gBtnAble" } },
            { "SldObjectShop.TouchUpgrade", new[] { "gBtnAble" } }, { "SldObjectSkill.TouchUpgrade", new[] { "gBtns1" } },
            { "SldObjectJob.TouchUpgrade", new[] { "gBtns0", "gBtns1" } }, { "SldObjectJob.TouchPlayGame", new[] { "gBtns1", "!gBtns2" } },
            { "SldObjectJob.TouchAd", new[] { "gBtns2" } }, { "SldObjectHome.TouchUpgrade", new[] { "gBtn0", "gBtn2" } },
            { "SldObjectSkin.TouchUpgrade", new[] { "gBtns1", "gBtns2" } }, { "AchiveObj.TouchGetJewel", new[] { "gBtns1" } },
        };

        /// <summary>
        /// Holds where the last tap or press landed; release lifts the touch at this point, which
        /// is the zero vector if no press came first.
        /// </summary>
        Vector2 vPress;

        public static Game Boot(string saveDir)
        {
            // The loop and globals are cleared before the save path is set and the title scene
            // loads, so a new game sees none of the previous run's state.
            PlayerLoop.Reset();
            ResetGlobals();
            Application.persistentDataPath = saveDir;
            if (!bRegistered)
            {
                bRegistered = true;
                Scenes.Register();
                Scenes.RegisterClips();
                Prefabs.Register();
            }
            // The single Step lets the title scene's objects wake and start before any command
            // runs.
            SceneManager.LoadScene(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.TITLE]);
            PlayerLoop.Step();
            return new Game();
        }

        static void ResetGlobals()
        {
            // The first call only takes the snapshot, so it must run before any play has changed
            // GLOBAL; every later call writes that snapshot back.
            if (initialGlobals == null)
            {
                initialGlobals = new Dictionary<FieldInfo, object>();
                foreach (FieldInfo f in typeof(GLOBAL).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                {
                    // Constants and readonly statics cannot be written back, so they are not
                    // recorded.
                    if (!f.IsLiteral && !f.IsInitOnly)
                    {
                        initialGlobals[f] = f.GetValue(null);
                    }
                }
                return;
            }
            foreach (KeyValuePair<FieldInfo, object> f in initialGlobals)
            {
                f.Key.SetValue(null, f.Value);
            }
        }

        // Runs one command; returns what it printed (Debug.Log lines included), which also goes to the output.
        public string Execute(string line)
        {
            // The real writer is restored in finally, so a command that throws still leaves the
            // console as it was.
            TextWriter output = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(new Tee(output, printed));
            try
            {
                Run(line);
            }
            finally
            {
                Console.SetOut(output);
            }
            return printed.ToString();
        }

        void Run(string line)
        {
            // Splitting with no separators breaks on any whitespace and drops empty entries, so
            // extra spaces between words do not matter.
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#"))
            {
                return;
            }
            float f = 0f;
            // A number counts only when it is the sole argument and parses in the invariant
            // culture. So wait 1.5 works, while wait 1,5 or wait 1 2 prints the usage.
            bool bNumber = w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out f);
            switch (w[0])
            {
                case "tap":
                case "press":
                    // tap and press take at most one argument, an x position, and y is always the
                    // middle of the screen. So tap 100 touches (100, Screen.height / 2), and a
                    // bare tap touches the centre.
                    if (w.Length > 2 || (w.Length == 2 && !bNumber))
                    {
                        break;
                    }
                    vPress = new Vector2(w.Length == 2 ? f : Screen.width / 2f, Screen.height / 2f);
                    EasyTouch.RaiseTouchStart(vPress);
                    // tap raises both start and up before the same step, while press leaves the
                    // finger down until release.
                    if (w[0] == "tap")
                    {
                        EasyTouch.RaiseTouchUp(vPress);
                    }
                    PlayerLoop.Step();
                    return;
                case "release":
                    EasyTouch.RaiseTouchUp(vPress);
                    PlayerLoop.Step();
                    return;
                case "click":
                    if (w.Length < 3)
                    {
                        break;
                    }
                    // Words after the method are joined with single spaces into one argument, so
                    // click Panel SetName Big Joe passes "Big Joe". The frame advances only when a
                    // method was actually invoked.
                    if (Click(w[1], w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null))
                    {
                        PlayerLoop.Step();
                    }
                    return;
                case "back":
                    // back stands for the device back button through the Escape key.
                    Input.PressKey(KeyCode.Escape);
                    PlayerLoop.Step();
                    return;
                case "wait":
                    if (!bNumber)
                    {
                        break;
                    }
                    // wait hands its seconds to PlayerLoop.Run, so timers and coroutines advance.
                    PlayerLoop.Run(f);
                    return;
                case "show":
                    // show only prints and never steps the loop.
                    Show(w.Length > 1 ? w[1] : null);
                    return;
            }
            // Every malformed case breaks out of the switch to this line, as does any unknown
            // command.
            Console.WriteLine(Usage);
        }

        // A UI button: a public method (0 or 1 parameters, optional ones defaulted) on a behaviour of an active object.
        bool Click(string objectName, string method, string arg)
        {
            // GameObject.Find sees only active objects, in keeping with a player reaching only
            // what is shown.
            GameObject go = GameObject.Find(objectName);
            if (go == null)
            {
                Console.WriteLine("click: no active object " + objectName);
                return false;
            }
            int nArgs = arg == null ? 0 : 1;
            // Components of children are returned too, so the check below keeps only behaviours on
            // the named object itself.
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (b.gameObject != go)
                {
                    continue;
                }
                foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    // A method fits when its name matches, it can take the given argument count,
                    // and it has no more required parameters than arguments. Inherited public
                    // methods count too.
                    if (m.Name != method || ps.Length < nArgs || Array.FindAll(ps, p => !p.IsOptional).Length > nArgs)
                    {
                        continue;
                    }
                    object[] values = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                    {
                        // Type.Missing lets reflection use each optional parameter's default
                        // value.
                        values[i] = Type.Missing;
                    }
                    // If the argument does not convert to the first parameter's type, the next
                    // overload or behaviour is tried instead of failing.
                    if (nArgs == 1 && !Convert(arg, ps[0].ParameterType, out values[0]))
                    {
                        continue;
                    }
                    // The button check runs only after a method matched, and a hidden button ends
                    // the click at once rather than trying other behaviours.
                    if (!Shown(b, method))
                    {
                        Console.WriteLine("click: the button of " + method + " on " + objectName + " is not shown");
                        return false;
                    }
                    try
                    {
                        m.Invoke(b, values);
                    }
                    catch (TargetInvocationException e)
                    {
                        // An exception thrown by the game method is logged through its inner
                        // exception, and the click still counts, so the loop steps.
                        Debug.LogException(e.InnerException);
                    }
                    return true;
                }
            }
            Console.WriteLine("click: no method " + method + (arg == null ? "" : "(" + arg + ")") + " on " + objectName);
            return false;
        }

        static bool Shown(MonoBehaviour b, string method)
        {
            string[] buttons;
            // Methods not listed in Buttons have no slot button to check and are always allowed.
            if (!Buttons.TryGetValue(b.GetType().Name + "." + method, out buttons))
            {
                return true;
            }
            bool bShown = false;
            // Only direct children are checked. An active child listed with a ! prefix blocks the
            // click at once; otherwise any active listed child allows it. For
            // SldObjectJob.TouchPlayGame, gBtns1 active with gBtns2 inactive allows the click, and
            // gBtns2 active refuses it whatever gBtns1 shows.
            foreach (Transform child in b.transform)
            {
                if (child.gameObject.activeSelf && Array.IndexOf(buttons, "!" + child.name) >= 0)
                {
                    return false;
                }
                bShown |= child.gameObject.activeSelf && Array.IndexOf(buttons, child.name) >= 0;
            }
            return bShown;
        }

        static bool Convert(string s, Type t, out object value)
        {
            // Only string, int, float, bool and enum parameters are supported; any other type, or
            // a failed parse, returns false. Numbers parse in the invariant culture, and enum
            // names are case sensitive.
            value = null;
            if (t == typeof(string))
            {
                value = s;
            }
            else if (t == typeof(int))
            {
                int i;
                if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                {
                    value = i;
                }
            }
            else if (t == typeof(float))
            {
                float f;
                if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                {
                    value = f;
                }
            }
            else if (t == typeof(bool))
            {
                bool b;
                if (bool.TryParse(s, out b))
                {
                    value = b;
                }
            }
            else if (t.IsEnum)
            {
                object e;
                if (Enum.TryParse(t, s, false, out e))
                {
                    value = e;
                }
            }
            // Success is read from value being non-null, which holds because every parsed case
            // stores a boxed value.
            return value != null;
        }

        // The active objects under one object, or under every active root, as an indented tree.
        void Show(string objectName)
        {
            if (objectName == null)
            {
                // With no name, the active scene's name is printed first, then every active root
                // in Scenes.Roots. Null entries and entries that now have a parent are skipped.
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                foreach (GameObject root in Scenes.Roots)
                {
                    if (root != null && root.transform.parent == null && root.activeSelf)
                    {
                        Print(root.transform, 0);
                    }
                }
                return;
            }
            GameObject go = GameObject.Find(objectName);
            if (go == null)
            {
                Console.WriteLine("show: no active object " + objectName);
                return;
            }
            Print(go.transform, 0);
        }

        static void Print(Transform t, int depth)
        {
            // Each level indents two spaces, then appends an enabled Text's content, a TextMesh's
            // text, any Image fill other than 1, and the Animator state. A half-filled image named
            // Bar at depth 1 prints as "  Bar fill=0.50".
            StringBuilder sb = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
            Text text = t.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
            {
                sb.Append(" \"").Append(text.text).Append('"');
            }
            TextMesh mesh = t.GetComponent<TextMesh>();
            if (mesh != null && !string.IsNullOrEmpty(mesh.text))
            {
                sb.Append(" \"").Append(mesh.text).Append('"');
            }
            Image image = t.GetComponent<Image>();
            if (image != null && image.fillAmount != 1f)
            {
                sb.Append(" fill=").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            }
            Animator animator = t.GetComponent<Animator>();
            if (animator != null && animator.CurrentState != null)
            {
                // A speed other than 1 is shown as x with two decimals, and a disabled animator is
                // marked stopped.
                sb.Append(" [").Append(animator.CurrentState);
                if (animator.speed != 1f)
                {
                    sb.Append(" x").Append(animator.speed.ToString("0.00", CultureInfo.InvariantCulture));
                }
                sb.Append(animator.enabled ? "]" : " stopped]");
            }
            Console.WriteLine(sb.ToString());
            // Inactive children, and everything under them, are left out.
            foreach (Transform child in t)
            {
                if (child.gameObject.activeSelf)
                {
                    Print(child, depth + 1);
                }
            }
        }

        // Writes to the real output and keeps a copy.
        class Tee : TextWriter
        {
            readonly TextWriter output;
            readonly TextWriter copy;

            public Tee(TextWriter output, TextWriter copy)
            {
                this.output = output;
                this.copy = copy;
            }

            public override Encoding Encoding
            {
                get { return output.Encoding; }
            }

            /// <summary>
            /// Both char and string writes are forwarded, so the copy receives the same text the
            /// real output does.
            /// </summary>
            public override void Write(char value)
            {
                output.Write(value);
                copy.Write(value);
            }

            public override void Write(string value)
            {
                output.Write(value);
                copy.Write(value);
            }

            public override void Flush()
            {
                // Only the real output is flushed; the copy is the StringWriter that Execute reads
                // back.
                output.Flush();
            }
        }
    }
}
