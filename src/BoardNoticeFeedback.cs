/*
 * Opens a fan page link or a prefilled email draft. Each report method sets the subject field
 * first, then SendMail builds a body of device, platform, language, memory, version, screen size
 * and player ID details and hands a mailto URL to the system.
 */
using UnityEngine;

public class BoardNoticeFeedback : MonoBehaviour
{
    string subject = "";

    public void GoToFanPage()
    {
        Application.OpenURL(StaticData.linkFB);
    }

    public void ReportBug()
    {
        subject = "Report bug BUG";
        SendMail();
    }

    public void ReportLossContent()
    {
        subject = "Report bug LOSS CONTENT";
        SendMail();
    }

    public void ReportCrash()
    {
        subject = "Report bug CRASH";
        SendMail();
    }

    public void Other()
    {
        subject = "KING OF DEFENSE FEED BACK";
        SendMail();
    }

    private void SendMail()
    {
        // systemMemorySize is in megabytes, so it is divided by 1024 and rounded to whole
        // gigabytes: 3800 becomes about 3.71 and is shown as 4Gb.
        string body = "DeviceName: " + SystemInfo.deviceName +
            " - DeviceModel: " + SystemInfo.deviceModel +
            " - Platform: " + Application.platform.ToString() +
            " - System Language: " + Application.systemLanguage +
            " - SystemMemorySize: " + Mathf.RoundToInt(SystemInfo.systemMemorySize / 1024.0f) + "Gb" +
            " - Version: " + Application.version +
            " - Screen size: " + Screen.width.ToString() + "x" + Screen.height.ToString() +
            " - ID: " + StaticData.playerID;

        Application.OpenURL("mailto:feedback@mail.example;support@mail.example?subject=" + subject + "&body=" + body);

    }

}
