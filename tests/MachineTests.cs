/*
 * Tests three machines, each wired field by field in an empty scene: the spray machine, the
 * trolley hitch and the cultivator. The spray machine attaches, runs its shower and repaints crops
 * toward a level's MinCropsToSpray. The hitch attaches and detaches. The cultivator marks the
 * field through TrailEmitter only while its hull is down. Wiring ends with a host step so start-up
 * code runs before any trigger message is sent.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MachineTests : HostTest
{
    GamePlay play;

    SprayMachineController Sprayer(int level, int minCropsToSpray)
    {
        PlayerPrefs.SetInt("LevelNo", level);
        // level + 1 levels are built so that index level exists; Sprayer stores the scene in play
        // for the calling test.
        play = new GamePlay(levels: level + 1, maxFarmStatus: 3);
        play.Game.Levels[level].doesSpray = true;
        play.Game.Levels[level].MinCropsToSpray = minCropsToSpray;
        SprayMachineController sprayer = Add<SprayMachineController>("SprayMachine");
        sprayer.gController = play.Game;
        sprayer.SprayMachine = sprayer.gameObject;
        sprayer.gameObject.AddComponent<Rigidbody>();
        sprayer.SprayAttacher = Add<Animation>("SprayAttacher").gameObject;
        // The attacher starts hidden so the test can see the sprayer's start-up show it.
        sprayer.SprayAttacher.SetActive(false);
        sprayer.SprayShower = Make("SprayShower", sprayer.gameObject);
        sprayer.Machines = Make("Machines");
        sprayer.sprayBtn = Make("sprayBtn");
        sprayer.close = Make("close", sprayer.sprayBtn);
        // close and open sit under sprayBtn.
        sprayer.open = Make("open", sprayer.sprayBtn);
        sprayer.sprayShowerBtn = Make("sprayShowerBtn");
        sprayer.statusControll = Make("statusControll");
        sprayer.statusBar = Add<Image>("statusBar", sprayer.statusControll).gameObject;
        sprayer.SprayMaterial = new Material();
        Host.Step(1f);
        return sprayer;
    }

    /// <summary>A crop plant: child 0 holds its four rendered parts.</summary>
    static Collider SprayCrop()
    {
        Collider crop = Body("Crop", "SprayCrop");
        GameObject plant = Make("Plant", crop.gameObject);
        for (int i = 0; i < 4; i++) Rendered("Leaf " + i, plant);
        return crop;
    }

    /// <summary>
    /// Reads the fourth rendered part under the plant, the part the tests expect spraying to swap
    /// to SprayMaterial.
    /// </summary>
    static Material Leaf(Collider crop) => crop.transform.GetChild(0).GetChild(3).GetComponent<Renderer>().material;

    [Fact]
    public void SprayingRepaintsTheCropsAndCompletesTheLevel()
    {
        SprayMachineController sprayer = Sprayer(level: 5, minCropsToSpray: 2);
        Assert.True(sprayer.SprayAttacher.activeSelf);
        Assert.True(play.Game.Levels[5].GreenCrops.activeSelf);
        // Contact with a TAttacher offers the spray button and the status panel.
        sprayer.gameObject.SendMessage("OnTriggerStay", Body("Attacher", "TAttacher"));
        Assert.True(sprayer.sprayBtn.activeSelf);
        Assert.True(sprayer.statusControll.activeSelf);

        sprayer.SprayAttachBtnClick();
        // Attaching puts the sprayer under SprayAttacher, sets the spraying objective and hides
        // arrow 1 and the last map point.
        Assert.Equal(sprayer.SprayAttacher.transform, sprayer.transform.parent);
        Assert.Equal("Go and Spray Chemicals on your Crops for Pest Control", play.Objective.ObjectiveText.text);
        Assert.False(play.Game.Arrows[1].activeSelf);
        Assert.False(play.Game.LastSelectedMapPoint.activeSelf);

        sprayer.SprayShowerClick();
        Collider[] crops = { SprayCrop(), SprayCrop(), SprayCrop() };
        foreach (Collider crop in crops)
            sprayer.gameObject.SendMessage("OnTriggerStay", crop);
        Assert.All(crops, crop => Assert.Same(sprayer.SprayMaterial, Leaf(crop)));
        // Three sprayed crops against a minimum of 2 fill the bar to scale 1 and upgrade the
        // level.
        Assert.Equal(1f, sprayer.statusBar.transform.localScale.x);
        Assert.Equal("Congratulations . . . Level Upgraded ", play.Objective.ObjectiveText.text);
        Host.Step(1f);
        Assert.True(play.Game.GameComplete.activeSelf);
    }

    [Fact]
    public void ACropIsSprayedOnlyUnderTheShowerAndCountsOnce()
    {
        SprayMachineController sprayer = Sprayer(level: 1, minCropsToSpray: 10);
        sprayer.SprayAttachBtnClick();
        Collider crop = SprayCrop();
        sprayer.gameObject.SendMessage("OnTriggerStay", crop);
        // With the shower off, contact leaves the crop's material alone.
        Assert.NotSame(sprayer.SprayMaterial, Leaf(crop));

        sprayer.SprayShowerClick();
        sprayer.gameObject.SendMessage("OnTriggerStay", crop);
        Assert.Same(sprayer.SprayMaterial, Leaf(crop));
        // Its collider is gone, so the physics engine reports the crop no more.
        Assert.Null(crop.gameObject.GetComponent<Collider>());
        // A crop counts once because its collider is removed after spraying.
        Assert.Equal(1, sprayer.cropSprayCount);

        // A second attach click detaches: the shower hides and the machine returns under Machines.
        sprayer.SprayAttachBtnClick();
        Assert.False(sprayer.SprayShower.activeSelf);
        Assert.Equal(sprayer.Machines.transform, sprayer.transform.parent);
    }

    [Fact]
    public void TrolleyHitchAttachesAndDetaches()
    {
        TralliAttacher hitch = Add<TralliAttacher>("TralliAttacher");
        hitch.TralliRCC = Hidden("TralliRCC");
        hitch.Machines = Make("Machines");
        hitch.TralliMachine = Make("TralliMachine", hitch.Machines);
        hitch.TralliMenu = Hidden("TralliMenu");
        hitch.TralliConnector = Hidden("TralliConnector");
        Collider attacher = Body("Attacher", "TAttacher");

        // Contact shows TralliRCC, moves the hidden trolley machine under it and opens the trolley
        // menu; leaving then shows the connector.
        hitch.gameObject.SendMessage("OnTriggerEnter", attacher);
        Assert.True(hitch.TralliRCC.activeSelf);
        Assert.Equal(hitch.TralliRCC.transform, hitch.TralliMachine.transform.parent);
        Assert.False(hitch.TralliMachine.activeSelf);
        Assert.True(hitch.TralliMenu.activeSelf);
        hitch.gameObject.SendMessage("OnTriggerExit", attacher);
        Assert.True(hitch.TralliConnector.activeSelf);

        // Detaching reverses each of those changes and puts the machine back under Machines.
        hitch.TralliDettachBtnClick();
        Assert.False(hitch.TralliRCC.activeSelf);
        Assert.False(hitch.TralliConnector.activeSelf);
        Assert.True(hitch.TralliMachine.activeSelf);
        Assert.Equal(hitch.Machines.transform, hitch.TralliMachine.transform.parent);
    }

    [Fact]
    public void CultivatingMarksTheFieldOnlyWithTheHullDown()
    {
        GameObject tractor = Make("Tractor");
        HullMachineController hull = tractor.AddComponent<HullMachineController>();
        tractor.AddComponent<Cultivate>();
        // Both jaws carry the TractorJaw tag and a TrailEmitter, which records the trail calls
        // Cultivate sends.
        TrailEmitter[] jaws = { Make("Jaw L", tractor, "TractorJaw").AddComponent<TrailEmitter>(), Make("Jaw R", tractor, "TractorJaw").AddComponent<TrailEmitter>() };
        Collider field = Body("Field", "EmptyField");
        Host.Step(0.02f);

        tractor.SendMessage("OnTriggerStay", field);
        // The hull starts up, so no trail starts.
        Assert.All(jaws, jaw => Assert.False(jaw.Active));

        hull.HullUpDownClick();
        tractor.SendMessage("OnTriggerStay", field);
        tractor.SendMessage("OnTriggerStay", field);
        // Two stays with the hull down still make one trail per jaw.
        Assert.All(jaws, jaw => Assert.True(jaw.Active && jaw.Trails == 1));

        tractor.SendMessage("OnTriggerExit", field);
        Assert.All(jaws, jaw => Assert.False(jaw.Active));
        hull.HullUpDownClick();
        tractor.SendMessage("OnTriggerStay", field);
        // After leaving and raising the hull, staying on the field starts nothing.
        Assert.All(jaws, jaw => Assert.False(jaw.Active));
    }
}
