// Stand-in for Unity's UI (uGUI) and event system, written for this project: images and texts
// hold their values, and the graphic raycaster finds the graphics under a screen point, each
// graphic's rect being its anchored position (centre) and size in screen pixels.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        float _fill = 1f;

        public Sprite sprite;

        public float fillAmount
        {
            get => _fill;
            set => _fill = Mathf.Clamp01(value);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class CanvasScaler : Behaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }

        public ScaleMode uiScaleMode = ScaleMode.ConstantPixelSize;
        public float scaleFactor = 1f;
    }

    public class GraphicRaycaster : Behaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (Graphic g in GetComponentsInChildren<Graphic>())
            {
                if (!g.enabled || !(g.transform is RectTransform rt)) continue;
                if (Mathf.Abs(eventData.position.x - rt.anchoredPosition.x) * 2f < rt.sizeDelta.x
                    && Mathf.Abs(eventData.position.y - rt.anchoredPosition.y) * 2f < rt.sizeDelta.y)
                {
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }

    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}
