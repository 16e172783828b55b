/*
 * Logs a message only while GameManager.instance allows messages to show.
 */
using UnityEngine;

public class MessageBox
{

    public static void Show(string message)
    {
        if (GameManager.instance.isMessageShow)
        {
            Debug.Log(message);
        }

        else
        {
            return;
        }
    }

}
