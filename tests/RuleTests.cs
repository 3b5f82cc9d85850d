/*
 * Several tests call GameControllerAnimal and Animal_AI methods directly, or add plain GameObjects
 * with colliders, to reach counting, win, damage and alarm rules without aiming by hand; Mission
 * and Run then let time pass so results show.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules under those that JobTests does not already reach.
public class RuleTests
{
    [Fact]
    public void MixedMissionCountsEachListedAnimalOnce()
    {
        var go = new GameObject("Controller");
        go.SetActive(false);
        var c = go.AddComponent<GameControllerAnimal>();
        // Trace: the first boar replaces entry 3 with "aa" and counts, the second finds no boar
        // left, the unlisted stag is ignored, and the rabbit replaces entry 0, giving EnemyVal 2.
        c.targetArr = new[] { "RABBIT_1_(Clone)", "RABBIT_1_(Clone)", "RABBIT_1_(Clone)", "BOAR_1(Clone)", "", "" };
        c.killLoop = 4;
        c.diffAnimal = true;
        c.hitAiName("BOAR_1(Clone)");
        c.hitAiName("BOAR_1(Clone)");
        c.hitAiName("STAG_1_(Clone)");
        c.hitAiName("RABBIT_1_(Clone)");
        Assert.Equal(2, c.EnemyVal);
        Assert.Equal(new[] { "aa", "RABBIT_1_(Clone)", "RABBIT_1_(Clone)", "aa" }, c.targetArr[..4]);
    }

    [Fact]
    public void WinFiresOnceAndProgressMovesOnlyFromTheHighestMission()
    {
        var c = Mission(1, "Misscomplete=5");
        // Four kills where three win must show one ShowInter, and replaying mission 1 leaves
        // Misscomplete at 5.
        for (int i = 0; i < 4; i++) c.hitAiName("BOAR_1(Clone)");
        Run("wait 1.2");
        Assert.Equal(1, Count("ad: ShowInter"));
        Assert.Contains("texture MissionComImgBack", Drawn);
        Assert.Equal("5", PlayerPrefs.values["Misscomplete"]);

        // Winning mission 25 shows the final end screen and leaves Misscomplete at 24.
        c = Mission(25, "Misscomplete=24");
        for (int i = 0; i < 12; i++) c.hitAiName("LION_1_(Clone)");
        Run("wait 1.2");
        Assert.Contains("texture GameMissionEndImg", Drawn);
        Assert.Equal("24", PlayerPrefs.values["Misscomplete"]);
    }

    [Fact]
    public void MissionNineteenIsWonAtItsCountAndOpensMissionTwenty()
    {
        // Four stags win mission 19, raising Misscomplete from 18 to 19 and so opening mission 20.
        var c = Mission(19, "Misscomplete=18");
        Assert.Equal("Kill 4 STAGS", "Kill " + c.targetAnimalName);
        for (int i = 0; i < 4; i++) c.hitAiName("STAG_1_(Clone)");
        Run("wait 1.2");
        Assert.Equal("19", PlayerPrefs.values["Misscomplete"]);
    }

    [Fact]
    public void ArcherHitAfterAWinOrByAnArmDoesNotEndTheMission()
    {
        var c = Mission(1);
        for (int i = 0; i < 3; i++) c.hitAiName("BOAR_1(Clone)");
        // After three kills have won, ragdoll() must bring no hit sound, video ad or game over.
        c.ragdoll();
        Run("wait 2");
        Assert.Equal(0, Count("sound Controller: ArcherHitsound"));
        Assert.Equal(0, Count("ad: ShowVideo"));
        Assert.DoesNotContain("GameoverImgBack", Drawn);

        c = Mission(1);
        // An Arm-tagged trigger at the archer costs 1 power of 20 and plays Action 5, while the
        // countdown keeps running without game over.
        var arm = new GameObject("Arm") { tag = "Arm" };
        arm.AddComponent<Collider>().isTrigger = true;
        arm.transform.position = Archer.transform.position;
        Run("wait 2");
        Assert.Equal(5, Archer.anim.GetInteger("Action"));
        Assert.Equal(19, Archer.playerPower);
        Assert.True(c.time_t < 150);
        Assert.DoesNotContain("GameoverImgBack", Drawn);
    }

    [Fact]
    public void ArrowHittingAnythingElseSticksAndPushesItsRigidbody()
    {
        var c = Mission(1);
        var crate = new GameObject("Crate");
        crate.AddComponent<Collider>().radius = 1;
        crate.AddComponent<Rigidbody>();
        // The crate's centre at z 8 with radius 1 puts its surface at z 7, where the arrow stops;
        // it pushes the crate forward without counting a kill.
        crate.transform.position = new Vector3(0, 1, 8);
        Run($"{Fire}; wait 1");
        Assert.Equal(7, Archer.spawn.arrow.transform.position.z, 1);
        Assert.True(crate.GetComponent<Rigidbody>().force.z > 0);
        Assert.Equal(0, c.EnemyVal);
    }

    [Theory]
    [InlineData(1, 13)]
    [InlineData(24, 30)]
    public void KillAlarmsAnimalsWithinRange(int mission, float range)
    {
        Mission(mission);
        Run("wait 1.5");
        var animals = Animals;
        animals[0].transform.position = new Vector3(0, 0, 50);
        // The second animal sits range - 0.5 from the first and the third range + 0.5, so only the
        // second must run; Rock is enemy-tagged with no Animal_AI.
        animals[1].transform.position = new Vector3(range - 0.5f, 0, 50);
        animals[2].transform.position = new Vector3(-range - 0.5f, 0, 50);
        new GameObject("Rock").tag = "enemy";
        animals[0].ArrowHit();
        Assert.True(animals[1].isRun);
        Assert.False(animals[2].isRun);
    }

    [Theory]
    [InlineData(20, false)]
    [InlineData(21, true)]
    public void AnimalsChaseOnlyFromMissionTwentyOne(int mission, bool chase)
    {
        Mission(mission);
        // Walking 10 starts some animals running in both missions, but isNotarcher is set on them
        // only in mission 21.
        Run("walk 0 10; wait 0.1");
        var running = Animals.Where(a => a.isRun).ToArray();
        Assert.NotEmpty(running);
        Assert.All(running, a => Assert.Equal(chase, a.isNotarcher));
    }
}
