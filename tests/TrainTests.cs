/*
 * Exercises the train level: cabins breaking and being repaired, the dementor dying and returning,
 * a destroyed wagon restored by a stone, the distance slider and its warnings, the per-minute
 * checkpoint, and the boss fight with its reward. Two helpers read the wagon the locomotive marks
 * as attacked and the cabins on it that currently show the broken sprite. Tests edit fields of
 * Values while running to stretch or shorten timers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrainTests : Game
{
    /// <summary>
    /// Reads the wagon at the locomotive's attack position at the time of the call. The first test
    /// calls it again later instead of reusing the earlier result.
    /// </summary>
    static WagonControll Attacked()
    {
        return Find<LocomotiveCtrl>().GetWagonAtackPos.GetComponent<WagonControll>();
    }

    /// <summary>
    /// Only the first four children are checked. A child counts as broken only when its renderer is
    /// enabled and shows spriteBroke, so hidden cabins are never counted.
    /// </summary>
    static Transform[] Broken(WagonControll wagon)
    {
        return Enumerable.Range(0, 4).Select(wagon.transform.GetChild)
            .Where(cabin => cabin.GetComponent<SpriteRenderer>().enabled && cabin.GetComponent<SpriteRenderer>().sprite == wagon.spriteBroke).ToArray();
    }

    [Fact]
    public void TheWagonsDementorBreaksCabinsRepairsAndStonesRenewThemAndTheLocomotiveFallsLast()
    {
        Level();
        ScoreManager score = Find<ScoreManager>();
        SpawnFire fire = Find<PlayerControll>().fire;
        WagonControll wagon = Attacked();
        // The first cabin breaks between 9.8 and 10.2: none is broken at 9.8, and exactly one is
        // 0.4 later.
        Run(9.8f);
        Assert.Empty(Broken(wagon));
        Run(0.4f);
        Transform cabin = Assert.Single(Broken(wagon));
        int before = score.Score;
        // Placing the repair prefab on that cabin restores the student sprite and adds exactly 50
        // points.
        Place(fire.prefabFireRepair, cabin.position);
        Run(0.1f);
        Assert.Empty(Broken(wagon));
        Assert.Equal(wagon.spriteAluno, cabin.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(50, score.Score - before);

        Run(1.5f);
        Place(fire.prefabSpell, Find<DementadorTrem>().transform.position);
        Run(0.1f);
        Assert.Null(Find<DementadorTrem>());
        Assert.Equal(1, score.DeadDementors);
        // After the dementor is killed, 27 more units of time bring a new one back.
        Run(27);
        Assert.NotNull(Find<DementadorTrem>());

        Values values = Find<Values>();
        // Cutting both timers to 0.5 lets the attacked wagon break and be destroyed within the
        // 20-unit run below.
        values.TimeToBrokeCabin = 0.5f;
        values.TimeToDestroyNewWagon = 0.5f;
        wagon = Attacked();
        Run(20);
        Assert.False(Find<LocomotiveCtrl>().WagonIslive(wagon.gameObject));
        Assert.NotNull(wagon.GetComponentInChildren<ImgWagonDestroyed>());
        // The stone makes the wagon live again, removes the destroyed image and puts the student
        // sprite on all four cabins, while the game keeps playing.
        Place(fire.prefabPhilosofalStone, wagon.transform.position);
        Run(0.1f);
        Assert.True(Find<LocomotiveCtrl>().WagonIslive(wagon.gameObject));
        Assert.Null(wagon.GetComponentInChildren<ImgWagonDestroyed>());
        Assert.Equal(4, Enumerable.Range(0, 4).Count(i => wagon.transform.GetChild(i).GetComponent<SpriteRenderer>().sprite == wagon.spriteAluno));
        Assert.Equal(GameManager.GameState.PLAYING, GameManager.instance.gameState);
        // With the short timers left in place, 60 units are enough for the locomotive to be
        // destroyed.
        Run(60);
        Assert.Equal("Locomotive destroyed", GameManager.instance.GetReasonOfDeath());
    }

    [Fact]
    public void TheSliderFollowsTheDistanceWarnsNearTheLimitPointsToTheAttackAndLosesPastIt()
    {
        Level();
        UIManager ui = Find<UIManager>();
        GameObject locomotive = GameObject.FindGameObjectWithTag("Locomotive");
        // At x -20 the slider equals DistanceCarTrain, and only the left attack marker shows.
        locomotive.transform.position = new Vector3(-20, -3.5f, 0);
        Run(1.1f);
        Assert.Equal(GameManager.instance.DistanceCarTrain(), ui.distanceSlider.value, 0);
        Assert.True(ui.leftAtack.activeSelf);
        Assert.False(ui.rightAtack.activeSelf);
        Assert.True(ui.handleCar.IsActive());

        locomotive.transform.position = new Vector3(40, -3.5f, 0);
        Run(1.1f);
        Assert.True(ui.rightAtack.activeSelf);
        Assert.False(ui.leftAtack.activeSelf);
        Assert.Equal(-43, ui.distanceSlider.value, 0);
        // Ten samples a tenth apart near the limit must catch the car handle both shown and
        // hidden, so it blinks.
        bool[] shown = Enumerable.Range(0, 10).Select(i => { Run(0.1f); return ui.handleCar.IsActive(); }).ToArray();
        Assert.Contains(true, shown);
        Assert.Contains(false, shown);

        // At x 50 the car is past the limit and the run ends as a lost locomotive.
        locomotive.transform.position = new Vector3(50, -3.5f, 0);
        Run(1.1f);
        Assert.Equal("Lost locomotive", GameManager.instance.GetReasonOfDeath());
    }

    [Fact]
    public void EachMinuteIsACheckpointAndEveryThirdReportsAnAchievementAndStartsABoss()
    {
        Load("level");
        Values values = Find<Values>();
        // A huge break time and zero speed keep the train from ending the run. With the spawner
        // off, only the minute timer acts.
        values.TimeToBrokeCabin = 1000;
        values.LocomotiveSpeed = 0;
        Run(0.1f);
        GameObject.Find("Spawner").SetActive(false);
        GameObject roof = Find<SpawnForeGrounds>().roofObj;
        // The checkpoint lands between 60 and 62. For example, TimeToBrokeCabin goes from 1000 to
        // 999 there, and the roof appears.
        Run(60);
        Assert.False(roof.activeSelf);
        Assert.Equal(1000, values.TimeToBrokeCabin);
        Run(2);
        Assert.True(roof.activeSelf);
        Assert.Equal(999, values.TimeToBrokeCabin);
        Assert.Equal(9, values.TimeToDestroyNewWagon);
        Assert.Equal(8.005f, values.SpeedObjects, 4);
        Assert.DoesNotContain("GPGS return key", output.ToString());
        // The third checkpoint, near 180, reports the achievement, and five units later a boss is
        // present.
        Run(120);
        Assert.Contains("GPGS return key :ACHIEVEMENT_ID_01", output.ToString());
        Run(5);
        Assert.NotNull(Find<Boss01>());
        Assert.True(GameManager.instance.IsBoss);
    }

    [Fact]
    public void TheBossEntersFiresAndFallsToSpellsAndBagsLeavingAReward()
    {
        Level();
        GameManager gm = GameManager.instance;
        UIManager ui = Find<UIManager>();
        SpawnFire fire = Find<PlayerControll>().fire;
        Assert.Equal(new Color(0.2f, 0.3f, 0.6f, 1), Camera.main.backgroundColor);
        // The dementor stays until between 4.8 and 5.2 after StartBoss. Then Boss01 replaces it
        // and BossCount becomes 1.
        Find<BossController>().StartBoss();
        Run(4.8f);
        Assert.Null(Find<Boss01>());
        Assert.NotNull(Find<DementadorTrem>());
        Run(0.4f);
        Boss01 boss = Find<Boss01>();
        Assert.NotNull(boss);
        Assert.True(gm.IsBoss);
        Assert.Equal(1, gm.BossCount);
        Assert.Null(Find<DementadorTrem>());
        Run(6);
        Assert.Equal("1", ui.stage.text);
        // Sampled every 0.5 for six units, the boss must come within 0.2 of lane y -1.5 or 3.5 at
        // least once.
        bool[] onOuterLane = Enumerable.Range(0, 12).Select(i =>
        {
            Run(0.5f);
            return new[] { -1.5f, 3.5f }.Any(lane => System.Math.Abs(boss.transform.position.y - lane) < 0.2f);
        }).ToArray();
        Assert.Contains(true, onOuterLane);
        Assert.True(Find<FireBoss>().transform.position.x < boss.transform.position.x);

        ScoreManager score = Find<ScoreManager>();
        int before = score.Score;
        // A bag first, then four spells, each lower the boss slider by one, from 4 down to 0. A
        // sixth spell ends the fight: the score gains 500 to 503, the boss flag clears, a reward
        // appears and the dementor returns.
        for (int hits = 1; hits <= 5; hits++)
        {
            Place(hits == 1 ? fire.prefabBag : fire.prefabSpell, boss.transform.position);
            Run(0.1f);
            Assert.Equal(5 - hits, ui.sliderBoss.value);
        }
        Place(fire.prefabSpell, boss.transform.position);
        Run(0.5f);
        Assert.InRange(score.Score - before, 500, 503);
        Assert.Null(Find<HealthBoss>());
        Assert.Null(Find<FireBoss>());
        Assert.False(gm.IsBoss);
        Assert.NotNull(Find<RewardObj>());
        Assert.NotNull(Find<DementadorTrem>());

        // The wagon is read before a second boss is started and killed. After six units it still
        // has no broken cabin.
        WagonControll wagon = Attacked();
        Find<BossController>().StartBoss();
        Run(5.2f);
        for (int hits = 1; hits <= 5; hits++)
        {
            Place(fire.prefabSpell, Find<Boss01>().transform.position);
            Run(0.1f);
        }
        Run(6);
        Assert.Empty(Broken(wagon));

        // A third boss is left running. Moving its fire onto the car kills the player with the
        // boss's own reason.
        Find<BossController>().StartBoss();
        Run(11);
        Find<FireBoss>().transform.position = Car.transform.position;
        Run(0.1f);
        Assert.Equal("Deathly Eater killed you", gm.GetReasonOfDeath());
    }
}
