using UnityEngine;

/// <summary>
/// Shows and hides the pause panel together with its tint.
/// </summary>
public class ShowPanels : MonoBehaviour
{
    public GameObject pausePanel;   //PausePanel
    public GameObject optionsTint;  //OptionsTint

    public void ShowPausePanel()
    {
        pausePanel.SetActive(true);
        optionsTint.SetActive(true);
    }

    public void HidePausePanel()
    {
        pausePanel.SetActive(false);
        optionsTint.SetActive(false);
    }
}
