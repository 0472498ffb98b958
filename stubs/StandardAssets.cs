// Stand-in for Unity's Standard Assets: the cross-platform input manager's virtual axes, and the blur image effect,
// whose enabled flag is the blur's state (it draws nothing).
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> virtualAxes = new HashSet<string>();
        public static void UnRegisterVirtualAxis(string name) => virtualAxes.Remove(name);
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
