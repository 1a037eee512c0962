using UnityEngine;
using Xunit;

public class TitleTests : Game
{
    [Fact]
    public void AboutOpensAndClosesMoreAppsOpensTheStoreAndPlayLoadsTheLevel()
    {
        Load("title");
        TitleControll title = Find<TitleControll>();
        Run(0.1f);
        title.ShowAbout();
        Assert.True(title.PanelAbout.activeSelf);
        title.CloseAbout();
        Assert.False(title.PanelAbout.activeSelf);
        title.MoreApps();
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.quizgame", output.ToString());
        title.LoadScene();
        Run(0.1f);
        Assert.NotNull(Find<PlayerControll>());
        Assert.Null(Find<TitleControll>());
    }
}
