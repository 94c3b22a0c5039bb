// Stand-in for the Unity engine, not the engine: the UI parts that the game's scripts call.
// Their transform.position is in screen pixels.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    /// <summary>While enabled it covers the screen and takes the clicks meant for the buttons.</summary>
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public float width = 300, height = 60;

        /// <summary>What a click on the button calls: the engine's inspector wires it.</summary>
        public Action onClick;
    }
}
