/*
 * Switches the privacy panel: opening shows the scroll view and close button and hides the privacy
 * button, and closing reverses all three.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class privacypolicy : MonoBehaviour
{
    public GameObject scrollview;
    public GameObject crossbt;
	public GameObject privacyButton;
	
    public void OnExitButtonClicked()
    {
		scrollview.SetActive(false);
        crossbt.SetActive(false);
		privacyButton.SetActive(true);
    }
	
	 public void OnPrivacyButtonClicked()
    {
		scrollview.SetActive(true);
        crossbt.SetActive(true);
		privacyButton.SetActive(false);
    }
}
