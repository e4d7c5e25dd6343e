using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class PurchaseID
{
    public static string id_handfull_of_gems_01 = "handfull.of.gems.01";
    public static string id_bag_of_gem_02 = "bag.of.gem.02";
    public static string id_mountain_of_gems_03 = "mountain.of.gems.03";
    public static string id_unlock_board_pets = "unlock_board_pets";
    public static string id_unlock_pet_machine = "unlock_pet_machine";
    public static string id_unlock_heroes_scorch_blaze = "unlock_heroes_scorch.blaze";
}

public class NotificationRuntime : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance to reach Awake; any later one is destroyed there.
    /// </summary>
    static NotificationRuntime Instance;

    // Use this for initialization
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // A duplicate loses its whole game object, so only the first instance survives scene
            // changes.
            Destroy(gameObject);
        }
    }



    private void OnApplicationFocus()
    {
        // The time is set to 20:00 on today's date. Called at 15:30 on day D, the loop schedules
        // D+1 through D+5, each at 20:00, and never today.
        System.DateTime now = System.DateTime.Now.Date;
        now = now.AddHours(20);

        // Clearing before rescheduling keeps repeated calls from stacking copies of the same five
        // reminders.
        Notification.CancelAll();

        for (int i = 0; i < 5; ++i)
        {
            now = now.AddDays(1);
            Notification.Notice("KING OF DEFENSE : THE BATTLE FRONTIER", "There are many of your friends playing this game. Let's overcome the difficult challenges", now);
        }
    }

}
