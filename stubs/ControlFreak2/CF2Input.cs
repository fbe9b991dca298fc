// Replacement for the touch-control asset's CF2Input. There are no touch controls on this machine,
// so a key passes on to Input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) => Input.GetKey(key);
    }
}
