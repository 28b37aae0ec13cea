/*
 * Advances the tutorial one step and shows that step's hint.
 */
using UnityEngine;

public class HelpTriggerHandler : MonoBehaviour
{
    public void ShowHelp()
    {
        Debug.LogError("--------- Show Help");
        HelpLvlController.Instance.HelpIndex++;
        HelpLvlController.Instance.ShowHelp();
    }

}
