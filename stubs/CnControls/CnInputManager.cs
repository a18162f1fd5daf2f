// Stand-in for CnControls touch input: axes set by the host, read by the game.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }
}
