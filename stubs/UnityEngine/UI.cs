// Stand-in for Unity's UI (UnityEngine.UI), which cannot run here: buttons and images, with only the
// members that the game's scripts and the player use.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    /// <summary>The player invokes onClick when the user clicks the button.</summary>
    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<UnityAction> listeners = new List<UnityAction>();

            public void AddListener(UnityAction call) => listeners.Add(call);

            public void Invoke()
            {
                foreach (UnityAction listener in listeners.ToArray())
                {
                    listener();
                }
            }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }
}
