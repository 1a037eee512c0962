using UnityEngine;
using Xunit;

public class PlayTests : Game
{
    [Fact]
    public void UpAndDownMoveBetweenTheThreeLanesAndNoFurther()
    {
        Level();
        PlayerControll player = Find<PlayerControll>();
        // The car starts on the middle lane at 1. Presses past the top lane at 3.5 or the bottom
        // lane at -1.5 leave it there.
        float[] expected = { 3.5f, 3.5f, 1, -1.5f, -1.5f };
        bool[] up = { true, true, false, false, false };
        for (int i = 0; i < up.Length; i++)
        {
            if (up[i])
            {
                // A boost followed by a stop is one tap, and each tap moves one lane.
                player.BoostUp();
                player.StopUp();
            }
            else
            {
                player.BoostDown();
                player.StopDown();
            }
            // Waiting 1.5 s lets the move settle before the position is checked.
            Run(1.5f);
            Assert.Equal(expected[i], Car.transform.position.y, 1);
        }
    }

    [Fact]
    public void SpellBagAndRepairAreFiredAndCountedDownAndTheHornSoundsWithoutAStone()
    {
        Level();
        PlayerControll player = Find<PlayerControll>();
        UIManager ui = Find<UIManager>();
        player.FireFront();
        player.FireBack();
        player.FireRepair();
        // The stone stack starts empty, so firing it sounds the horn instead.
        player.FirePhilosofalStone();
        Run(0.2f);
        Assert.True(Find<FireSpell>().transform.position.x > Car.transform.position.x);
        Assert.True(Find<FireArTerra>().transform.position.x < Car.transform.position.x);
        Assert.Equal(1, player.audioBuzina.plays);
        Run(1);
        // Each stack starts at 5 and one shot leaves 4. The label has two spaces after the X.
        Assert.Equal("X  4", ui.textQtdSpell.text);
        Assert.Equal("X  4", ui.textQtdBackFire.text);
        Assert.Equal("X  4", ui.textQtdGreenSpell.text);
        Assert.Equal("X  0", ui.textQtdPhilosStone.text);
        player.AddPhilosofalStone(1);
        // With a stone in stock, firing uses it and the horn stays silent.
        player.FirePhilosofalStone();
        Assert.Equal(0, player.fire.GetPhilosofalStone);
        Assert.Equal(1, player.audioBuzina.plays);
    }

    [Fact]
    public void PickupsRefillAmmoUpToTheCapChangeSpeedsAndAddNothingOnceLost()
    {
        Level();
        PlayerControll player = Find<PlayerControll>();
        Values values = Find<Values>();
        // One shot each leaves every stack at 4, so the refills below can be seen.
        player.FireFront();
        player.FireBack();
        player.FireRepair();
        Run(0.5f);
        // Pickups[0] is taken twice. The second one must stop at the cap of 5.
        foreach (int kind in new[] { 0, 1, 6, 0 })
        {
            Place(Pickups[kind], Car.transform.position);
            Run(0.1f);
        }
        Assert.Equal(new[] { 5, 5, 5 }, new[] { player.fire.GetSpellCount, player.fire.GetFireBackCount, player.fire.GetFireRepair });

        // Pickups[4] speeds things up and Pickups[7] brings the player speed and pitch back.
        Place(Pickups[4], Car.transform.position);
        Run(0.1f);
        Assert.Equal(0.43f, values.PlayerSpeed, 3);
        Assert.Equal(-8f, values.LocomotiveSpeed, 3);
        Assert.Equal(8.005f, values.SpeedObjects, 3);
        Assert.Equal(1.1f, Car.GetComponent<AudioSource>().pitch, 3);
        Place(Pickups[7], Car.transform.position);
        Run(0.1f);
        Assert.Equal(0.3f, values.PlayerSpeed, 3);
        Assert.Equal(1f, Car.GetComponent<AudioSource>().pitch, 3);

        player.FireFront();
        player.FireBack();
        Run(0.5f);
        // After game over, pickups add nothing, so the counts stay at 4.
        GameManager.instance.GameOver("Lost locomotive");
        Place(Pickups[0], Car.transform.position);
        Place(Pickups[1], Car.transform.position);
        Run(0.1f);
        Assert.Equal(4, player.fire.GetSpellCount);
        Assert.Equal(4, player.fire.GetFireBackCount);
    }

    [Fact]
    public void OwlsAndDementorsKillShotOnesScoreAndAPixieThrowsHarryOut()
    {
        Level();
        Place(Pickups[3], Car.transform.position);
        Run(0.1f);
        Assert.Equal("Killed an owl", GameManager.instance.GetReasonOfDeath());
        Assert.NotEqual(GameManager.GameState.PLAYING, GameManager.instance.gameState);

        Level();
        Place(Pickups[2], Car.transform.position);
        Run(0.1f);
        Assert.Equal("Dementor killed you", GameManager.instance.GetReasonOfDeath());

        Level();
        ScoreManager score = Find<ScoreManager>();
        int before = score.Score;
        // The target is 6 units ahead so the front spell reaches it before it reaches the car.
        Place(Pickups[2], Car.transform.position + new Vector3(6, 0, 0));
        Find<PlayerControll>().FireFront();
        Run(1);
        Assert.Equal(1, score.DeadDementors);
        // The margin of 0 to 3 covers the time points earned during the one-second wait.
        Assert.InRange(score.Score - before, 100, 103);
        before = score.Score;
        GameObject pixie = Place(Pickups[5], Car.transform.position + new Vector3(6, 0, 0));
        Find<PlayerControll>().FireFront();
        Run(1);
        Assert.InRange(score.Score - before, 70, 73);
        Assert.Equal(GameManager.GameState.PLAYING, GameManager.instance.gameState);

        UIManager ui = Find<UIManager>();
        // A pixie touching the car hides the joystick and shows Harry for under 3 s. It doesn't
        // end the run.
        Place(Pickups[5], Car.transform.position);
        Run(0.1f);
        Assert.False(ui.joystick.activeSelf);
        Assert.True(Find<PlayerControll>().harry.activeSelf);
        Run(3);
        Assert.True(ui.joystick.activeSelf);
        Assert.False(Find<PlayerControll>().harry.activeSelf);
        Assert.Equal(GameManager.GameState.PLAYING, GameManager.instance.gameState);
        // Re-enabling the pixie that was shot puts it at y 1 within 0.3 s.
        pixie.SetActive(true);
        Run(0.3f);
        Assert.Equal(1, pixie.transform.position.y, 2);
    }
}
