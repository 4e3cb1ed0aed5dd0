/*
 * Checks game-scene rules where a bound or branch decides: truck purchase order and price, the
 * upgrade cap and per-truck levels, the start point for an odd mission, one paid service at a
 * time, and the death window. Most tests begin with Drive so the shop is closed and the game is
 * running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules the jobs rest on, where a branch or a bound decides.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void ShopSellsOnlyTheNextTruckInOrder()
    {
        Drive();
        Game.money = 100000;
        Game.trShop.i = 2;
        Wait(0.1f);
        Assert.Equal("YOU MUST BUY THE PREVIOUS TRUCK", Game.trShop.Price.text);
        // Truck 2 while truck 0 is held is refused even with 100000: idTruck and money stay put.
        Game.buyCar();
        Assert.Equal(0, Game.idTruck);
        Assert.Equal(100000, Game.money);

        Game.trShop.i = 1;
        // One under the 3000 that buys truck 1 later, so this purchase is refused.
        Game.money = 2999;
        Game.buyCar();
        Assert.Equal(0, Game.idTruck);
    }

    [Fact]
    public void UpgradesStopAtLevel10AndEachTruckKeepsItsOwnLevels()
    {
        // Saved level 10 is the cap: upgStats(2) charges nothing. Truck 1's saved speed level
        // appears as startSpeed plus 50 and "MAX".
        PlayerPrefs.SetInt("lvlFuel", 10);
        PlayerPrefs.SetInt("lvlSpeed1", 10);
        Drive();
        Game.money = 1000;
        Game.upgStats(2);
        Assert.Equal(1000, Game.money);
        Assert.Equal(10, Game.stats.lvlFuel);

        Game.trShop.i = 1;
        Game.money = 3000;
        Game.buyCar();
        Assert.Equal(Truck.truckContainer.startSpeed + 50, Truck.GetComponent<RCCCarControllerV2>().maxspeed);
        Wait(0.1f);
        Assert.Equal("MAX", Truck.textConteiner.countSpeed.text);
        Game.money = 1000;
        // This costs 200 here, taking money from 1000 to 800, and adds 100 to maxHealth.
        Game.upgStats(1);
        Assert.Equal(800, Game.money);
        Assert.Equal(5, Game.stats.lvlHealth1);
        Assert.Equal(2, Game.stats.lvlHealth);
        Assert.Equal(Truck.truckContainer.startHealth + 100, Truck.truckContainer.maxHealth);
    }

    [Fact]
    public void AnOddMissionStartsAtThePointBeforeIt()
    {
        // Mission 5 places the truck at missions[4]'s pose and shows only missions[5].
        PlayerPrefs.SetInt("currentMission", 5);
        SceneManager.LoadScene(1);
        Assert.Equal(Game.missions[4].transform.position, Truck.transform.position);
        Assert.Equal(Game.missions[4].transform.rotation, Truck.transform.rotation);
        Assert.True(Game.missions[5].activeSelf);
        Assert.False(Game.missions[4].activeSelf);
    }

    [Fact]
    public void OnlyOnePaidRefuelOrRepairRunsAtATime()
    {
        Drive();
        Enter("fuel");
        Assert.False(Truck.btnRefuels.activeSelf);

        Game.money = 5000;
        Truck.truckContainer.fuelCurrent = 100;
        Truck.truckContainer.currentHealth = 100;
        // Only one of the two calls is charged (5000 to 4000). After the first run, reSpawn(false)
        // alone costs 1500.
        Game.reSpawn(true);
        Game.reSpawn(false);
        Assert.Equal(4000, Game.money);
        Wait(10);
        Assert.Equal(Truck.truckContainer.maxHealth - 40, Truck.truckContainer.currentHealth);
        Game.reSpawn(false);
        Assert.Equal(2500, Game.money);
        Assert.True(Truck.isRepair);
    }

    [Fact]
    public void TheDeathWindowOpensOncePerDeath()
    {
        Drive();
        // Zero health opens the window on the next frame. Once closed, it stays shut until Replay
        // resets once.
        Truck.truckContainer.currentHealth = 0;
        Wait(0.1f);
        Truck.deathWindow.SetActive(false);
        Wait(0.1f);
        Assert.False(Truck.deathWindow.activeSelf);
        Game.Replay();
        Assert.True(Truck.once);
    }
}
