// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems) and the
// scene-management namespace: pictures keep their colour and sprite, nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
        float fadeTarget, fadeRate;

        // Fades the alpha to the target over the duration, as frames run.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeTarget = alpha;
            fadeRate = Math.Abs(alpha - color.a) / duration;
        }

        internal override void Advance(float deltaTime)
        {
            color.a += Math.Clamp(fadeTarget - color.a, -fadeRate * deltaTime, fadeRate * deltaTime);
        }
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current;
        // Set by the player's click.
        public GameObject currentSelectedGameObject;
        internal bool pointerOverObject;

        public EventSystem() => current = this;

        public bool IsPointerOverGameObject() => pointerOverObject;
    }
}

namespace UnityEngine.SceneManagement { }
