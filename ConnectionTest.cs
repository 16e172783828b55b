/*
 * Decides whether the internet is reachable in two stages. First it checks the reachability type,
 * then it pings a public DNS address. CallForInterNetConnection either records failure at once or
 * starts the ping. Update then polls the ping each frame until it completes or five seconds pass,
 * and stores the result in a shared flag. CheckInternetAvailability only returns that flag, so it
 * gives the previous result, or false initially, until a ping has finished.
 */
using UnityEngine;

internal class ConnectionTest : MonoBehaviour
{
    /// <summary>
    /// Because this is false, a connection over mobile data alone counts as offline without any
    /// ping being sent.
    /// </summary>
    private const bool allowCarrierDataNetwork = false;
    private const string pingAddress = "8.8.8.8"; // Google Public DNS Server

    private const float waitingTime = 5.0f;

    private Ping ping;
    private float pingStartTime;
    private bool isInternetAvailable;

    public void CallForInterNetConnection()
    {
        Debug.Log("started");
        bool connectionReady = false;
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                connectionReady = allowCarrierDataNetwork;
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                connectionReady = true;
                break;
            case NetworkReachability.NotReachable:
            default:
                connectionReady = false;
                break;
        }
        if (!connectionReady)
        {
            isInternetAvailable = false;
            return;
        }

        // The start time is recorded so Update can measure the five-second limit.
        ping = new Ping(pingAddress);
        pingStartTime = Time.time;
    }
    public void Update()
    {
        if (ping != null)
        {
            // stopCheck stays true unless the ping is still pending inside the waiting window.
            bool stopCheck = true;
            // A completed ping counts as online only if it got a reply, however long it took.
            if (ping.isDone)
            {
                isInternetAvailable = ping.time >= 0;
            }
            else if (Time.time - pingStartTime < waitingTime)
            {
                // The ping is still within its time limit, so it is kept for the next frame.
                stopCheck = false;
            }
            else
            {
                // Timed out. For example, a ping started at 10.0 is abandoned at 15.0, because 5.0
                // is not less than waitingTime.
                isInternetAvailable = false;
              
            }

            if (stopCheck)
            {
                // Clearing the ping ends polling until CallForInterNetConnection is called again.
                ping = null;
            }
        }
    }
    public bool CheckInternetAvailability()
    {
        Debug.LogError(isInternetAvailable);
        return isInternetAvailable;
    }
}
