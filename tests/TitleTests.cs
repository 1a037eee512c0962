/*
 * Drives the title scene through its UI entry points and checks what each one leaves behind: panel
 * visibility, text in the captured output, the tutorial's counter and button sprites, the sign-in
 * state and score report, and an interstitial. The interstitial is prepared at the title and only
 * shown later in the level. Each test loads "title" and runs briefly before looking up a
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Game
{
    [Fact]
    public void AboutOpensAndClosesMoreAppsOpensTheStoreAndPlayLoadsTheLevel()
    {
        Load("title");
        Run(0.1f);
        TitleControll title = Find<TitleControll>();
        Assert.False(title.PanelAbout.activeSelf);
        title.ShowAbout();
        Assert.True(title.PanelAbout.activeSelf);
        title.CloseAbout();
        Assert.False(title.PanelAbout.activeSelf);
        title.MoreApps();
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.quizgame", output.ToString());
        // The sound and the scene load are called back to back. The play count is read through the
        // held reference after the run, by which time the title controller can no longer be found.
        title.SoundBtnPlay();
        title.LoadScene();
        Run(0.1f);
        Assert.Equal(1, title.audioBtnPlay.plays);
        Assert.NotNull(Find<PlayerControll>());
        Assert.Null(Find<TitleControll>());
    }

    [Fact]
    public void TutorialCountsTenSlidesSwapsTheButtonOnTheLastAndClosesAfterIt()
    {
        Load("title");
        Run(0.1f);
        TutorialControll tutorial = Find<TutorialControll>();
        tutorial.ShowTutorial();
        Assert.Equal("1 / 10", tutorial.txtContador.text);
        Assert.False(tutorial.bannerAds.activeSelf);
        // Eight advances take the counter from 1 to 9, with exit still shown. The ninth reaches
        // 10, hides exit and swaps the next button to the done sprite. One more closes the panel
        // and shows the banner.
        for (int i = 0; i < 8; i++)
        {
            tutorial.NextTuto();
        }
        Assert.Equal("9 / 10", tutorial.txtContador.text);
        Assert.True(tutorial.btnExit.activeSelf);
        tutorial.NextTuto();
        Assert.Equal("10 / 10", tutorial.txtContador.text);
        Assert.False(tutorial.btnExit.activeSelf);
        Assert.Equal("BtnConcluido", tutorial.btnNext.GetComponent<Image>().sprite.name);
        tutorial.NextTuto();
        Assert.False(tutorial.panelTutorial.activeSelf);
        Assert.True(tutorial.bannerAds.activeSelf);
        // Reopening must reset the counter, the exit button and the sprite, so the changes made on
        // the last slide do not persist.
        tutorial.ShowTutorial();
        Assert.Equal("1 / 10", tutorial.txtContador.text);
        Assert.True(tutorial.btnExit.activeSelf);
        Assert.Equal("BtnNext", tutorial.btnNext.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SignsInReportsTheStoredHighScoreAndShowsBoardsOnlyWhenConnected()
    {
        // The flag is static, so it is cleared before Load to keep a value set by another test
        // from carrying over.
        LoginGameServicesClass.isConnectedToGoogleServices = false;
        Load("title");
        // The high score is stored after Load but before any run, so sign-in reads this value.
        // Output is cleared so that only text from this run is matched.
        PlayerPrefs.SetInt("HighScore", 987654);
        output.GetStringBuilder().Clear();
        // At 0.5 the connection is up but no score report has been written. One more unit of time
        // later, the report has succeeded.
        Run(0.5f);
        Assert.True(LoginGameServicesClass.isConnectedToGoogleServices);
        Assert.DoesNotContain("Set score to Leaderboard", output.ToString());
        Run(1);
        Assert.Contains("Set score to Leaderboard success", output.ToString());
        GameServicesModal services = Find<GameServicesModal>();
        services.ShowLeaderb();
        Assert.Contains("LEADERBOARD_ID: 987654", output.ToString());
        services.ShowAchievements();
        Assert.Contains("Achievements:", output.ToString());
        LoginGameServicesClass.isConnectedToGoogleServices = false;
        services.ShowLeaderb();
        services.ShowAchievements();
        // Split yields one more piece than there are matches, so subtracting one counts the
        // messages: one per call made while disconnected.
        Assert.Equal(2, output.ToString().Split("Is not connected").Length - 1);
    }

    [Fact]
    public void TheInterstitialPreparedAtTheTitleShowsWhenTheScorePanelOpens()
    {
        Load("title");
        Run(0.1f);
        string keywords = "Harry Potter, Magia, Magic, Bruxa, Filme, Cinema, livro, Disney, Hogtwards";
        Assert.Contains("prepared for: " + keywords, output.ToString());
        Find<TitleControll>().LoadScene();
        Run(0.1f);
        Find<PlayerControll>().DieSimple("Killed an owl");
        // Two units after the death nothing has been shown yet. Two more later, the interstitial
        // prepared at the title shows with the same keywords.
        Run(2);
        Assert.DoesNotContain("shows", output.ToString());
        Run(2);
        Assert.Contains("Interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shows, for: " + keywords, output.ToString());
    }
}
