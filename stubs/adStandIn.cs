// Stand-in for the ad services (banner, interstitial, reward video) on the objects admob,
// BtnPlayVideoZone1 and BtnLaunchV4VC. Nothing is shown: each call prints what was asked, and a
// reward video is never available, so the hero is sent rewardFail.
using UnityEngine;

public class adStandIn : MonoBehaviour {

	void showBan () { Engine.Log("ad: banner asked for"); }

	void showAdcolny () { Engine.Log("ad: interstitial asked for"); }

	void sponsorAdd () {
		Engine.Log("ad: no reward video available");
		GameObject.Find("hero").SendMessage("rewardFail");
	}
}
