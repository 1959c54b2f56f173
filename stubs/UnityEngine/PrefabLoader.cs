// Part of the Unity stand-in (not the real engine): builds a template hierarchy from a JSON prefab
// ("name", "active", "components" {type: {field: value}}, "children" [objects]).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal class PrefabLoader
    {
        private const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly List<Action> m_Fixups = new List<Action>();
        private GameObject m_Root;

        internal static GameObject Load(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                PrefabLoader loader = new PrefabLoader();
                loader.m_Root = loader.Build(doc.RootElement, null);
                foreach (Action fixup in loader.m_Fixups)
                {
                    fixup();
                }
                return loader.m_Root;
            }
        }

        private GameObject Build(JsonElement e, Transform parent)
        {
            JsonElement v;
            GameObject go = new GameObject(e.GetProperty("name").GetString(), true);
            go.m_Active = !e.TryGetProperty("active", out v) || v.GetBoolean();
            if (parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            if (e.TryGetProperty("components", out v))
            {
                foreach (JsonProperty p in v.EnumerateObject())
                {
                    Type type = FindType(p.Name);
                    Component c = type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
                    foreach (JsonProperty f in p.Value.EnumerateObject())
                    {
                        SetMember(c, f.Name, f.Value, go.transform);
                    }
                }
            }
            if (e.TryGetProperty("children", out v))
            {
                foreach (JsonElement child in v.EnumerateArray())
                {
                    Build(child, go.transform);
                }
            }
            return go;
        }

        private static Type FindType(string name)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = asm.GetType(name);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        private void SetMember(object target, string name, JsonElement v, Transform owner)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, FLAGS);
                if (f != null)
                {
                    Assign(v, f.FieldType, owner, o => f.SetValue(target, o));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, FLAGS);
                if (p != null)
                {
                    Assign(v, p.PropertyType, owner, o => p.SetValue(target, o));
                    return;
                }
            }
        }

        private void Assign(JsonElement v, Type type, Transform owner, Action<object> set)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (v.ValueKind == JsonValueKind.String)
                {
                    string path = v.GetString();
                    m_Fixups.Add(() => set(Pick(Find(path), type)));
                }
                else
                {
                    set(Pick(Build(v, owner), type));
                }
                return;
            }
            switch (v.ValueKind)
            {
                case JsonValueKind.Array:
                    AssignArray(v, type, owner, set);
                    break;
                case JsonValueKind.Object:
                    object value = Activator.CreateInstance(type);
                    foreach (JsonProperty p in v.EnumerateObject())
                    {
                        SetMember(value, p.Name, p.Value, owner);
                    }
                    set(value);
                    break;
                case JsonValueKind.String:
                    set(type.IsEnum ? Enum.Parse(type, v.GetString()) : v.GetString());
                    break;
                case JsonValueKind.Number:
                    set(Convert.ChangeType(v.GetDouble(), type, CultureInfo.InvariantCulture));
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    set(v.GetBoolean());
                    break;
            }
        }

        private void AssignArray(JsonElement v, Type type, Transform owner, Action<object> set)
        {
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), v.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in v.EnumerateArray())
                {
                    int k = i++;
                    Assign(item, type.GetElementType(), owner, o => array.SetValue(o, k));
                }
                set(array);
            }
            else
            {
                List<float> n = new List<float>();
                foreach (JsonElement item in v.EnumerateArray())
                {
                    n.Add(item.GetSingle());
                }
                if (type == typeof(Vector2))
                {
                    set(new Vector2(n[0], n[1]));
                }
                else if (type == typeof(Vector3))
                {
                    set(new Vector3(n[0], n[1], n.Count > 2 ? n[2] : 0));
                }
                else
                {
                    set(new Color(n[0], n[1], n[2], n[3]));
                }
            }
        }

        private GameObject Find(string path)
        {
            Transform t = m_Root.transform;
            foreach (string part in path.Split('/'))
            {
                t = t.m_Children.Find(c => c.name == part);
            }
            return t.gameObject;
        }

        private static object Pick(GameObject go, Type type)
        {
            return type == typeof(GameObject) ? go : go.GetComponent(type);
        }
    }
}
