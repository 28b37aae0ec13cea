// Stand-in for the ad service: shows no ads; a reward video reports what the field watched says.
using UnityEngine;

/// <summary>Runs a page's ads, reward videos and toasts.</summary>
public class AdManager : MonoBehaviour
{
	public enum PageType { Menu }

	public delegate void RewardVideoCallback(bool result);

	public static AdManager instance;
	/// <summary>Whether reward videos are watched to the end.</summary>
	public bool watched;

	void Awake()
	{
		instance = this;
	}

	public void RunActions(PageType page, int count) => Debug.Log("Ads for page " + page);

	public void ShowRewardVideoWithCallback(RewardVideoCallback callback) => callback(watched);

	public void ShowToast(string text) => Debug.Log("Toast: " + text);
}
