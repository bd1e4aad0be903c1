/*
 * Declares a component whose only member is a static Instance field of its own type.
 */
using UnityEngine;

public class GoogleMobileAdsManager : MonoBehaviour
{
	public static GoogleMobileAdsManager Instance;
}
