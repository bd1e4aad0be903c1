/*
 * Sets up Firebase Cloud Messaging. On Start it checks Firebase's native dependencies, and if they
 * are not available it asks Firebase to fix them before it subscribes the message and token
 * handlers. OnDestroy removes those same handlers. Tokens are logged and stored in PlayerPrefs,
 * and each incoming message has its sender and data pairs logged.
 */
using System.Collections.Generic;
using UnityEngine;

using Firebase;
using Firebase.Messaging;

public class FirebaseNotificationsManager : MonoBehaviour
{
	private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
    private string topic = "FirstBuildWithNotifications";
    void Start() {
	  dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
      
	  if (dependencyStatus != Firebase.DependencyStatus.Available) {
	    // Checks the dependencies again after the fix attempt, because the fix can fail; in that
	    // case handlers are never subscribed and only an error is logged.
	    Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
		  dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
		  if (dependencyStatus == Firebase.DependencyStatus.Available) {
		    InitializeFirebase();
		  } else {
		    Debug.LogError(
			  "Could not resolve all Firebase dependencies: " + dependencyStatus);
		  }
		});
	  } else {
	    InitializeFirebase();
	  }
	}
 
	// Setup message event handlers.
	void InitializeFirebase() {
	  Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
	  Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
	  Debug.Log("Firebase Messaging Initialized");
	}

	public void OnDestroy()
	{
		// Unsubscribes so the static Firebase events stop calling into this destroyed component.
		Firebase.Messaging.FirebaseMessaging.MessageReceived -= OnMessageReceived;
	  	Firebase.Messaging.FirebaseMessaging.TokenReceived -= OnTokenReceived;
	}

	public void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token) {
	  Debug.Log("Received Registration Token: " + token.Token);	  
	  // Stores the token under the key FCMID so other code can read it later.
	  PlayerPrefs.SetString("FCMID", token.Token);
	}
 
	public void OnMessageReceived(object sender, Firebase.Messaging.MessageReceivedEventArgs e) {
	  Debug.Log("Received a new message");
	  // An empty sender string is skipped rather than logged.
	  if (e.Message.From.Length > 0)
	    Debug.Log("from: " + e.Message.From);
	  if (e.Message.Data.Count > 0) {
	    Debug.Log("data:");
	    foreach (System.Collections.Generic.KeyValuePair<string, string> iter in 
			 e.Message.Data) {
	      Debug.Log("  " + iter.Key + ": " + iter.Value);
	    }
	  }
	}
}
