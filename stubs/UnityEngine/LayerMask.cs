// Stand-in for UnityEngine.LayerMask: names of Unity's built-in layers; other names are unknown (-1).
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            int i = System.Array.IndexOf(s_names, layerName);
            return string.IsNullOrEmpty(layerName) ? -1 : i;
        }
    }
}
