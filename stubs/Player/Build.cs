// Helpers for the start: they make scene and prefab objects in code, as the scene files would hold
// them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    static class Build
    {
        public static GameObject Node(string name, Transform parent = null, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (!active) go.SetActive(false);
            return go;
        }

        /// <summary>A plain (not UI) child object.</summary>
        public static GameObject Child(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        public static T Add<T>(Transform parent, string name, bool active = true) where T : Component =>
            Node(name, parent, active).AddComponent<T>();

        public static Text Text(Transform parent, string name, string value = "")
        {
            Text text = Add<Text>(parent, name);
            text.text = value;
            return text;
        }

        public static Button Button(Transform parent, string name)
        {
            GameObject go = Node(name, parent);
            go.AddComponent<Image>();
            return go.AddComponent<Button>();
        }

        /// <summary>For each unset UI reference of a script (Text, Image, Button, Toggle,
        /// RectTransform, GameObject, Sprite) makes the object it points at, named after the field.</summary>
        public static T Fill<T>(T script, params string[] skip) where T : MonoBehaviour
        {
            Transform parent = script.transform;
            for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(script) != null || Array.IndexOf(skip, f.Name) >= 0) continue;
                    Type type = f.FieldType;
                    object made = type == typeof(Text) ? Text(parent, f.Name)
                        : type == typeof(Image) ? Add<Image>(parent, f.Name)
                        : type == typeof(Button) ? Button(parent, f.Name)
                        : type == typeof(Toggle) ? Add<Toggle>(parent, f.Name)
                        : type == typeof(RectTransform) ? Node(f.Name, parent).transform
                        : type == typeof(GameObject) ? Node(f.Name, parent)
                        : type == typeof(Sprite) ? new Sprite { name = f.Name }
                        : (object)null;
                    if (made != null) f.SetValue(script, made);
                }
            return script;
        }

        /// <summary>Sets a [SerializeField] private field, as the Inspector does.</summary>
        public static void Set(object script, string field, object value) =>
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);

        /// <summary>A prefab: its root holds T (set up by 'first'), the rest is filled in.</summary>
        public static T Prefab<T>(string name, Action<T> first = null) where T : MonoBehaviour =>
            Host.Asset(() =>
            {
                T script = Node(name).AddComponent<T>();
                first?.Invoke(script);
                return Fill(script).gameObject;
            }).GetComponent<T>();

        /// <summary>A registered panel of the menu's UIMgr, hidden until opened.</summary>
        public static T Panel<T>(Transform root, string name, UIPanelType type, params string[] skip) where T : UIPanel
        {
            T panel = Fill(Add<T>(root, name, false), skip);
            panel.uiTpye = type;
            return panel;
        }
    }
}
