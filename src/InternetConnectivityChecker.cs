/*
 * Probes reachability with a timed GET request and raises ConnectivityChangeEvent only when the
 * result differs from the previous one. A second after each probe, it calls the login service's
 * Connect on success or starts another probe on failure. It stops once more than 60 failures have
 * been counted. The first instance is kept and later duplicates destroy their game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Networking;

public class ConnectivityEventArgs : EventArgs
{
    public bool IsConnected { get; set; }
}

public class InternetConnectivityChecker : MonoBehaviour
{

    public static InternetConnectivityChecker Instance;
    /// <summary>
    /// Both flags start true, so a first successful probe raises no event.
    /// </summary>
    public bool isConnected = true;
    public bool isConnectedPrevious = true;
    public int timeOut = 2;
    private bool isChecking;

    /// <summary>
    /// Instance will be called when internet connection status will change.
    /// </summary>
    public static event EventHandler<ConnectivityEventArgs> ConnectivityChangeEvent;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void CheckInternet()
    {
        if (gameObject.activeSelf)
        {
            print("is attached on object --- > ");
        }
        StartCoroutine(CheckForInternetConnection());
    }

    // Update is called once per frame
    void Update()
    {

        if (isChecking == true)
        {


        }
    }
    /// <summary>
    /// Never reset, so failures add up across CheckInternet calls.
    /// </summary>
    int count = 0;
    private IEnumerator CheckForInternetConnection()
    {

        isChecking = true;
        print("start checking");

        bool connected = false;
        using (UnityWebRequest www = UnityWebRequest.Get("https://www.google.com/"))
        {
            // Timeout in seconds. With 2, each failed round takes about 3 s including the wait, so
            // 61 failures come to roughly three minutes.
            www.timeout = timeOut;
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                isConnected = false;
                connected = false;
            }
            else
            {
                isConnected = true;
                connected = true;
            }

            if (isConnected != isConnectedPrevious)
            {
                isConnectedPrevious = isConnected;
                ConnectivityChangeEvent?.Invoke(this, new ConnectivityEventArgs { IsConnected = isConnected });
            }
            isChecking = false;
        }
        yield return new WaitForSeconds(1);
        print("connected " + connected);
        if (connected)
        {
            OnReconnected();
        }
        else if (!connected)
        {
            count = count + 1;
            print("count : " + count);
            if (count > 60)
            {
                yield break;
            }
            // Starts a fresh probe by name. This coroutine then ends, so one chain of probes runs
            // per CheckInternet call.
            StartCoroutine("CheckForInternetConnection");
        }
    }

    void OnReconnected()
    {
        LoginConnectionService.singleton.Connect();
    }
}
