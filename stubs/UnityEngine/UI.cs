// Stand-in for the Unity engine: the UI components, button events and the event system.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> ouvintes = new List<UnityAction>();

        public void AddListener(UnityAction acao)
        {
            ouvintes.Add(acao);
        }

        public void Invoke()
        {
            foreach (UnityAction acao in ouvintes.ToArray())
                acao();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;

        // O retangulo toma o tamanho do sprite mostrado.
        public void SetNativeSize()
        {
            Sprite mostrado = overrideSprite ?? sprite;
            if (mostrado != null)
                rectTransform.rect = mostrado.rect;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }

    public class HorizontalLayoutGroup : Component
    {
        public float spacing;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// Created once here and never null. In Unity, EventSystem.current has a public setter and
        /// is null while no EventSystem is active.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();

        // O objeto tocado por ultimo.
        public GameObject currentSelectedGameObject { get; internal set; }
    }
}
