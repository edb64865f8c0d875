// Stands in for the Unity engine's UI: buttons and images.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Button's click event stores listeners in a list, and Invoke calls a copy of that list in
    /// order.
    /// </summary>
    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) { listeners.Add(call); }

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                    call();
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : Component
    {
        /// <summary>
        /// Unlike Unity, which returns the object's own transform here, this is a separate new
        /// RectTransform.
        /// </summary>
        public RectTransform rectTransform = new RectTransform();
    }
}
