// Stand-in for the Unity engine: its UI, event, scene and WSA namespaces, as far as the game's
// scripts and a host use them.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);

        public override string ToString() => $"\"{text}\" {color}";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        public override string ToString() => $"{sprite} {color}";
    }

    /// <summary>A UI button: a click runs what its onClick is wired to.</summary>
    public class Button : Component, EventSystems.IPointerClickHandler
    {
        public Action onClick;

        public void OnPointerClick(EventSystems.PointerEventData eventData) => onClick();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;

        public static Scene GetActiveScene() => Engine.activeScene;
    }
}

namespace UnityEngine.WSA
{
    // Sem tipo algum, o namespace não chega aos scripts de outro assembly
    internal static class Namespace
    {
    }
}
