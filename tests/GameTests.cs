using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game scene, through the scene the example builds.
/// </summary>
public class GameTests : SceneTest
{
    [Fact]
    public void StartRestoresTheSaveAndOpensTheShopPaused()
    {
        // A save is seeded before the load so the scene's start code has something to restore:
        // truck 1 bought and chosen, mission 2, money 700, health level 5, colour 2, fuel 33 and
        // health 44.
        PlayerPrefs.SetInt("idTruck", 1);
        PlayerPrefs.SetInt("boughtTruck", 1);
        PlayerPrefs.SetInt("currentMission", 2);
        PlayerPrefs.SetInt("money", 700);
        PlayerPrefs.SetInt("lvlHealth1", 5);
        PlayerPrefs.SetInt("selectedColor1", 2);
        PlayerPrefs.SetFloat("FUEL", 33);
        PlayerPrefs.SetFloat("HEALTH", 44);
        SceneManager.LoadScene(1);
        Wait(0.1f);

        // For the same saved mission 2, the truck is expected at missions[3] while race[2] is the
        // active race, so the two arrays are indexed differently.
        Assert.True(Game.truckChanger[1].activeSelf);
        Assert.False(Game.truckChanger[0].activeSelf);
        Assert.Equal(Game.missions[3].transform.position, Truck.transform.position);
        Assert.True(Game.race[2].activeSelf);
        Assert.Equal(700, Game.money);
        // The keys lvlHealth1 and selectedColor1 end with the saved truck's id 1, and their values
        // are expected on that truck: level 5 and Colors1[2] on meshTruck[1].
        Assert.Equal(5, Game.hp.lvlSusla);
        Assert.Equal(0, Game.trShop.truckShop[1].Price);
        Assert.Same(Game.Colors1[2], Game.meshTruck[1].material);
        Assert.Equal(33, Truck.truckContainer.fuelCurrent);
        Assert.Equal(44, Truck.truckContainer.currentHealth);
        // After loading, the game waits paused in the shop: time scale 0, the car-controls canvas
        // disabled and the game window hidden.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.windowShop.activeSelf);
        Assert.False(Game.rccCanvas.GetComponent<Canvas>().enabled);
        Assert.False(Game.windowGame.activeSelf);
        Assert.Equal(3, Map.Instance.objectsOnTheMap.Count);
    }

    [Fact]
    public void MissionTimerRunsOnlyWhilePlayingAndStopsOnWin()
    {
        SceneManager.LoadScene(1);
        // Before unpausing, a second of frames leaves the timer at 00:00; PauseUnpause(1) resumes,
        // and 75 s then read as 01:15 in minutes and seconds.
        Wait(1);
        Assert.Equal("00:00", Game.missionTimerText.text);
        Game.PauseUnpause(1);
        Wait(75);
        Assert.Equal("01:15", Game.missionTimerText.text);
        // With isWin set, five more seconds leave the timer at 01:15, so winning stops the count.
        Game.isWin = true;
        Wait(5);
        Assert.Equal("01:15", Game.missionTimerText.text);
    }

    [Fact]
    public void KeyZeroReplaysAndKeyPWipesTheSaves()
    {
        Drive();
        // Fuel drained to 10 is back at fuelMax one frame after Alpha0 is pressed.
        Truck.truckContainer.fuelCurrent = 10;
        UnityHost.Press(KeyCode.Alpha0);
        Wait(0.1f);
        Assert.Equal(Truck.truckContainer.fuelMax, Truck.truckContainer.fuelCurrent);
        // Saving first makes sure money exists as a key, so the P press is seen to delete it.
        Game.SavePlayerPrefs();
        UnityHost.Press(KeyCode.P);
        Wait(0.1f);
        Assert.False(PlayerPrefs.HasKey("money"));
    }

    [Fact]
    public void ShopBuysTheNextTruckAndMovesTheMissionAlong()
    {
        Drive();
        // 5000 is exactly what truck 1 costs here: buying it leaves money at 0.
        Game.money = 5000;
        // A mission is given before buying so the test can check that mission 1 stays taken, with
        // finish city 2, after the truck changes.
        GiveMission(1, 2);
        Game.trShop.i = 1;
        Game.buyCar();

        Assert.Equal(1, Game.idTruck);
        Assert.Equal(1, Game.boughtTruck);
        Assert.Equal(0, Game.money);
        Assert.Equal("SELECTED", Game.trShop.btnBuyText.text);
        Assert.True(Game.truckChanger[1].activeSelf);
        Assert.False(Game.truckChanger[0].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("idTruck"));
        Assert.True(Truck.misManager[1].misTaked);
        Assert.Equal(2, Truck.finishCity);

        // Pointing the shop at truck 2 and waiting one frame refreshes the price label to 6000.
        Game.trShop.i = 2;
        Wait(0.1f);
        Assert.Equal("Price: 6000", Game.trShop.Price.text);
        // ChangeColor is expected to put colour 0 on the selected truck's mesh, and ChangeWindows
        // to show the pick-up window and hide the hot-road one.
        Game.ChangeColor();
        Game.ChangeWindows();
        Assert.Same(Game.Colors1[0], Game.meshTruck[1].material);
        Assert.True(Game.windowPickUp.activeSelf);
        Assert.False(Game.windowHotRoad.activeSelf);
    }

    [Fact]
    public void SavingWritesTheGameAndSaveTutorKeepsOnlyTheTutorial()
    {
        Drive();
        // SavePlayerPrefs shows GAME SAVED on failText and writes money and the tutorial flag
        // tutorNeed = 1; SaveTutor then drops money but keeps tutorNeed.
        Game.money = 1234;
        Game.SavePlayerPrefs();
        Assert.Equal("GAME SAVED", Game.failText.text);
        Assert.True(Game.failText.gameObject.activeSelf);
        Assert.Equal(1234, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("tutorNeed"));
        Game.SaveTutor();
        Assert.False(PlayerPrefs.HasKey("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("tutorNeed"));
    }

    [Fact]
    public void PauseHidesTheSteeringWheelAndResumeShowsIt()
    {
        Drive();
        Assert.Equal(1, Time.timeScale);
        // Driving shows the steering wheel texture; PauseUnpause(0) freezes time and sets the
        // texture to null.
        Assert.Same(Game.steer, Truck.GetComponent<RCCCarControllerV2>().steeringWheelTexture);
        Game.PauseUnpause(0);
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Truck.GetComponent<RCCCarControllerV2>().steeringWheelTexture);
    }

    [Fact]
    public void FullRefillCosts5000()
    {
        Drive();
        // 4999 is one short of the 5000 price, so money_pine must leave fuel at 1.
        Game.money = 4999;
        Truck.truckContainer.fuelCurrent = 1;
        Game.money_pine();
        Assert.Equal(1, Truck.truckContainer.fuelCurrent);
        // With 6000 it pays 5000, leaving 1000, and fills fuel and health to their maxima.
        Game.money = 6000;
        Truck.truckContainer.currentHealth = 1;
        Game.money_pine();
        Assert.Equal(1000, Game.money);
        Assert.Equal(Truck.truckContainer.fuelMax, Truck.truckContainer.fuelCurrent);
        Assert.Equal(Truck.truckContainer.maxHealth, Truck.truckContainer.currentHealth);
    }

    [Fact]
    public void SceneMovesLoadTheRightScene()
    {
        // With mission 2 saved, loadSceneGame(1) is expected to store and set currentMission 1,
        // and loadSceneGame(0) leaves it at 1.
        PlayerPrefs.SetInt("currentMission", 2);
        Drive();
        Game.loadSceneGame(1);
        Assert.Equal(1, PlayerPrefs.GetInt("currentMission"));
        Assert.Equal(1, Game.currentMission);
        Game.loadSceneGame(0);
        Assert.Equal(1, Game.currentMission);
        // Death clears the saved position key and reloads scene 1; loadGame then resets
        // currentMission to 0, and LoadMenu goes to scene 0.
        PlayerPrefs.SetFloat("pos.x", 5);
        Game.Death();
        Assert.False(PlayerPrefs.HasKey("pos.x"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Game.loadGame();
        Assert.Equal(0, Game.currentMission);
        Game.LoadMenu();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void DrivingOptionsChangeTheCar()
    {
        Drive();
        var car = Truck.GetComponent<RCCCarControllerV2>();
        // ChangeControl(1) picks tilt steering and ChangeControl(2) the on-screen wheel.
        Game.ChangeControl(1);
        Assert.True(car.useAccelerometerForSteer);
        Assert.False(car.steeringWheelControl);
        Game.ChangeControl(2);
        Assert.True(car.steeringWheelControl);
        // Low toggles. The first call caps maxspeed at 15, sets mass 800 and adds 3000 torque. The
        // second restores the torque and sets maxspeed to startSpeed + 5 per speed level.
        float torque = car.engineTorque;
        Game.Low();
        Assert.Equal(15, car.maxspeed);
        Assert.Equal(800, Truck.GetComponent<Rigidbody>().mass);
        Assert.Equal(torque + 3000, car.engineTorque);
        Game.Low();
        Assert.Equal(torque, car.engineTorque);
        Assert.Equal(Truck.truckContainer.startSpeed + 5 * Game.stats.lvlSpeed, car.maxspeed);
        Game.Diff();
        Assert.True(car.useDifferential);

        // Three lightChanger calls light lights[1], then [2], then [0]: each call moves the lit
        // light one on, wrapping after the last.
        int[] lit = Enumerable.Range(0, 3).Select(_ =>
        {
            Game.lightChanger();
            return System.Array.FindIndex(Truck.lights, l => l.activeSelf);
        }).ToArray();
        Assert.Equal(new[] { 1, 2, 0 }, lit);

        var camera = Game.trCam;
        // Three CamChange calls give camera heights 32, 10, then 3.43, so the views cycle in that
        // order; the heights are compared exactly.
        float[] heights = Enumerable.Range(0, 3).Select(_ =>
        {
            camera.GetComponent<camChanger>().CamChange();
            return camera.height;
        }).ToArray();
        Assert.Equal(new[] { 32f, 10f, 3.43f }, heights);
    }

    [Fact]
    public void UpgradesCost200RaiseTheBarAndEverySecondOneStartsAnAd()
    {
        Drive();
        // One health upgrade costs 200 (1000 → 800) and takes lvlHealth to 3, so the driven truck
        // starts at level 2; maxHealth becomes startHealth + 60.
        Game.money = 1000;
        Game.upgStats(1);
        Assert.Equal(800, Game.money);
        Assert.Equal(3, Game.stats.lvlHealth);
        Assert.Equal(Truck.truckContainer.startHealth + 60, Truck.truckContainer.maxHealth);
        Assert.Equal(3, Game.hp.lvlSusla);
        // After a frame the bar for level 3, bars[2], is on and bars[3] off, so a bar's index is
        // its level minus one.
        Wait(0.1f);
        Assert.True(Game.hp.bars[2].activeSelf);
        Assert.False(Game.hp.bars[3].activeSelf);

        // The speed upgrade (3) resets countUpgrAds to 0. maxspeed becomes startSpeed + 10, which
        // fits startSpeed + 5 × lvlSpeed at speed level 2.
        Game.upgStats(3);
        Assert.Equal(0, Game.countUpgrAds);
        Assert.Equal(Truck.truckContainer.startSpeed + 10, Truck.GetComponent<RCCCarControllerV2>().maxspeed);
        // The ad starts between 3.4 and 3.6 s after the upgrade: isAllAds is still false at 3.4 s
        // and true 0.2 s later.
        Wait(3.4f);
        Assert.False(Game.isAllAds);
        Wait(0.2f);
        Assert.True(Game.isAllAds);

        // ReChange reads lvlHealth again: after dropping it to 1, bars[2] goes off and the shown
        // level becomes 1.
        Game.stats.lvlHealth = 1;
        Game.ReChange();
        Assert.False(Game.hp.bars[2].activeSelf);
        Assert.Equal(1, Game.hp.lvlSusla);
    }

    [Fact]
    public void FuelStationSellsARefillThatFillsTheBarAndFlashes()
    {
        Drive();
        Game.money = 1500;
        // reSpawn(true) at the station charges 1000 (1500 → 500) at once.
        Truck.truckContainer.fuelCurrent = 40;
        Enter("fuel");
        Assert.True(Truck.btnRefuels.activeSelf);
        Game.reSpawn(true);
        Assert.Equal(500, Game.money);
        // The refill is gradual: fuel rises from 40 to about 46 in one second.
        Wait(1);
        Assert.Equal(46, Truck.truckContainer.fuelCurrent, 2);
        Assert.True(Truck.imageConteiner.fuelBar.GetComponent<flashBar>().needFlash);
        // Twenty seconds later the refill button is hidden and the bar has stopped flashing, but
        // the bar is left enabled, so the flash ends on a visible bar.
        Wait(20);
        Assert.False(Truck.btnRefuels.activeSelf);
        Assert.False(Truck.imageConteiner.fuelBar.GetComponent<flashBar>().needFlash);
        Assert.True(Truck.imageConteiner.fuelBar.enabled);
    }

    [Fact]
    public void MissionIsGivenThenDeliveredAtItsCity()
    {
        Drive();
        // While mission 0 is on, trailer 0 and the cargo panel show, the label names the cargo,
        // and the shop button cannot be pressed.
        GiveMission(0, 1);
        Wait(0.1f);
        Assert.True(Truck.trailers[0].activeSelf);
        Assert.Equal("Cargo: wood", Truck.textConteiner.missionText.text);
        Assert.False(Truck.imageConteiner.btnShop.interactable);
        Assert.True(Named("cargo panel").activeSelf);

        // Entering the wrong city, city2, leaves the mission taken.
        Enter("city2");
        Assert.True(Truck.truckContainer.missionTaked);
        // Delivering at city1 pays the 1501 salary from 0, gives 40 xp and saves money at once;
        // the trailer, arrow and city marker are then hidden and the label reads Cargo: -.
        Enter("city1");
        Assert.Equal(1501, Game.money);
        Assert.Equal(40, Truck.truckContainer.xpCurrent);
        Assert.Equal(1501, PlayerPrefs.GetInt("money"));
        Assert.False(Truck.trailers[0].activeSelf);
        Assert.False(Game.missionArrow[0].activeSelf);
        Assert.False(Named("city marker 1").activeSelf);
        Assert.Equal("Cargo: -", Truck.textConteiner.missionText.text);
    }

    [Fact]
    public void FailedMissionCostsHalfItsSalaryAndDismissCosts2000()
    {
        Drive();
        // The penalty is half of the 1501 salary, taken as 750: 2100 − 750 = 1350.
        Game.money = 2100;
        GiveMission(0, 1);
        Game.missionFaild();
        Assert.Equal(1350, Game.money);
        Assert.Equal("MISSION FAILED \n PENALITY: 750", Game.failText.text);
        Assert.True(Game.mf.failed);

        // Dismissing needs 2000: at 1350 nothing happens and the mission stays.
        Game.dismis();
        Assert.True(Truck.truckContainer.missionTaked);
        // At 2500 dismissing takes 2000, leaving 500, and drops the mission and its trailer.
        Game.money = 2500;
        Game.dismis();
        Assert.Equal(500, Game.money);
        Assert.False(Truck.truckContainer.missionTaked);
        Assert.False(Truck.trailers[0].activeSelf);
    }

    [Fact]
    public void GarageFinesTenSecondsOfSpeeding()
    {
        Drive();
        var car = Truck.GetComponent<RCCCarControllerV2>();
        // The fine needs ten unbroken seconds of speeding. The 5 s at 70 end with a 0.1 s dip to
        // 50, which restarts the count. At 61, 9.8 s give no fine, and 0.3 s more give 500, taking
        // money to −500.
        car.speed = 70;
        Enter("garage");
        Wait(5);
        car.speed = 50;
        Wait(0.1f);
        car.speed = 61;
        Wait(9.8f);
        Assert.Equal(0, Game.money);
        Wait(0.3f);
        Assert.Equal(-500, Game.money);
        Assert.Equal("Money penalty: \n 500", Game.failText.text);
        // Leaving the garage hides the stop signal.
        Exit("garage");
        Assert.False(Truck.stopSignal.activeSelf);
    }

    [Fact]
    public void EmptyHealthOrFuelOpensTheDeathWindowAndFreezesTime()
    {
        Drive();
        // Zero health opens the death window within a frame and freezes time; zero fuel does the
        // same after a fresh Drive.
        Truck.truckContainer.currentHealth = 0;
        Wait(0.1f);
        Assert.True(Truck.deathWindow.activeSelf);
        Assert.Equal(0, Time.timeScale);

        Drive();
        Truck.truckContainer.fuelCurrent = 0;
        Wait(0.1f);
        Assert.True(Truck.deathWindow.activeSelf);

        Drive();
        // Calling Lose directly also releases a pressed gas pedal to 0 and clears once.
        Truck.gas.GetComponent<RCCUIController>().input = 1;
        Truck.Lose();
        Assert.True(Truck.deathWindow.activeSelf);
        Assert.Equal(0, Truck.gas.GetComponent<RCCUIController>().input);
        Assert.False(Truck.once);
    }

    [Theory]
    [InlineData(90, 200, 0)]
    [InlineData(120, 150, 1)]
    [InlineData(120.5f, 100, 2)]
    public void LeavingTheWinTriggerPaysByTimeAndUnlocksTheNextLevel(float seconds, int reward, int star)
    {
        // Mission 3 is saved so that a win is seen to raise both currentMission and maxMission to
        // 4.
        PlayerPrefs.SetInt("currentMission", 3);
        Drive();
        // The rows show the bands: 90 s pays 200 with star 0, 120 s still pays 150 with star 1,
        // and 120.5 s drops to 100 with star 2. Money must start at 0 for reward to equal the
        // total.
        Game.TimeMission = seconds;
        Exit("win");
        Assert.Equal(reward, Game.money);
        Assert.Equal("+" + reward, Game.moneyText.text);
        Assert.True(Game.stars[star].activeSelf);
        Assert.True(Game.windowWin.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(4, PlayerPrefs.GetInt("currentMission"));
        Assert.Equal(4, PlayerPrefs.GetInt("maxMission"));
        Assert.Equal(reward, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void ReplayRestoresTheTruckAndRespawnsTheTraffic()
    {
        Drive();
        // Three traffic cars carry the car tag once driving starts.
        GameObject[] cars = GameObject.FindGameObjectsWithTag("car");
        Assert.Equal(3, cars.Length);
        Truck.truckContainer.currentHealth = 1;
        Truck.transform.eulerAngles = new Vector3(0, 45, 0);
        float y = Truck.transform.position.y;
        // Replay refills health, lifts the truck by 2 and turns it by 180 degrees, so yaw 45
        // becomes 225.
        Game.Replay();
        Assert.Equal(Truck.truckContainer.maxHealth, Truck.truckContainer.currentHealth);
        Assert.Equal(y + 2, Truck.transform.position.y);
        Assert.Equal(225, Truck.transform.eulerAngles.y, 2);
        // The cars go at once and three new ones appear a frame later; none of them is one of the
        // old objects.
        Assert.Empty(GameObject.FindGameObjectsWithTag("car"));
        Wait(0.1f);
        GameObject[] again = GameObject.FindGameObjectsWithTag("car");
        Assert.Equal(3, again.Length);
        Assert.Empty(again.Intersect(cars));
    }

    [Fact]
    public void RescueSetsTheTruckUprightAndShowsLoading()
    {
        Drive();
        // From Euler angles (40, 90, 170), Rescue keeps only the heading 90, zeroes pitch and
        // roll, and stops the body; the loading screen shows and is gone within 0.6 s.
        Truck.transform.eulerAngles = new Vector3(40, 90, 170);
        Truck.GetComponent<Rigidbody>().velocity = new Vector3(5, 5, 5);
        Game.Rescue();
        Vector3 euler = Truck.transform.eulerAngles;
        Assert.Equal(0, euler.x, 2);
        Assert.Equal(90, euler.y, 2);
        Assert.Equal(0, euler.z, 2);
        Assert.Equal(Vector3.zero, Truck.GetComponent<Rigidbody>().velocity);
        Assert.True(Game.loading.activeSelf);
        Wait(0.6f);
        Assert.False(Game.loading.activeSelf);
    }

    [Fact]
    public void HudShowsTheTruckState()
    {
        // With health level 10 saved, the health count reads MAX, so 10 is treated as the top
        // level.
        PlayerPrefs.SetInt("lvlHealth", 10);
        Drive();
        // Half of maxHealth gives a fill of 0.5.
        Truck.truckContainer.currentHealth = Truck.truckContainer.maxHealth / 2f;
        Game.money = 321;
        Wait(0.1f);
        Assert.Equal(0.5f, Truck.imageConteiner.healthBar.fillAmount);
        Assert.Equal("321", Truck.textConteiner.moneyCurrentText.text);
        Assert.Equal("MAX", Truck.textConteiner.countHealth.text);
        Assert.Equal("200", Truck.textConteiner.countFuel.text);
        Assert.Equal("Health: " + Truck.truckContainer.maxHealth, Truck.textConteiner.infoHealth.text);
        // The mission 0 salary shown here is the 1501 that delivery pays.
        Assert.Equal("Salary: 1501", Truck.misManager[0].moneyForMissionTEXT.text);
    }

    [Fact]
    public void ACollisionEasesThePressedPedal()
    {
        Drive();
        Truck.gas.GetComponent<RCCUIController>().input = 1;
        // A hit at relative speed 20 eases the pressed gas from 1 to 0.9 and leaves the brake at
        // 0.
        Truck.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(20, 0, 0) });
        Assert.Equal(0.9f, Truck.gas.GetComponent<RCCUIController>().input, 4);
        Assert.Equal(0, Truck.brake.GetComponent<RCCUIController>().input);
    }

    [Fact]
    public void MinimapFollowsTheTruckAndPinsFarMarkersToTheEdge()
    {
        Drive();
        Map map = Map.Instance;
        Wait(0.1f);
        Vector3 at = Truck.transform.position;
        // The background moves opposite the truck, scaled by Kx, so the truck stays at the map's
        // centre.
        Assert.Equal(-at.x * map.Kx, map.BackGround.anchoredPosition.x, 3);
        Map.ObjectOnTheMap near = map.objectsOnTheMap[0];
        Map.ObjectOnTheMap far = map.objectsOnTheMap[1];
        Assert.Equal("city sprite", near.MapGO.GetComponent<Image>().sprite.name);
        Assert.Equal(30, near.MapTr.anchoredPosition.y, 3);
        // The far marker's offset plus the background position has length CircleRadarRadius: the
        // marker is pinned to the radar's rim.
        Assert.Equal(map.CircleRadarRadius * map.CircleRadarRadius, (map.BackGround.anchoredPosition + far.MapTr.anchoredPosition).sqrMagnitude, 0);

        // Removing the world object drops its entry (3 → 2) and destroys its marker, which then
        // compares equal to null.
        map.Remove(far.WorldGO);
        Assert.Equal(2, map.objectsOnTheMap.Count);
        Assert.True(far.MapGO == null);
    }

    [Fact]
    public void DamageFlashFadesOverASecond()
    {
        Drive();
        var flash = Object.FindObjectOfType<fader>();
        Image image = flash.GetComponent<Image>();
        // damageShow raises the overlay's alpha. Half a second later it is part way down, and
        // after 1.1 s it is 0 with damage cleared.
        flash.damageShow();
        Wait(0.5f);
        Assert.InRange(image.color.a, 0.01f, 0.99f);
        Wait(0.6f);
        Assert.False(flash.damage);
        Assert.Equal(0, image.color.a, 3);
    }

    [Fact]
    public void WaypointLinksAreDrawnAsGizmos()
    {
        Drive();
        var output = new StringWriter();
        // The drawn line is expected on standard output. Output is restored before asserting, so
        // the console works again even when the assertion fails.
        System.Console.SetOut(output);
        Named("waypoint 0").SendMessage("OnDrawGizmos");
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        // Waypoint 0 is expected at the origin, linked to the next waypoint at x = 10, with both
        // ends drawn 0.2 up.
        Assert.Contains("(0.00, 0.20, 0.00) to (10.00, 0.20, 0.00)", output.ToString());
    }
}
