/*
 * Static device helpers: the reported device model, a check of that model against three fixed
 * names, and the screen ratio.
 */
using UnityEngine;

public class DeviceInfo {
    public static string CurrentDeviceModel() {
        return SystemInfo.deviceModel;
    }

    public static bool Flag_ExternScreen() {
        if (CurrentDeviceModel().CompareTo("iPhone10,3") == 0 || CurrentDeviceModel().CompareTo("iPhone10,6") == 0 || CurrentDeviceModel().CompareTo("vivo vivo Y85A") == 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Height over width times 100, truncated. For example, 2340×1080 gives 2.166…, which becomes
    /// 216.
    /// </summary>
    public static int CurrentScreenRatio() {
        float rate = Screen.height * 1.0f / Screen.width;
        return (int)(rate * 100);
    }
}
