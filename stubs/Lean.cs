// Replacement for the Lean Touch input library: only what the scripts call. The host reports a
// finger that lifted, and LeanTouch passes it on as a swipe.
using System;
using UnityEngine;

namespace Lean
{
    public class LeanFinger
    {
        // Where the finger went down and where it lifted, in screen pixels.
        public Vector2 StartScreenPosition, ScreenPosition;

        public Vector2 SwipeDelta => new Vector2(ScreenPosition.x - StartScreenPosition.x, ScreenPosition.y - StartScreenPosition.y);
    }

    public static class LeanTouch
    {
        public static event Action<LeanFinger> OnFingerSwipe;

        public static void FingerUp(LeanFinger finger) => OnFingerSwipe?.Invoke(finger);
    }
}
