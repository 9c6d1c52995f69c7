/*
 * Checks the field's crop scripts as simulated time passes. CropsGrowth raises the crops in
 * 15-second steps and then recolours the wheat. CropsDamage darkens the wheat material while
 * reporting its progress in the objective text, and stops once the harvester's pipe status reaches
 * the farm maximum.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class CropsTests : HostTest
{
    [Fact]
    public void CropsGrowEveryFifteenSecondsThenRipen()
    {
        CropsGrowth growth = Add<CropsGrowth>("Field");
        growth.crops = Make("Crops");
        // Starting from a height of 0.95, the one 15-second growth step below must reach 1.05.
        growth.crops.transform.localScale = new Vector3(1, 0.95f, 1);
        growth.WheatMat = new Material { color = new Color(1f, 1f, 1f) };
        Host.Step(0.02f);
        Assert.Equal((Color)new Color32(57, 188, 90, 255), growth.WheatMat.color);

        Host.Step(15f);
        Assert.Equal(1.05f, growth.crops.transform.localScale.y, 0.001f);
        Host.Step(15f);
        Assert.False(growth.flagGrowth);
        Host.Step(10f);
        // Ten more seconds ripen the wheat: red rises by 0.1 from 57/255, and green and blue go to
        // 1.
        Assert.Equal(new Color(57 / 255f + 0.1f, 1f, 1f), growth.WheatMat.color);
    }

    CropsDamage Damage(float farmStatus)
    {
        GamePlay play = new GamePlay(levels: 1, maxFarmStatus: 3);
        play.Harvester.CurrentFarmStatusForPipe = farmStatus;
        CropsDamage damage = Add<CropsDamage>("Field");
        damage.WheatMat = new Material();
        // A t of 0.1 matches the steps below, which are written as 0.1 times a count of periods.
        damage.t = 0.1f;
        damage.objText = play.Objective;
        damage.harvestController = play.Harvester.gameObject;
        return damage;
    }

    [Fact]
    public void CropsSpoilUntilTheyAreRuined()
    {
        CropsDamage damage = Damage(0);
        Host.Step(0.1f * 25);
        Assert.InRange(damage.WheatMat.color.g, 0.7f, 0.8f);
        Assert.StartsWith("Your crops are ruining", damage.objText.ObjectiveText.text);

        Host.Step(0.1f * 45);
        Assert.StartsWith("Your crops are ruined", damage.objText.ObjectiveText.text);
        Color ruined = damage.WheatMat.color;
        Assert.True(ruined.r <= 0.36f);
        Host.Step(3f);
        Assert.Equal(ruined, damage.WheatMat.color);
    }

    [Fact]
    public void SpoilingStopsOnceTheHarvestIsFull()
    {
        // A pipe status of 3 equals maxFarmStatus, so the wheat material never leaves white.
        CropsDamage damage = Damage(3);
        Host.Step(3f);
        Assert.Equal(new Color(1, 1, 1), damage.WheatMat.color);
    }
}
