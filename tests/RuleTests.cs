using UnityEngine;
using Xunit;

// The stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void MixedMissionCountsEachListedAnimalOnce()
    {
        var go = new GameObject("Controller");
        go.SetActive(false);
        var c = go.AddComponent<GameControllerAnimal>();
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
}
