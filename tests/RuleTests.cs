using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Game
{
    [Fact]
    public void AmmoStopsAtItsCapWhichMoreAmmoRaisesAndAnEmptyStackFiresNothing()
    {
        Level();
        SpawnFire fire = Find<PlayerControll>().fire;
        // The stacks start at the cap of 5, so adding more changes nothing.
        fire.AddSpell(3);
        Assert.Equal(5, fire.GetSpellCount);
        // Raising the cap applies to all four stacks, including stones that start at 0.
        fire.MoreNumOfAmmo(2);
        fire.AddSpell(3);
        fire.AddBag(9);
        fire.AddFireRepair(9);
        fire.AddPhilosofalStone(9);
        Assert.Equal(new[] { 7, 7, 7, 7 }, new[] { fire.GetSpellCount, fire.GetFireBackCount, fire.GetFireRepair, fire.GetPhilosofalStone });
        // Eight fires against seven bags: the last call must spawn nothing.
        for (int i = 0; i < 8; i++)
        {
            fire.FireBags();
        }
        Run(0.1f);
        Assert.Equal(0, fire.GetFireBackCount);
        Assert.Equal(7, GameObject.FindGameObjectsWithTag("Bag").Length);
    }

    [Fact]
    public void SpawnedKindsGrowWithTheStageAndNarrowDuringBossFights()
    {
        Level(true);
        Car.GetComponent<PolygonCollider2D>().enabled = false;
        SpawnAndPolling spawner = Find<SpawnAndPolling>();
        GameManager gm = GameManager.instance;
        // Outside a boss fight, stage s spawns 5 + s kinds. During a fight, stage 3 spawns 1 kind
        // and stages 4 to 7 spawn s + 1.
        var cases = new[] { (0, false, 5), (1, false, 6), (2, false, 7), (3, false, 8), (3, true, 1), (4, true, 5), (5, true, 6), (6, true, 7), (7, true, 8) };
        foreach ((int stage, bool boss, int kinds) in cases)
        {
            gm.BossCount = stage;
            gm.IsBoss = boss;
            // The spawner picks up a new stage within 3.1 s.
            Run(3.1f);
            Assert.Equal(kinds, spawner.maxObjSpawn);
        }
    }

    [Fact]
    public void TheRewardGivesAmmoByStage()
    {
        // Each row is stage, then ammo per stack, then stones.
        var cases = new[] { (1, 6, 1), (4, 6, 2), (5, 5, 4) };
        foreach ((int stage, int ammo, int stones) in cases)
        {
            Level();
            GameManager.instance.BossCount = stage;
            Find<RewardControll>().StartReward();
            // The reward object has to exist before it can be moved onto the car.
            Run(0.02f);
            Find<RewardObj>().transform.position = Car.transform.position;
            Run(0.1f);
            SpawnFire fire = Find<PlayerControll>().fire;
            Assert.Equal(new[] { ammo, ammo, ammo, stones }, new[] { fire.GetSpellCount, fire.GetFireBackCount, fire.GetFireRepair, fire.GetPhilosofalStone });
        }
    }

    [Fact]
    public void EachBossCountHasItsAchievement()
    {
        Level();
        GPGSSaveData save = Find<GPGSSaveData>();
        for (int bosses = 0; bosses <= 10; bosses++)
        {
            output.GetStringBuilder().Clear();
            save.SetAchievementsGoogle(bosses);
            // Counts 0 to 9 map to IDs 01 to 10. For example, 4 reports ACHIEVEMENT_ID_05.
            string id = bosses < 10 ? "ACHIEVEMENT_ID_" + (bosses + 1).ToString("00") : string.Empty;
            Assert.Contains("GPGS return key :" + id + System.Environment.NewLine, output.ToString());
        }
    }

    [Fact]
    public void SlowingDownStopsBeforeThePlayersSpeedReachesZero()
    {
        Level();
        Values values = Find<Values>();
        SpeedController speed = Find<SpeedController>();
        // Each step takes 0.13 from 0.3, giving 0.17 and then 0.04. The third call leaves 0.04
        // because another step would go below zero.
        float[] expected = { 0.17f, 0.04f, 0.04f };
        foreach (float playerSpeed in expected)
        {
            speed.IncreasePlayerSpeed(false);
            Assert.Equal(playerSpeed, values.PlayerSpeed, 3);
        }
        Assert.Equal(76, values.LocomotiveSpeed, 3);
        Assert.Equal(7.99f, values.SpeedObjects, 3);
    }

    [Fact]
    public void OnlyABrokenCabinOfALiveWagonIsRenewed()
    {
        Level();
        ScoreManager score = Find<ScoreManager>();
        LocomotiveCtrl locomotive = Find<LocomotiveCtrl>();
        WagonControll wagon = locomotive.GetWagonAtackPos.GetComponent<WagonControll>();
        // 10.2 s is just past the first cabin break, so exactly one cabin is broken.
        Run(10.2f);
        Transform broken = Enumerable.Range(0, 4).Select(wagon.transform.GetChild).Single(cabin => cabin.GetComponent<SpriteRenderer>().enabled);
        Transform whole = Enumerable.Range(0, 4).Select(wagon.transform.GetChild).First(cabin => cabin != broken);
        int before = score.Score;
        // Renewing a whole cabin, or any cabin of a destroyed wagon, earns nothing and changes no
        // sprite.
        wagon.RenewCabin(whole, 50);
        locomotive.WagonDestroyed(wagon.gameObject);
        wagon.RenewCabin(broken, 50);
        Assert.Equal(before, score.Score);
        Assert.Equal(wagon.spriteBroke, broken.GetComponent<SpriteRenderer>().sprite);
        locomotive.RestartWagon(wagon.gameObject);
        wagon.RenewCabin(broken, 50);
        Assert.Equal(before + 50, score.Score);
        Assert.Equal(wagon.spriteAluno, broken.GetComponent<SpriteRenderer>().sprite);
    }
}
