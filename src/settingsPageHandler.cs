using UnityEngine;

/// <summary>
/// Settings page: hidden when the menu starts, shown by the menu's settings button.
/// </summary>
public class settingsPageHandler : MonoBehaviour
{
	public static settingsPageHandler Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}
}
