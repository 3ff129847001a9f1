// Stand-in for the Unity engine (not Unity): the UI components and Button's click event.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        /// <summary>Calls each listener; an exception is logged and the game goes on.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList())
            {
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
        public bool interactable { get; set; } = true;

        /// <summary>0 means no limit.</summary>
        public int characterLimit { get; set; }
    }
}
