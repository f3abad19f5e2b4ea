/*
 * Checks the main menu buttons, the privacy panel and the gif viewer. Their handlers are called
 * directly, and the tests read the loaded level, active flags and console output captured by
 * Scene.Console.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Reloads level 0 before building, so each call gives a fresh menu in the menu scene.
    /// </summary>
    static MainMenu Menu()
    {
        Application.LoadLevel(0);
        return Example.BuildMenu();
    }

    [Fact]
    public void PlayAndContinueLoadTheNextLevel()
    {
        Menu().Play();
        Assert.Equal(1, Application.loadedLevel);
        // Play also clears the static mainmenufirst.
        Assert.False(MainMenu.mainmenufirst);

        Menu().Continue();
        Assert.Equal(1, Application.loadedLevel);
        // Continue loads level 1 as well, and afterwards no object named MainMenu is found.
        Assert.Null(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStoreLinksAndRateUsIsLogged()
    {
        MainMenu menu = Menu();

        Assert.Contains("more games link", Scene.Console(menu.MoreGames));
        string rateUs = Scene.Console(menu.FeedBack);

        Assert.Contains("rate us link", rateUs);
        Assert.Contains("RateUs mainmenu", rateUs);
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ExitShowsTheDialogAndTheAdAndNoBringsEveryButtonBack()
    {
        MainMenu menu = Menu();
        GameObject[] buttons = { menu.play, menu.feedback, menu.exitbt, menu.privacy };

        // Exit must print the exit interstitial id, show dialogexit and hide all four buttons.
        // ButtonNo prints a banner request and reverses both.
        Assert.Contains(MoPubAds._interstitialOnExit, Scene.Console(menu.Exit));
        Assert.True(menu.dialogexit.activeSelf);
        Assert.All(buttons, button => Assert.False(button.activeSelf));
        Assert.Contains("banner", Scene.Console(menu.ButtonNo));
        Assert.False(menu.dialogexit.activeSelf);
        Assert.All(buttons, button => Assert.True(button.activeSelf));

        // quit is reset first, so the assertion shows that ButtonYes itself set it.
        Host.quit = false;
        menu.ButtonYes();
        Assert.True(Host.quit);
    }

    [Fact]
    public void ThePrivacyPanelOpensAndCloses()
    {
        privacypolicy privacy = Example.Make("Privacy").AddComponent<privacypolicy>();
        privacy.scrollview = Example.Make("ScrollView");
        privacy.crossbt = Example.Make("Cross");
        privacy.privacyButton = Example.Make("PrivacyButton");

        privacy.OnPrivacyButtonClicked();
        Assert.True(privacy.scrollview.activeSelf && privacy.crossbt.activeSelf);
        Assert.False(privacy.privacyButton.activeSelf);
        privacy.OnExitButtonClicked();
        Assert.False(privacy.scrollview.activeSelf || privacy.crossbt.activeSelf);
        Assert.True(privacy.privacyButton.activeSelf);
    }

    [Fact]
    public void TheGifButtonShowsAnotherGifAndNothingWithoutAnImageOrAnotherGif()
    {
        Application.LoadLevel(0);
        MyGifHandler handler = Example.Make("GifHandler").AddComponent<MyGifHandler>();
        handler.Gifs.Add("one.gif");
        UniGifTest viewer = Example.Make("GifViewer").AddComponent<UniGifTest>();
        UniGifImage image = Example.Make("GifImage").AddComponent<UniGifImage>();

        // With no image set, the first click changes nothing. The private field is then set by
        // reflection, as the scene would set it.
        viewer.OnClickDisplayButton();
        Scene.Set(viewer, "m_uniGifImage", image);
        viewer.OnClickDisplayButton();
        Assert.Equal("one.gif", image.gifUrl);
        // With only one gif in the list, a repeat click keeps one.gif. Once two.gif is added, the
        // next click switches to it.
        viewer.OnClickDisplayButton();
        Assert.Equal("one.gif", image.gifUrl);

        handler.Gifs.Add("two.gif");
        viewer.OnClickDisplayButton();
        Assert.Equal("two.gif", image.gifUrl);
    }
}
