// The start's commands, one a line: wait S, click NAME, tap X Z, key KEY, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public class Commands
    {
        readonly TextWriter output;

        public Commands(TextWriter output) { this.output = output; }

        public void Execute(string line)
        {
            string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                switch (parts[0])
                {
                    case "wait": Host.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                    case "click": Click(arg); break;
                    case "tap": Tap(arg); break;
                    case "key": Host.Key(Enum.Parse<KeyCode>(arg, true)); break;
                    case "show": Show(); break;
                    default: throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                output.WriteLine("commands: wait S | click NAME[#N] | tap X Z | key KEY | show");
            }
        }

        /// <summary>Clicks the Button, or flips the Toggle, on the active object whose path ends with
        /// NAME; NAME#N takes the N-th such object in hierarchy order.</summary>
        void Click(string name)
        {
            int nth = 1;
            int hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
            Component target = Active()
                .Where(o => o.path == name || o.path.EndsWith("/" + name))
                .Select(o => (Component)o.go.GetComponent<Button>() ?? o.go.GetComponent<Toggle>())
                .Where(c => c != null).Skip(nth - 1).FirstOrDefault();
            if (target == null)
            {
                output.WriteLine($"click: no active button or toggle named {name}");
                return;
            }
            // The callback calls the target's listeners directly, so the Button is chosen by name
            // and not by a raycast at the pressed point, as a Unity EventSystem click would choose
            // it.
            Host.Press(new Vector2(Screen.width / 2f, Screen.height / 2f), true, () =>
            {
                if (target is Button button)
                {
                    // Unity's Button also refuses a click when a parent CanvasGroup blocks
                    // interaction, while this check reads only the Button's own interactable flag.
                    if (button.isActiveAndEnabled && button.interactable) button.onClick.Invoke();
                }
                else if (target is Toggle toggle && toggle.isActiveAndEnabled && toggle.interactable) toggle.isOn = !toggle.isOn;
            });
        }

        /// <summary>Touches the playfield at the world point (X, 0, Z) and releases it there.</summary>
        void Tap(string arg)
        {
            float[] xz = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (Camera.main == null)
            {
                output.WriteLine("tap: no playfield in this scene");
                return;
            }
            Host.Press(Camera.main.WorldToScreenPoint(new Vector3(xz[0], 0, xz[1])), false);
        }

        void Show()
        {
            output.WriteLine("scene: " + Host.ActiveScene);
            foreach ((GameObject go, string path) in Active())
            {
                if (go.GetComponent<Text>() is Text text) output.WriteLine($"{path} = {text.text}");
                if (go.GetComponent<TextMesh>() is TextMesh mesh) output.WriteLine($"{path} = {mesh.text}");
            }
        }

        /// <summary>Active objects with their paths, depth first in hierarchy order.</summary>
        static IEnumerable<(GameObject go, string path)> Active()
        {
            foreach (GameObject root in Host.Roots)
                foreach (var item in Walk(root.transform, root.name))
                    yield return item;
        }

        static IEnumerable<(GameObject, string)> Walk(Transform t, string path)
        {
            if (!t.gameObject.activeSelf) yield break;
            yield return (t.gameObject, path);
            for (int i = 0; i < t.childCount; i++)
                foreach (var item in Walk(t.GetChild(i), path + "/" + t.GetChild(i).name))
                    yield return item;
        }
    }
}
