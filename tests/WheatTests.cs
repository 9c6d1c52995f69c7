/*
 * Exercises the wheat sale point, the market and the sell man against a fresh GamePlay. Each test
 * wires the component's scene references by hand, then drives time with Host.Step or Rest and
 * checks parking, snapping, unloading and level completion at set moments. Market builds the
 * shared market setup and ends by sending OnTriggerEnter with the tractor body, so the parking
 * clock starts from that call.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class WheatTests : HostTest
{
    readonly GamePlay play;

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own GamePlay and no state
    /// carries across tests.
    /// </summary>
    public WheatTests() => play = new GamePlay(levels: 1, maxFarmStatus: 3);

    [Fact]
    public void SalePointParksTheRestingTrolleyUnloadsItAndCompletesTheLevel()
    {
        WheatSale sale = Add<WheatSale>("SalePoint");
        sale.gController = play.Game;
        sale.pController = play.Pipe;
        sale.parking = Make("parking");
        sale.stopImageObj = Make("stopImage", sale.parking);
        sale.Shade = Make("Shade");
        sale.TTralliPos = Make("TTralliPos").transform;
        sale.TralliPos = Make("TralliPos").transform;
        // TralliPos gets a point away from the origin so the later position check compares against
        // a distinct spot.
        sale.TralliPos.position = new Vector3(-8, 0, 3);
        sale.storeCamera = Make("storeCamera");
        sale.MainCamera = Make("MainCamera");
        sale.UnloadButton = Make("UnloadButton");
        sale.DisSelectButton = Make("DisSelectButton");
        sale.DriveControlls = Make("DriveControlls");
        sale.BlackOut = Hidden("BlackOut");
        // Added as an Animation component because unloading is checked by whether its TralliAnimUp
        // clip plays.
        sale.TralliBackSide = Add<Animation>("TralliBackSide").gameObject;
        sale.WParticl = Make("WParticl");
        Rendered("Stream", sale.WParticl);
        Rendered("Dust", sale.WParticl);
        sale.TralliWheatStatusBg = Make("TralliWheatStatusBg");
        sale.TralliWheatStatus = Make("TralliWheatStatus");
        sale.TralliWheat = Rendered("TralliWheat");
        // The pipe's 10 units are what the sale point is expected to show as its own CurrentWheat
        // once parked.
        play.Pipe.CurrentWheat = 10;
        Host.Step(0.02f);

        Rest(sale, play.TralliBody, 2.5f);
        // After 2.5 s of resting the stop bar is expected at half width, about 0.2 per second, so
        // 3 s more (5.5 s in all) passes the full bar.
        Assert.Equal(0.5f, sale.stopImageObj.transform.localScale.x, 0.02f);
        Rest(sale, play.TralliBody, 3f);
        Assert.Equal(sale.TralliPos.position, play.Game.Tralli.transform.position);
        Assert.True(sale.UnloadButton.activeSelf);
        Assert.Equal(10, sale.CurrentWheat);

        sale.UnloadWheat();
        Assert.True(sale.TralliBackSide.GetComponent<Animation>().IsPlaying("TralliAnimUp"));
        // Checked at 2 s plus five 0.1 s ticks: about half of the 10 units (5, within 0.5) should
        // remain and the particles be shown.
        Rest(sale, play.TralliBody, 2f + 0.1f * 5);
        Assert.True(sale.WParticl.activeSelf);
        Assert.Equal(5, sale.CurrentWheat, 0.5);
        // Six more ticks plus 2 s should empty the pipe and give the level-upgraded text; the 5 s
        // step then reaches GameComplete.
        Rest(sale, play.TralliBody, 0.1f * 6 + 2f);
        Assert.Equal(0, play.Pipe.CurrentWheat);
        Assert.Equal("Congratulations . . . Level Upgraded ", play.Objective.ObjectiveText.text);
        Host.Step(5f);
        Assert.True(play.Game.GameComplete.activeSelf);
    }

    SellingWheat Market()
    {
        SellingWheat market = Add<SellingWheat>("Market");
        market.gController = play.Game;
        market.parking = Make("parking");
        market.stopImageObj = Make("stopImage", market.parking);
        market.Shade = Make("Shade");
        market.TTralliPos = Make("TTralliPos").transform;
        market.TTralliPos.position = new Vector3(5, 0, 9);
        market.TralliPos = Make("TralliPos").transform;
        market.TralliPos.position = new Vector3(5, 0, 2);
        market.VanPos = Make("VanPos").transform;
        market.VanPos.position = new Vector3(-5, 0, 2);
        market.sellingCamera = Make("sellingCamera");
        market.MainCamera = Make("MainCamera");
        market.UnloadButton = Make("UnloadButton");
        market.DisSelectButton = Make("DisSelectButton");
        market.DriveControlls = Make("DriveControlls");
        market.SellMan = Make("SellMan");
        market.SellPeople = Make("SellPeople");
        market.tractorTralliMan = Make("tractorTralliMan");
        Host.Step(0.02f);
        // Unity's SendMessage calls OnTriggerEnter on the market object's components with the
        // tractor body, as if the tractor drove in.
        market.gameObject.SendMessage("OnTriggerEnter", play.TractorBody);
        return market;
    }

    [Fact]
    public void MarketSellsTheWheatAfterFiveSecondsParked()
    {
        play.Game.isWheatSell = true;
        SellingWheat market = Market();
        // Only host steps follow the trigger here; the test expects the bar to advance from them
        // alone.
        Host.Step(2.5f);
        Assert.True(market.parking.activeSelf);
        Assert.Equal(0.5f, market.stopImageObj.transform.localScale.x, 0.02f);

        Host.Step(3f);
        Assert.Equal(market.TralliPos.position, play.Game.Tralli.transform.position);
        // At 5.5 s both trolleys are snapped and the tractor trolley made kinematic, so physics no
        // longer moves it.
        Assert.Equal(market.TTralliPos.position, play.Game.TractorTralli.transform.position);
        Assert.True(play.Game.TractorTralli.GetComponent<Rigidbody>().isKinematic);
        Assert.True(market.sellingCamera.activeSelf);
        Assert.False(play.Game.GameControlCanvas.activeSelf);
        Assert.True(market.SellMan.activeSelf);
        Assert.Equal("Congratulations . . . Level Upgraded ", play.Objective.ObjectiveText.text);
        // 3.5 s more, 9 s after entry, GameComplete should show.
        Host.Step(3.5f);
        Assert.True(play.Game.GameComplete.activeSelf);
    }

    [Fact]
    public void MarketSellsTheVanForAnimalsOrEggsBeforeWheat()
    {
        play.Game.isWheatSell = true;
        play.Game.isEggsSell = true;
        SellingWheat market = Market();
        // With the eggs flag also set, the van is snapped to VanPos and made kinematic while the
        // trolley stays free and unsnapped, so the van is sold first.
        Host.Step(5.5f);
        Assert.Equal(market.VanPos.position, play.Game.Van.transform.position);
        Assert.True(play.Game.Van.GetComponent<Rigidbody>().isKinematic);
        Assert.False(play.Game.Tralli.GetComponent<Rigidbody>().isKinematic);
        Assert.NotEqual(market.TralliPos.position, play.Game.Tralli.transform.position);
    }

    [Fact]
    public void LeavingTheMarketResetsTheParkingBar()
    {
        SellingWheat market = Market();
        Host.Step(2f);
        // Exit comes after 2 s, before the 5 s bar fills.
        market.gameObject.SendMessage("OnTriggerExit", play.TractorBody);
        Assert.False(market.parking.activeSelf);
        Assert.Equal(0, market.parkingScale);
        // Five more seconds would pass the threshold had the clock kept running; the camera
        // staying off shows it stopped.
        Host.Step(5f);
        Assert.False(market.sellingCamera.activeSelf);
    }

    [Fact]
    public void SellManReturnsToItsPlaceOnlyAtTheBoundary()
    {
        SellWheatMan man = Add<SellWheatMan>("SellMan");
        man.initialPosition = Make("Start").transform;
        man.initialPosition.position = new Vector3(1, 0, 1);
        man.transform.position = new Vector3(30, 0, 8);
        // An untagged body must leave the man where he is; only the "Boundry" tag, spelled as the
        // code has it, sends him back to initialPosition.
        man.gameObject.SendMessage("OnTriggerEnter", Body("Fence", "Untagged"));
        Assert.Equal(new Vector3(30, 0, 8), man.transform.position);
        man.gameObject.SendMessage("OnTriggerEnter", Body("Edge", "Boundry"));
        Assert.Equal(new Vector3(1, 0, 1), man.transform.position);
    }
}
