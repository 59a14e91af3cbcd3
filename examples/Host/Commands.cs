/*
 * A user's taps, typed one a line: `click Type.Method [args]` calls that public handler on the
 * active object of that type (`click Type.field` taps the toggle or button in that field; `Type#n` is its n-th active object),
 * `tap Name [n]` taps the active button or toggle of the object so named, or picks option n of its dropdown,
 * `type Type.field text` sets an input field's text, `show` prints the sprites of the active images and the
 * active texts of the scene, `quit` ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class Commands
    {
        /// <summary>Runs one typed line; false when it asks to quit.</summary>
        public static bool Run(string line, TextWriter output)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return true;
            try
            {
                switch (parts[0])
                {
                    case "quit":
                        return false;
                    case "show":
                        foreach (var text in ActiveTexts()) output.WriteLine(text);
                        break;
                    case "click":
                        Click(parts[1], parts.Length > 2 ? parts[2].Split(' ') : new string[0]);
                        break;
                    case "tap":
                        TapNamed(parts[1], parts.Length > 2 ? parts[2] : null);
                        break;
                    case "type":
                        Type(parts[1], parts.Length > 2 ? parts[2] : "");
                        break;
                    default:
                        output.WriteLine("unknown command: " + parts[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                output.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            return true;
        }

        public static void Click(string target, params string[] args)
        {
            var (component, name) = Find(target);
            var method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
            {
                Tap(component.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(component));
                return;
            }
            var values = method.GetParameters()
                .Select((p, i) => p.ParameterType.IsEnum
                    ? Enum.Parse(p.ParameterType, args[i])
                    : Convert.ChangeType(args[i], p.ParameterType)).ToArray();
            method.Invoke(component, values);
        }

        /// <summary>A tap on a toggle or a button that a component holds in a field.</summary>
        static void Tap(object control)
        {
            if (control is UnityEngine.UI.Toggle toggle) toggle.isOn = !toggle.isOn;
            else ((UnityEngine.UI.Button)control).onClick.Invoke();
        }

        /// <summary>A tap on the active control of the object with that name; with an option, a pick in its dropdown.</summary>
        public static void TapNamed(string name, string option = null)
        {
            var control = Active<UnityEngine.UI.Selectable>().First(c => c.gameObject.name == name);
            if (option != null) ((UnityEngine.UI.Dropdown)control).value = int.Parse(option);
            else Tap(control);
        }

        public static void Type(string target, string text)
        {
            var (component, name) = Find(target);
            var field = component.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            var input = field.GetValue(component);
            input.GetType().GetProperty("text").SetValue(input, text);
        }

        public static string[] ActiveTexts()
        {
            return Active<UnityEngine.UI.Text>().Select(t => (t.gameObject.name, t.text))
                .Concat(Active<TMPro.TMP_Text>().Select(t => (t.gameObject.name, t.text)))
                .Concat(Active<UnityEngine.UI.Image>().Where(i => i.sprite).Select(i => (i.gameObject.name, text: i.sprite.name)))
                .Where(t => !string.IsNullOrEmpty(t.text))
                .Select(t => t.name + ": " + t.text).ToArray();
        }

        public static T[] Active<T>() where T : Component
        {
            return Resources.FindObjectsOfTypeAll<T>().Where(c => c && c.gameObject.activeInHierarchy).ToArray();
        }

        static (Component, string) Find(string target)
        {
            var dot = target.LastIndexOf('.');
            var typeName = target.Substring(0, dot).Split('#')[0];
            var index = target.Substring(0, dot).Contains('#') ? int.Parse(target.Substring(0, dot).Split('#')[1]) : 0;
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
            var all = (Component[])typeof(Commands).GetMethod(nameof(Active)).MakeGenericMethod(type).Invoke(null, null);
            if (all.Length == 0) throw new InvalidOperationException("no active " + typeName);
            return (all[index], target.Substring(dot + 1));
        }
    }
}
