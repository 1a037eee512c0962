using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from the scene that Load or Level brings up, so no state carries over except
/// PlayerPrefs and static fields.
/// </summary>
public class GameTests : Game
{
    [Fact]
    public void ScoreRisesTwiceASecondWithItsHighScorePopupsAndIsSavedWhileAndAfterPlaying()
    {
        Load("level");
        PlayerPrefs.SetInt("HighScore", 3);
        Run(0.1f);
        // With no spawns nothing can hit the car, so the score grows only with time.
        GameObject.Find("Spawner").SetActive(false);
        ScoreManager score = Find<ScoreManager>();
        UIManager ui = Find<UIManager>();
        // The total is 0.1 + 4.92 = 5.02 s at two points per second, which gives 10. 5 s flat
        // could land a tick short.
        Run(4.92f);
        Assert.Equal(10, score.Score);
        Assert.Equal("10", ui.textScore.text);
        Assert.Equal("10", ui.textHighScore.text);

        // The popup shows the amount added, not the new total.
        GameManager.instance.SetScore(50, Car.transform);
        Text popup = GameObject.Find("PopUpText").GetComponent<Text>();
        Assert.Equal("50", popup.text);
        Run(0.5f);
        Assert.False(popup.gameObject.activeInHierarchy);

        // The log is cleared here so the checks below only see lines written after this point.
        output.GetStringBuilder().Clear();
        // This brings elapsed play to 9.82 s, just before the save. After the next 0.4 s it
        // reaches 10.22 s, and the save must fall inside that window.
        Run(4.3f);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        Assert.DoesNotContain("Set score to Leaderboard", output.ToString());
        Run(0.4f);
        Assert.Equal(score.HighScore, PlayerPrefs.GetInt("HighScore"));
        Assert.Contains("Set score to Leaderboard", output.ToString());

        Run(2);
        // This is read after 2 more seconds of scoring. Leaving for the title must store the
        // current values, not those from the 10-second save.
        int high = score.HighScore;
        Load("title");
        Assert.Equal(high, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(high, PlayerPrefs.GetInt("Score"));
        Load("level");
        Run(0.1f);
        Assert.Equal(high, Find<ScoreManager>().HighScore);
    }

    [Fact]
    public void TheScorePanelFadesInWithTheReasonAndFiguresThenRestartsOrGoesHome()
    {
        Level();
        UIManager ui = Find<UIManager>();
        ScoreManager score = Find<ScoreManager>();
        Run(2);
        // Pickups[3] is the owl, which kills on contact.
        Place(Pickups[3], Car.transform.position);
        // The panel is still hidden 1.5 s after death but shown by 4 s.
        Run(1.5f);
        Assert.False(ui.panelImage.activeInHierarchy);
        Run(2.5f);
        Assert.True(ui.panelMenu.activeSelf);
        // This is an exact float compare, so the fade must end at exactly 220/255.
        Assert.Equal(220 / 255f, ui.panelMenu.GetComponent<Image>().color.a);
        Assert.False(ui.bannerAdmob.activeSelf);
        Assert.True(ui.panelImage.activeInHierarchy);
        Assert.Equal("Killed an owl", ui.reasonOfDeath.text);
        Assert.Equal(score.Score.ToString(), ui.textScoreFinal.text);
        Assert.Equal(score.HighScore.ToString(), ui.textHighScoreFinal.text);
        Assert.Equal("0", ui.textDementorsDeadFinal.text);
        Assert.Equal("0", ui.txtStageFinal.text);

        GameManager old = GameManager.instance;
        old.RestartScene();
        Run(0.1f);
        // A restart builds a new GameManager, so any reference held across it goes stale.
        Assert.NotSame(old, GameManager.instance);
        Assert.Equal(GameManager.GameState.PLAYING, GameManager.instance.gameState);
        Assert.False(Find<UIManager>().panelMenu.activeSelf);
        GameManager.instance.LoadHome("title");
        Run(0.1f);
        Assert.NotNull(Find<TitleControll>());
    }

    [Fact]
    public void PickupsAndEnemiesComeFromPoolsOnTheLanesAndForegroundsPassBy()
    {
        Level(true);
        // With the collider off, spawned hazards cannot end the 30 s run.
        Car.GetComponent<PolygonCollider2D>().enabled = false;
        Transform spawner = GameObject.Find("Spawner").transform;
        Transform foregrounds = GameObject.Find("ForeGrounds").transform;
        var kinds = new HashSet<string>();
        var passing = new HashSet<string>();
        for (int i = 0; i < 60; i++)
        {
            Run(0.5f);
            // The pool keeps 24 children for the whole run, so objects are reused rather than
            // created or destroyed.
            Assert.Equal(24, spawner.childCount);
            foreach (Transform spawned in Enumerable.Range(0, spawner.childCount).Select(spawner.GetChild).Where(t => t.gameObject.activeSelf))
            {
                // This is an exact compare, so spawns must sit on the lane heights with no offset.
                Assert.Contains(spawned.position.y, new[] { -1.5f, 1, 3.5f });
                kinds.Add(spawned.name);
            }
            foreach (Transform passer in Enumerable.Range(0, foregrounds.childCount).Select(foregrounds.GetChild).Where(t => t.gameObject.activeSelf))
            {
                Assert.True(passer.position.x < foregrounds.position.x);
                passing.Add(passer.name);
            }
        }
        // At stage 0 only the first five pickup prefabs spawn. The draw is random, so 3 to 5 kinds
        // are accepted in 30 s.
        Assert.InRange(kinds.Count, 3, 5);
        Assert.All(kinds, kind => Assert.Contains(kind, Pickups.Take(5).Select(p => p.name + "(Clone)")));
        Assert.Equal(2, passing.Count);
    }

    [Fact]
    public void BackgroundsScrollWithThePlayersSpeedParticlesPlayBetweenTheLimitsAndTheTitleButtonFlashes()
    {
        Level();
        BackgroundScroll sky = Find<BackgroundScroll>();
        // Both speeds rise by 0.13, the same step SpeedController applies to the player speed in
        // the other tests.
        Assert.Equal(0.4f, sky.desiredSpeed, 3);
        Find<SpeedController>().IncreasePlayerSpeed(true);
        Run(0.1f);
        Assert.Equal(0.53f, sky.desiredSpeed, 3);
        float skyOffset = sky.GetComponent<Renderer>().sharedMaterial.mainTextureOffset.x;
        Run(0.5f);
        Assert.True(sky.GetComponent<Renderer>().sharedMaterial.mainTextureOffset.x > skyOffset);
        // The clouds follow time alone, wrapped into 0 to 1, whatever the player speed.
        Assert.Equal(Mathf.Repeat(Time.time * 0.05f, 1), GameObject.Find("Clouds").GetComponent<Renderer>().sharedMaterial.mainTextureOffset.x, 3);
        Assert.Equal("Background", GameObject.Find("Forest").GetComponent<Renderer>().sortingLayerName);
        Assert.Equal(-1, GameObject.Find("Forest").GetComponent<Renderer>().sortingOrder);

        ParticleSystem smoke = GameObject.Find("Chimney").GetComponent<ParticleSystem>();
        ParticleSystem dementor = Find<DementadorTrem>().GetComponentInParent<ParticleSystem>();
        // The locomotive at x 0 is inside the range where the particles play, and at x 30 it is
        // outside it.
        GameObject.FindGameObjectWithTag("Locomotive").transform.position = new Vector3(0, -3.5f, 0);
        Run(0.1f);
        Assert.True(smoke.isPlaying);
        Assert.True(dementor.isPlaying);
        GameObject.FindGameObjectWithTag("Locomotive").transform.position = new Vector3(30, -3.5f, 0);
        Run(0.1f);
        Assert.False(smoke.isPlaying);
        Assert.False(dementor.isPlaying);

        Load("title");
        Image tapToPlay = GameObject.Find("TapToPlay").GetComponent<Image>();
        // Eight samples 0.1 s apart must catch the button both shown and hidden.
        bool[] shown = Enumerable.Range(0, 8).Select(i => { Run(0.1f); return tapToPlay.enabled; }).ToArray();
        Assert.Contains(true, shown);
        Assert.Contains(false, shown);
    }
}
