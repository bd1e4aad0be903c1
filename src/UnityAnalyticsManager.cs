using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics; //This by default imported when the analytics services is added.

public class UnityAnalyticsManager : MonoBehaviour {

    public static UnityAnalyticsManager _instance; //This is a singleton.

    //singleton
    private void Awake()
    {
        _instance = this;   
    }

    //Check out the analytics dashboard for each event triggered through these functions.
    public void TrackAnEvent(string title, string subTitle){ //subTitle just to make notification better. so that it does not show the same red dial :)

        Analytics.CustomEvent(title, new Dictionary<string, object>
      {
        {"Desc : ", subTitle }
      });
    }
}
