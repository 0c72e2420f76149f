/*
 * Schedules Android notifications with ids 1, 2, 3 and so on, and records each id in notifyList so
 * it can be cancelled later. Cancelling the last one removes its id, so a second call cancels the
 * one before it.
 */
using System.Collections;

public class EgoNotificationForAndroid
{
    private static ArrayList notifyList = new ArrayList();
    private static int notifyIndex = 0;
    public static void PushNotification(string title, string message, int seconds)
    {
        // The counter never goes back, so ids stay unique for the life of the process.
        notifyIndex++;
        notifyList.Add(notifyIndex);
        EgoAndroid.getInstance().PushNotification(notifyIndex, title, message, seconds);
    }
    public static void CancleLastNotification()
    {
        if (notifyList.Count > 0)
        {
            CancleNotification((int)notifyList[notifyList.Count - 1]);
        }
    }
    public static void CancleNotification(int id)
    {
        CancleNotification(id, true);
    }
    private static void CancleNotification(int id, bool remove)
    {
        if (remove)
        {
            notifyList.Remove(id);
        }
        EgoAndroid.getInstance().CancleNotification(id);
    }
    public static void CleanNotifications()
    {
        for (int count = notifyList.Count, j = 0; j < count; j++)
        {
            int id = (int)notifyList[j];
            // Passes false so nothing is removed while the list is being indexed; the list is
            // cleared once after the loop.
            CancleNotification(id, false);
        }
        notifyList.Clear();
    }
}
