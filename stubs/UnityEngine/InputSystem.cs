// Stand-in of the engine's input package: actions bound to one control path each. The host sets a
// control's value (SetControl) and presses a key (Press).
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        static readonly Dictionary<string, object> controls = new Dictionary<string, object>();
        static readonly List<InputAction> enabledActions = new List<InputAction>();

        public string name { get; }
        public string binding { get; }
        public bool enabled { get; private set; }
        public event Action<CallbackContext> performed;

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            this.binding = binding;
        }

        public void Enable()
        {
            if (!enabled) enabledActions.Add(this);
            enabled = true;
        }

        public void Disable()
        {
            enabledActions.Remove(this);
            enabled = false;
        }

        /// <summary>
        /// A stored value of another type than T reads as default here, where the input package
        /// throws for a mismatched value type.
        /// </summary>
        public T ReadValue<T>() where T : struct =>
            enabled && controls.TryGetValue(binding, out object v) && v is T t ? t : default;

        public struct CallbackContext
        {
            public InputAction action { get; internal set; }
            public T ReadValue<T>() where T : struct => action.ReadValue<T>();
        }

        public static void SetControl(string path, object value) => controls[path] = value;

        public static void Press(string path)
        {
            foreach (InputAction a in enabledActions.ToArray())
                if (a.binding == path) a.performed?.Invoke(new CallbackContext { action = a });
        }

        internal static void ResetAll()
        {
            controls.Clear();
            enabledActions.Clear();
        }
    }
}
