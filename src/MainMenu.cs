/*
 * Handles main-menu buttons. Play and Continue both play a click sound and load the next scene in
 * build order. Exit swaps the menu buttons for a confirmation dialog and shows an exit
 * interstitial; No reverses this and reloads a banner, while Yes quits. The rate button opens a
 * link and logs an analytics event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class MainMenu : MonoBehaviour
{
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    public GameObject dialogexit;
    public GameObject play;
    public GameObject ContinueBtn;
    public GameObject feedback;
    public GameObject exitbt;
    public GameObject privacy;
    /// <summary>
    /// Static, so it survives scene loads; the first Play or Continue clears it.
    /// </summary>
    public static bool mainmenufirst = true;
    public static bool ads;
    public static bool adsalternative = true;
    public AudioClip buttonSound;
    bool Exitadd;
    public Text gamename;
    void Awake()
    {
    }
   
    public void Play()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        if (mainmenufirst == true)
        {
            mainmenufirst = false;
        }
        // Loads the scene after the current one by build index; a menu at index 0 loads scene 1.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void MoreGames()
    {
        AGameUtils.moreAppsLink();
    }
    public void Continue()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        if (mainmenufirst == true)
        {
            mainmenufirst = false;
        }
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void FeedBack()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        AGameUtils.rateUsLink();

        Analytics.Flurry flurry = Analytics.Flurry.Instance;
        flurry.LogEvent("RateUs mainmenu");
    }
    public void Exit()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        // Hides the same four buttons that ButtonNo shows again, so the two must stay in step.
        dialogexit.SetActive(true);
        play.SetActive(false);
        feedback.SetActive(false);
        exitbt.SetActive(false);
        privacy.SetActive(false);
        // Shown after the dialog opens; the player may answer with either button.
        MoPubAds.showAd(MoPubAds._interstitialOnExit);

    }
    
    public void ButtonYes()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        Application.Quit();
    }
    public void ButtonNo()
    {
        // Reloads the banner when returning to the menu.
        AdsMainManagerController.instance.Load_Banner_Ad();
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        dialogexit.SetActive(false);
        play.SetActive(true);
        feedback.SetActive(true);
        exitbt.SetActive(true);
        privacy.SetActive(true);
    }
    
    void Start()
    {
    }
}
