// Small working replacement of EasyTouch (HedgehogTeam.EasyTouch): the touch events; the host raises them as the touch screen would.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 position;
    }

    public class EasyTouch
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);

        public static event TouchStartHandler On_TouchStart;
        public static event TouchUpHandler On_TouchUp;

        static EasyTouch()
        {
            PlayerLoop.Cleared += OnCleared;
        }

        static void OnCleared()
        {
            On_TouchStart = null;
            On_TouchUp = null;
        }

        // stand-in: a finger goes down at position
        public static void RaiseTouchStart(Vector2 position)
        {
            Gesture g = new Gesture();
            g.position = position;
            try
            {
                if (On_TouchStart != null)
                {
                    On_TouchStart(g);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // stand-in: the finger leaves the screen at position
        public static void RaiseTouchUp(Vector2 position)
        {
            Gesture g = new Gesture();
            g.position = position;
            try
            {
                if (On_TouchUp != null)
                {
                    On_TouchUp(g);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
