// Stand-in for the device's screen capture: nothing is rendered, so a capture is a blank picture of the screen's size.
using UnityEngine;

namespace Device
{
    public static class DeviceScreen
    {
        public static Texture2D Capture()
        {
            return new Texture2D(Screen.width, Screen.height);
        }
    }
}
