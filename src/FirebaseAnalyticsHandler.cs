/*
 * Turns on Firebase Analytics once its dependencies are available and provides static helpers that
 * log named events. Start checks the dependencies; if they are missing, it asks Firebase to fix
 * them asynchronously and checks again when that finishes. Initialization happens only on success,
 * and otherwise an error is logged. Initializing enables collection, sets the sign-up method
 * property and then logs a login event.
 */
using UnityEngine;
using Firebase;
using Firebase.Analytics;


/// <summary>
/// Firebase analytics handler.
/// </summary>
public class FirebaseAnalyticsHandler : MonoBehaviour {

    /// <summary>
    /// Holds UnavailableOther until Start overwrites it with the first check.
    /// </summary>
    Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;


    void Start(){
        dependencyStatus = FirebaseApp.CheckDependencies();
        if (dependencyStatus != Firebase.DependencyStatus.Available) {
            // The continuation runs after the fix attempt completes, possibly on a worker thread,
            // so InitializeFirebase may run off Unity's main thread.
            Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
                dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
                if (dependencyStatus == Firebase.DependencyStatus.Available) {
                    InitializeFirebase();
                } else {
                    Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        } else {
            InitializeFirebase();
        }
    }

    void InitializeFirebase() {
        Debug.Log("Enabling data collection.");
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

        Debug.Log("Set user properties.");
        FirebaseAnalytics.SetUserProperty(FirebaseAnalytics.UserPropertySignUpMethod, "Google");
        AnalyticsLogin ();
    }

    public void AnalyticsLogin() {
        Debug.Log("Logging a login event.");
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }

    /// <summary>
    /// Tracks the event.
    /// </summary>
    /// <param name="eventName">Event name.</param>
    public static void TrackEvent(string eventName)
    {
        FirebaseAnalytics.LogEvent (eventName);
    }

    public static void TrackEvent(int reachedLevel, string status)
    {
        // Sends one parameter named by status whose value is the level: status "start" with level
        // 4 logs player_status with start=4.
        FirebaseAnalytics.LogEvent ("player_status", status, reachedLevel);	
    }

    public static void TrackEvent(string storeId, string status)
    {
        // Here the parameter name is the store id and its value is the status string.
        FirebaseAnalytics.LogEvent ("store_inapp", storeId, status);
    }

    public static void AchievementUnlocked(){
        FirebaseAnalytics.LogEvent (FirebaseAnalytics.EventUnlockAchievement);
    }
}
