// Stands in for the ad service (DMAD): no ad is shown; the request is printed with its placement.
using UnityEngine;

public class DMAD
{
	public static DMAD Instance { get; } = new DMAD ();

	public void ShowInterstitial (string placement) => Debug.Log ("Interstitial ad asked for: " + placement);
}
