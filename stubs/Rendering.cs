// Plain stand-in of the Unity engine, written from what src/ calls; it is not the engine.
// Nothing is drawn: renderers, materials, animators and UI only keep their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        public Material sharedMaterial;
        Material instance;

        /// <summary>
        /// Reading it gives this renderer its own copy of the shared material, as in the engine.
        /// </summary>
        public Material material
        {
            get => instance ??= sharedMaterial == null ? null : new Material(sharedMaterial);
            set => instance = sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    /// <summary>
    /// A blank placeholder with a name, a colour and float properties.
    /// </summary>
    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            color = source.color;
            floats = new Dictionary<int, float>(source.floats);
        }

        public void SetFloat(int nameID, float value) => floats[nameID] = value;

        public float GetFloat(int nameID) => floats.GetValueOrDefault(nameID);

        public override string ToString() => $"{name} {color}" + string.Concat(floats.Select(f => FormattableString.Invariant($" {Shader.names[f.Key]}={f.Value}")));
    }

    public static class Shader
    {
        internal static readonly List<string> names = new List<string>();

        public static int PropertyToID(string name)
        {
            if (!names.Contains(name))
            {
                names.Add(name);
            }
            return names.IndexOf(name);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Canvas : Behaviour { }

    public abstract class PropertyAttribute : Attribute { }

    public sealed class SelectionBaseAttribute : Attribute { }

    public sealed class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var listener in listeners.ToList())
            {
                listener();
            }
        }
    }
}
