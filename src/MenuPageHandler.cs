/*
 * Runs the main menu screen. On start it plays background music and lets the ad manager run its
 * menu actions, if one exists. It then tweens the title patch fill from 0 to 1 and animates each
 * button into place with rising delays, so they arrive one after another. The click handlers play
 * a button sound and then load the car menu, open settings, or grant coins after a rewarded video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPageHandler : MonoBehaviour
{
	public static MenuPageHandler Instance;

	public GameObject TitlePatch;
	public GameObject Title;
	public GameObject StartBtn;
	public GameObject SettingsBtn;	
	public GameObject LBBtn;
	public GameObject AchBtn;
	public GameObject WatchVideoBtn;	
	public GameObject LoadingObj;
	/// <summary>
	/// These offsets are added to every animated target. For example, the title ends at x = -13 -
	/// 640 = -653 and y = -10 + 360 = 350.
	/// </summary>
	int OffsetX = 640;
	int OffsetY = 360;
	// Use this for initialization
	void Awake()
	{
		// Set in Awake so that other scripts can reach this handler in their Start methods.
		Instance = this;
		LoadingObj.SetActive(false);
	}

	void Start ()
	{        
        AudioClipManager.Instance.Play(MenuSounds.BG);
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Menu, 1);
        }
        Open();
    }
	
	void Open()
	{     
        // iTween calls FillAmount by name on every update, passing the tweened value. Renaming
        // that method would silently stop the fill.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5, "easetype", iTween.EaseType.linear, "onupdate", "FillAmount"));
        //Title slow scroll
        iTween.Stop(Title);
		// Each running tween is stopped before the start pose is set, so a reopened menu doesn't
		// keep animating from a stale position.
		Title.transform.localPosition = new Vector3(-900 - OffsetX, -400+ OffsetY, 0);
		iTween.MoveTo(Title, iTween.Hash("x", -13 - OffsetX, "y", -10 + OffsetY, "time", 1f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.spring));
		//Play Button slow scroll
		iTween.Stop(StartBtn);
		// Scale is reset to one because ScaleFrom animates from zero back to the current scale.
		StartBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom(StartBtn, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
		//LeaderBoard Button slow scroll
		iTween.Stop(LBBtn);
		LBBtn.transform.localPosition = new Vector3(-240, -100-OffsetY, 0);
		iTween.MoveTo(LBBtn, iTween.Hash("x", -240, "y", 40-OffsetY, "time", 0.5f, "delay", 1.25f, "islocal", true, "easetype", iTween.EaseType.spring));
		//Achievement Button slow scroll
		iTween.Stop(AchBtn);
		AchBtn.transform.localPosition = new Vector3(240, -100-OffsetY, 0);
		iTween.MoveTo(AchBtn, iTween.Hash("x", 240, "y", 40-OffsetY, "time", 0.5f, "delay", 1.3f, "islocal", true, "easetype", iTween.EaseType.spring));
        //Watch Video Button
		iTween.Stop(WatchVideoBtn);
		WatchVideoBtn.transform.localPosition = new Vector3(-10+OffsetX, 100+OffsetY, 0);
		iTween.MoveTo(WatchVideoBtn, iTween.Hash("x", -10+OffsetX, "y", -20+OffsetY, "time", 0.5f, "delay", 1.4f, "islocal", true, "easetype", iTween.EaseType.spring));
        //Setting Button slow scroll
        iTween.Stop(SettingsBtn);
		SettingsBtn.transform.localPosition = new Vector3(-230+OffsetX, 100+OffsetY, 0);
		iTween.MoveTo(SettingsBtn, iTween.Hash("x", -230+OffsetX, "y", -22+OffsetY, "time", 0.5f, "delay", 1.6f, "islocal", true, "easetype", iTween.EaseType.spring));
	}
	
	void FillAmount(float currentVal)
	{
		TitlePatch.GetComponent<UnityEngine.UI.Image>().fillAmount = currentVal;
	}	
	
	public void PlayClick()
	{
		Debug.Log("PlayClick");
		AudioClipManager.Instance.Play(MenuSounds.Button);
		// The scene switch takes effect on a later frame, so activating the loading object
		// afterward still shows it.
		SceneManager.LoadScene("CarMenu");
		LoadingObj.SetActive(true);
	}
	
	public void SettingsClick()
	{
		AudioClipManager.Instance.Play(MenuSounds.Button);
		settingsPageHandler.Instance.Open();
	}
	public void WatchVideoBtnClick()
	{
        if (AdManager.instance)
        {
            AdManager.instance.ShowRewardVideoWithCallback((bool result) =>
            {
                // Coins are granted only when the callback reports success. A failed or skipped
                // video adds nothing.
                if (result)
                {
                    Debug.Log("-------------- Menu watch video successfull");
                    StoreManager.AddCoins(200);
                    AdManager.instance.ShowToast("Coins Added");
                }
            });
        }
    }
}
