/*
 * Runs a tutorial race in steps. StartHelp shows the controls, and half a second later ShowHelp
 * reveals the hint for HelpIndex and enables only the buttons that step needs. Other scripts raise
 * HelpIndex through the static Instance and then call ShowHelp. Steps 0 to 4 slow time and close
 * themselves. Step 5 freezes time until CloseHelp is called, which records the tutorial as shown
 * and loads the car menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HelpLvlController : MonoBehaviour
{
    public static HelpLvlController Instance;
    public GameObject RacePanel;
    public GameObject ControlsPanel;
    public Image AccelBtn;
    public Image BrakeBtn;
    public Image HandBrakeBtn;
    public Image BoosterBtn;

    public GameObject Help0;
    public GameObject Help1;
    public GameObject Help2;
    public GameObject Help3;
    public GameObject Help4;
    public GameObject Help5;


    public int HelpIndex;

    // Use this for initialization
    void Awake()
    {
        // When help mode is on, both panels start hidden until StartHelp shows the controls.
        if (RGSK.RaceManager.IsHelpOn)
        {
            RacePanel.SetActive(false);
            ControlsPanel.SetActive(false);
        }
        Instance = this;
        HelpIndex = 0;
    }

    public void StartHelp()
    {
        Debug.Log("---------- Start Help");
        RacePanel.SetActive(false);
        ControlsPanel.SetActive(true);

        Invoke("ShowHelp", 0.5f);
    }

    public void ShowHelp()
    {
        Help0.SetActive(false);
        Help1.SetActive(false);
        Help2.SetActive(false);
        Help3.SetActive(false);
        Help4.SetActive(false);
        Help5.SetActive(false);

        // Every button is disabled first, so each case below enables only its own set.
        AccelBtn.GetComponent<Button>().interactable = false;
        BrakeBtn.GetComponent<Button>().interactable = false;
        HandBrakeBtn.GetComponent<Button>().interactable = false;
        BoosterBtn.GetComponent<Button>().interactable = false;

        switch (HelpIndex)
        {
            case 0:
                AccelBtn.GetComponent<Button>().interactable = true;
                BrakeBtn.GetComponent<Button>().interactable = true;
                Help0.SetActive(true);
                break;
            case 1:
                Help1.SetActive(true);
                AccelBtn.GetComponent<Button>().interactable = true;
                break;
            case 2:
                Help2.SetActive(true);
                AccelBtn.GetComponent<Button>().interactable = true;
                HandBrakeBtn.GetComponent<Button>().interactable = true;
                break;
            case 3:
                Help3.SetActive(true);
                AccelBtn.GetComponent<Button>().interactable = true;
                break;
            case 4:

                Help4.SetActive(true);
                AccelBtn.GetComponent<Button>().interactable = true;
                BoosterBtn.GetComponent<Button>().interactable = true;
                break;
            case 5:
                Help5.SetActive(true);
                AccelBtn.GetComponent<Button>().interactable = true;
                BrakeBtn.GetComponent<Button>().interactable = true;
                HandBrakeBtn.GetComponent<Button>().interactable = true;
                BoosterBtn.GetComponent<Button>().interactable = true;
                break;
        }

        if (HelpIndex != 5)
        {
            // Invoke counts scaled time, so at 0.1 the 0.3 s delay lasts about 3 real seconds.
            Time.timeScale = 0.1f;
            Invoke("CloseHelp", 0.3f);
        }
        else
        {
            // No CloseHelp is scheduled here, because a scaled-time delay would never elapse at
            // zero; CloseHelp has to be called directly.
            Time.timeScale = 0;
        }
    }

    public void CloseHelp()
    {
        Debug.Log("---- Close Help HelpIndex=" + HelpIndex);
        Help0.SetActive(false);
        Help1.SetActive(false);
        Help2.SetActive(false);
        Help3.SetActive(false);
        Help4.SetActive(false);
        Help5.SetActive(false);

        Time.timeScale = 1;

        if (HelpIndex == 5)
        {
            // The HelpShown key stores completion in PlayerPrefs before the scene changes.
            PlayerPrefs.SetInt("HelpShown", 1);
            SceneManager.LoadScene("CarMenu");
        }
    }
}
