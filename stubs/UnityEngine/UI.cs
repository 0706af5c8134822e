// Stand-in for the Unity engine's UI and event-system types: the button event, image and text.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action listener)
            {
                listeners.Add(listener);
            }

            public void Invoke()
            {
                foreach (Action listener in listeners)
                {
                    listener();
                }
            }
        }
    }

    public class Image : Behaviour
    {
        public Color color;
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
