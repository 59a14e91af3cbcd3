/*
 * At start, subscribes to push-token updates and checks Firebase dependencies. Once they are
 * available, it sets firebaseInitialized and raises OnFirebaseAvailable. Every token received is
 * kept in Token and saved to PlayerPrefs under "Firebase_Token".
 */
using UnityEngine;
using Firebase;
using Firebase.Extensions;
using Firebase.Messaging;

public class InitializeFirebase : Singleton<InitializeFirebase>
{

	public bool firebaseInitialized = false;
	public string Token;

	public delegate void FirebaseAvailableEvent();

	public static event FirebaseAvailableEvent OnFirebaseAvailable;


	private DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;
	private void Start()
	{
		// Message token
		FirebaseMessaging.TokenReceived += OnTokenReceived;
		// The continuation runs on Unity's main thread, so OnFirebaseAvailable listeners can work
		// with scene objects.
		FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
		{
			dependencyStatus = task.Result;
			if (dependencyStatus == DependencyStatus.Available)
			{
				firebaseInitialized = true;
				OnFirebaseAvailable?.Invoke();
			}
			else
			{
				Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
			}
		});
	}

	public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
	{
		Debug.LogError("Call OnTokenReceived ::::::::: ");

		Debug.LogError("Received Registration Token");

		Token = token.Token;
		Set_FireBaseToken();
	}
	public void Set_FireBaseToken()
	{
		// An empty token is not saved, so any token stored earlier stays in place.
		if (Token != "")
		{
			PlayerPrefs.SetString("Firebase_Token", Token);

			Debug.LogError("Call Set_FireBaseToken ::::::::: ");
		}
	}
}
