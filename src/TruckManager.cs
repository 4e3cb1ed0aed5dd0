/*
 * Runs the player truck's gameplay. It derives health, fuel, top speed and torque from per-truck
 * upgrade levels on GameManager.stats, using the levels ending in 1 for truck id 1. Trigger
 * callbacks set flags for garage, fuel, repair and mission zones, and Update acts on them each
 * frame: ad timing, shop lock, death checks, timed refuel and repair, and the garage speeding
 * fine. Update then redraws text and bars. Missions come in through missionGiver and are paid out
 * by MissionComplite when the truck enters the finish city.
 */
using UnityEngine;
using UnityEngine.UI;
public class TruckManager : MonoBehaviour
{
    #region ==========[ SINGLETON ]:
    private static TruckManager _instance;
    public static TruckManager Instance
    {
        get
        {
            // Cached after the first successful search.
            if (_instance == null)
            {
                _instance = FindObjectOfType<TruckManager>();
            }

            return _instance;
        }
    }
    #endregion
    public string nameTruck;
    public Camera cam;


    #region ==========[ MISSION PARAMETRS ]:
    public GameObject[] trailers;
    public int startCity;
    public int finishCity;
    #endregion

    #region =====[ VAR ]:
    public GameObject stopSignal;
    public Image fineFulles;
    #endregion

    #region ==========[ CONTROLLERS ]:
    private bool isAds;
    private float timerAds;
    public bool isRefuels;
    public bool isRepair;
    private bool iPressed;
    public GameObject btnRefuels;
    public GameObject btnRepair;
    public GameObject stop;
    #endregion

    #region ==========[ CONTAINERS ]:
    [System.Serializable]
    public struct MissionManager
    {
        public bool misTaked;
        public int locationId;
        public string nameMission;
        public int moneyForMission;
        public int xpForMission;
        public int id;

        public Text nameMissionTEXT;
        public Text moneyForMissionTEXT;
        public Text xpForMissionTEXT;
    }

    /// <summary>
    /// Three slots. TextControler loops over exactly three, and each index also selects the trailer
    /// at the same index in trailers.
    /// </summary>
    public MissionManager[] misManager = new MissionManager[3];
    
    [System.Serializable]
    public struct TruckInfo
    {
        public int misId;
        public int startAcceleration;
        public int startSpeed;
        public int startHealth;
        public int startFuel;

        public int level;
        public int xpMax;

        public float xpCurrent;

        public int maxHealth;

        public float currentHealth;

        public int fuelMax;

        public float fuelCurrent;

        public int idTruck;
        public int movedCargo;

        public bool missionTaked;

        /// <summary>
        /// Entries 0 to 3 get the new level of health, fuel, speed and acceleration in Upgrade.
        /// </summary>
        public fuckOff[] plp;
    }
    public TruckInfo truckContainer;

    [System.Serializable]
    public struct TextManager
    {
        public Text missionText;
        public Text moneyForMissionText;
        public Text xpForMissionText;
        public Text truckNameText;
        public Text levelText;
        public Text moneyCurrentText;
        public Text countHealth;
        public Text countFuel;
        public Text countSpeed;
        public Text countAccel;

        public Text infoHealth;
        public Text infoFuel;
        public Text infoSpeed;
        public Text infoAccel;
    }
    public TextManager textConteiner;

    [System.Serializable]
    public struct ImageContainer
    {
        public Image healthBar;
        public Image cargoHealthBar;
        public Image fuelBar;
        public Image xpBar;

        public Button btnMiss;

        public Button btnShop;
        public Button btnShop2;
    }

    

    public ImageContainer imageConteiner;
    #endregion
    public GameObject[] lights;
    private int lightId;

    #region ==========[ CITIES XP ]:
    public GameObject city_1;
    public GameObject city_2;
    public GameObject city_3;
    #endregion

    #region ==========[ UPGRADE ]:

    public GameObject gas;
    public GameObject brake;

    #endregion

    private CargoManager carg;
    /// <summary>
    /// This starting 5 only matters before the first garage trigger, because entering or leaving a
    /// garage sets timer to 10.
    /// </summary>
    private float timer = 5;
    private float fineTimer;
    private bool fineBool;
    private float distToCube;

    public truckShopManager shop;
    public GControler GameManager;
    public GameObject deathWindow;
    public Res_Car mySpawnPoint;
    public bool once;
    private GameObject colledObj;


    private void Awake()
    {
        distToCube = 1000000000;
    }

    private void OnEnable()
    {
        // Recomputes limits without refilling current health or fuel. Truck id 1 reads levels
        // ending in 1, and any other id reads the plain ones. Example: startHealth 100 at level 3
        // gives 160.
        truckContainer.maxHealth = truckContainer.startHealth + 20 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlHealth1 : GameManager.stats.lvlHealth);
        truckContainer.fuelMax = truckContainer.startFuel + 20 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlFuel1 : GameManager.stats.lvlFuel);

        GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlSpeed1 : GameManager.stats.lvlSpeed);
        // Torque = startAcceleration * 100 + 250 * level, so 5 at level 2 gives 1000. Top speed
        // rises by 5 per level.
        GetComponent<RCCCarControllerV2>().engineTorque = truckContainer.startAcceleration * 100 + 250 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlAcceleration1 : GameManager.stats.lvlAcceleration);
    }
    /// <summary>
    /// Zeros both pedals, shows deathWindow and freezes the game with timeScale 0. Setting once to
    /// false keeps the health check in Update from repeating this.
    /// </summary>
    public void Lose()
    {
        gas.GetComponent<RCCUIController>().input = 0;
        brake.GetComponent<RCCUIController>().input = 0;
        deathWindow.SetActive(true);
        GetComponent<RCCCarControllerV2>().steeringWheelTexture= null;
        Time.timeScale = 0;
        once = false;
    }
    void Update()
    {
        #region ==========[ ADS ]:
        // Upgrade raises isAds. This waits 3.5 seconds of unscaled time, so it keeps counting
        // while timeScale is 0, then sets isAllAds. It stops early if isAllAds is already true.
        if (isAds)
        {
            if (GControler.Instance.isAllAds)
            {
                isAds = false;
            }
            else
            {
                timerAds += Time.unscaledDeltaTime;
                if (timerAds >= 3.5f)
                {
                    GControler.Instance.isAllAds = true;
                    isAds = false;
                    timerAds = 0;
                }
            }
        }

        // Both shop buttons stay locked while a mission is carried; this is reapplied every frame.
        if (truckContainer.missionTaked)
        {
            imageConteiner.btnShop.interactable = false;
            imageConteiner.btnShop2.interactable = false;
        }
        else
        {
            imageConteiner.btnShop.interactable = true;
            imageConteiner.btnShop2.interactable = true;
        }
        #endregion

        #region ==========[ IDTRUCK <-> IDTRUCK ]:
        // Copies the id every frame. Upgrade picks its stat set from GControler.Instance.idTruck
        // instead.
        GameManager.idTruck = truckContainer.idTruck;
        #endregion

        #region ==========[ REFUELS / REPAIR ]:
        // The same steps as Lose, guarded by once so they run one time.
        if (truckContainer.currentHealth <= 0 && once == true)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            deathWindow.SetActive(true);
            GetComponent<RCCCarControllerV2>().steeringWheelTexture = null;
            Time.timeScale = 0;
            once = false;

        }
        // Unlike the health check, this runs every frame while fuel stays at or below zero and
        // leaves once unchanged.
        if (truckContainer.fuelCurrent <= 0)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            deathWindow.SetActive(true);
            Time.timeScale = 0;
        }
        #region ==========[ REFUELS ]:
        // Fills 6 units per second with pedals held at zero, so 40 to 100 takes 10 seconds.
        // Finishing clears iPressed so ReSpawn can sell again.
        if (isRefuels)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            truckContainer.fuelCurrent += Time.deltaTime * 6;
            imageConteiner.fuelBar.GetComponent<flashBar>().needFlash = true;
            if (truckContainer.fuelCurrent >= truckContainer.fuelMax)
            {
                isRefuels = false;
                btnRefuels.SetActive(false);
                imageConteiner.fuelBar.GetComponent<flashBar>().needFlash = false;
                iPressed = false;
            }
        }
        #endregion
        #region ==========[ REPAIR ]:
        // Repairs 10 health per second under the same rules as refuelling.
        if (isRepair)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            truckContainer.currentHealth += Time.deltaTime * 10;
            imageConteiner.healthBar.GetComponent<flashBar>().needFlash = true;
            if (truckContainer.currentHealth >= truckContainer.maxHealth)
            {
                isRepair = false;
                btnRepair.SetActive(false);
                imageConteiner.healthBar.GetComponent<flashBar>().needFlash = false;
                iPressed = false;
            }   
        }
        #endregion
        #endregion

        #region ==========[ GARAGE ]:
        if (fineBool == true)
        {
            // Fill = 1 - timer / 10, so timer 10 gives 0 and 4 gives 0.6.
            fineFulles.fillAmount = (((timer / 10) * -1) + 1);
            // At speed 61 or more the timer runs down, and at 0 it fines 500 and restarts at 10.
            // Dropping below 61 resets it, so a fine needs 10 unbroken seconds of speeding.
            if (GetComponent<RCCCarControllerV2>().speed >= 61)
            {
                timer -= Time.deltaTime;
                stopSignal.GetComponent<flashBar>().needFlash = true;
                if (timer <= 0)
                {
                    timer = 10;
                    GameManager.money -= 500;
                    GameManager.TextShow("Money penalty: \n 500", Color.red);
                }
            }
            else
            {
                stopSignal.GetComponent<flashBar>().needFlash = false;
                timer = 10;
            }
        }
        #endregion

        // Redrawn after this frame's state changes.
        TextControler();
        ImageControler();
    }

    private void OnTriggerEnter(Collider coll)
    {
        #region ==========[ GARAGE ]:
        // Starts the garage fine mode that Update runs until OnTriggerExit.
        if (coll.CompareTag("garage"))
        {
            stopSignal.SetActive(true);
            fineBool = true;
            timer = 10;
        }
        #endregion

        #region ==========[ REFUELS / REPAIR ]:
        // The fuel and repair buttons only show when that stat is below its maximum.
        if (coll.CompareTag("fuel") && truckContainer.fuelCurrent < truckContainer.fuelMax)
        {
            btnRefuels.SetActive(true);
            stop.SetActive(true);
        }
        if (coll.CompareTag("repair") && truckContainer.currentHealth < truckContainer.maxHealth)
        {
            btnRepair.SetActive(true);
            stop.SetActive(true);
        }

        #endregion

        #region ==========[ MISSION ]:
        if(coll.CompareTag("missionTaker"))
        {
            if (truckContainer.missionTaked)
            {
                // Delivery counts only at the trigger whose CityInfo.cityId equals finishCity;
                // that trigger also needs missionGiverCargo.
                if(finishCity == coll.GetComponent<CityInfo>().cityId)
                {
                    MissionComplite();
                    coll.GetComponent<missionGiverCargo>().Invis();
                }
            }
            else if(!GControler.Instance.isADS)
            {
                // With no mission carried, entering while isADS is false raises both ad flags.
                GControler.Instance.isAllAds = true;
                GControler.Instance.isADS = true;
            }
        }
        #endregion
    }
    private void OnTriggerExit(Collider coll)
    {
        #region ==========[ GARAGE ]:
        // Leaving resets the fine timer, so the next visit starts again from 10 seconds.
        if (coll.CompareTag("garage"))
        {
            stopSignal.SetActive(false);
            fineBool = false;
            timer = 10;
        }
        #endregion

        #region ==========[ REFUELS / REPAIR ]:
        if (coll.CompareTag("fuel"))
        {
            btnRefuels.SetActive(false);
            stop.SetActive(false);
        }
        if (coll.CompareTag("repair"))
        {
            btnRepair.SetActive(false);
            stop.SetActive(false);
        }
        #endregion

        #region ==========[ WIN ]:
        if (coll.CompareTag("win"))
        {
            // Only leaving a "win" trigger, not entering it, calls Win.
            GControler.Instance.Win();
        }
        #endregion
    }
    private void OnCollisionEnter(Collision coll)
    {
        // Each pedal input above zero drops by relative speed / 200, so a 50 unit hit removes
        // 0.25.
        if (gas.GetComponent<RCCUIController>().input > 0)
        {
            gas.GetComponent<RCCUIController>().input -= coll.relativeVelocity.magnitude / 200;
        }
        if(brake.GetComponent<RCCUIController>().input > 0)
        {
            brake.GetComponent<RCCUIController>().input -= coll.relativeVelocity.magnitude / 200;
        }
    }

    #region ==========[ UI TEXT ]:
    void TextMission(int id)
    {
        // Takes a misManager index. MissionComplite passes 4 to show dashes instead.
        if (id < 4)
        {
            textConteiner.missionText.text = "Cargo: " + misManager[id].nameMission;
            textConteiner.moneyForMissionText.text = "Money: " + misManager[id].moneyForMission.ToString();
            textConteiner.xpForMissionText.text = "Experience: " + misManager[id].xpForMission.ToString();
        }
        else
        {
            textConteiner.missionText.text = "Cargo: -";
            textConteiner.moneyForMissionText.text = "Money: -";
            textConteiner.xpForMissionText.text = "Experience: -";
        }
    }
    void TextControler()
    {
        // Always three iterations, matching the three slots misManager is created with.
        for (int i = 0; i < 3; i++)
        {
            misManager[i].nameMissionTEXT.text = "Cargo: " + misManager[i].nameMission;
            misManager[i].moneyForMissionTEXT.text = "Salary: " + misManager[i].moneyForMission.ToString();
            misManager[i].xpForMissionTEXT.text = "Experience: " + misManager[i].xpForMission.ToString();
        }
        #region UPGRADE TRUCK_1

        // Shows the upgrade price "200" until level 10, then "MAX", matching the cost and cap in
        // Upgrade.
        if ((truckContainer.idTruck == 1 ? GameManager.stats.lvlHealth1 : GameManager.stats.lvlHealth) < 10)
        {
            textConteiner.countHealth.text = "200";
        }
        else
        {
            textConteiner.countHealth.text = "MAX";
        }
        if ((truckContainer.idTruck == 1 ? GameManager.stats.lvlFuel1 : GameManager.stats.lvlFuel) < 10)
        {
            textConteiner.countFuel.text = "200";
        }
        else
        {
            textConteiner.countFuel.text = "MAX";
        }
        if ((truckContainer.idTruck == 1 ? GameManager.stats.lvlSpeed1 : GameManager.stats.lvlSpeed) < 10)
        {
            textConteiner.countSpeed.text = "200";
        }
        else
        {
            textConteiner.countSpeed.text = "MAX";
        }
        if ((truckContainer.idTruck == 1 ? GameManager.stats.lvlAcceleration1 : GameManager.stats.lvlAcceleration) < 10)
        {
            textConteiner.countAccel.text = "200";
        }
        else
        {
            textConteiner.countAccel.text = "MAX";
        }

        textConteiner.infoHealth.text = "Health: " + truckContainer.maxHealth.ToString();
        textConteiner.infoFuel.text = "Fuel: " + truckContainer.fuelMax.ToString();
        textConteiner.infoSpeed.text = "Max Speed: " + (GetComponent<RCCCarControllerV2>().maxspeed).ToString();
        // Labelled "Brake: " but shows engineTorque / 100, so 1000 shows as 10.
        textConteiner.infoAccel.text = "Brake: " + (GetComponent<RCCCarControllerV2>().engineTorque / 100).ToString();

        #endregion
        textConteiner.levelText.text = truckContainer.level.ToString();
        textConteiner.moneyCurrentText.text = GameManager.money.ToString();
    }
    void ImageControler()
    {
        // The current values are floats, so these are float divisions, for example 80 / 160 = 0.5.
        imageConteiner.healthBar.fillAmount = truckContainer.currentHealth / truckContainer.maxHealth;
        imageConteiner.fuelBar.fillAmount = truckContainer.fuelCurrent / truckContainer.fuelMax;

        imageConteiner.xpBar.fillAmount = truckContainer.xpCurrent / truckContainer.xpMax;

        if (truckContainer.missionTaked)
        {
            // Changes the cargo bar's parent and btnMiss only when the state differs from the
            // mission flag.
            if(imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.activeInHierarchy == false)
            {
                imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.SetActive(true);
                imageConteiner.btnMiss.interactable = false;
            }
        }
        else
        {
            if(imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.activeInHierarchy == true)
            {
                imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.SetActive(false);
                imageConteiner.btnMiss.interactable = true;
            }

        }
    }
    #endregion

    /// <summary>
    /// For each taken slot, adds that slot's xp and money, counts one moved cargo and sets
    /// isAllAds. The level is not changed here. The loop below then deactivates every trailer,
    /// including any just activated. It ends by saving and hiding the mission arrow for
    /// GControler's idTruck.
    /// </summary>
    private void MissionComplite()
    {
        for(int i = 0; i < misManager.Length; i++)
        {
            if (misManager[i].misTaked)
            {
                truckContainer.xpCurrent += misManager[i].xpForMission;
                GameManager.money += misManager[i].moneyForMission;
                GControler.Instance.isAllAds = true;
                truckContainer.movedCargo += 1;
                trailers[i].SetActive(true);
                TextMission(4);
                truckContainer.missionTaked = false;
                misManager[i].misTaked = false;
            }

            // Clears every slot, taken or not.
            misManager[i].misTaked = false;
        }

        foreach (GameObject trailer in trailers)
        {
            trailer.SetActive(false);
        }
        

        GameManager.TextShow("MISSION COMPLETE", Color.green);
        GameManager.SavePlayerPrefs();
        GControler.Instance.missionArrow[GControler.Instance.idTruck].SetActive(false);
    }

    /// <summary>
    /// mission indexes both misManager and trailers. The trailer is activated with its Rigidbody
    /// velocity zeroed, and its CargoManager is cached in carg.
    /// </summary>
    public void missionGiver(int mission, int city)
    {
        misManager[mission].misTaked = true;

        misManager[mission].locationId = city;

        trailers[mission].SetActive(true);
        trailers[mission].GetComponent<Rigidbody>().velocity *= 0;

        carg = trailers[mission].GetComponent<CargoManager>();
        truckContainer.missionTaked = true;
        TextMission(mission);
    }

    /// <summary>
    /// Same formulas as OnEnable, but this also refills current health and fuel to the new
    /// maximums.
    /// </summary>
    public void SetVariables()
    {
        truckContainer.maxHealth = truckContainer.startHealth + 20 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlHealth1 : GameManager.stats.lvlHealth);
        truckContainer.currentHealth = truckContainer.maxHealth;

        truckContainer.fuelMax = truckContainer.startFuel + 20 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlFuel1 : GameManager.stats.lvlFuel);
        truckContainer.fuelCurrent = truckContainer.fuelMax;

        GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlSpeed1 : GameManager.stats.lvlSpeed);

        GetComponent<RCCCarControllerV2>().engineTorque = truckContainer.startAcceleration * 100 + 250 * (truckContainer.idTruck == 1 ? GameManager.stats.lvlAcceleration1 : GameManager.stats.lvlAcceleration);
    }
    /// <summary>
    /// Abandons the mission with no payment, deactivating all trailers and clearing every taken
    /// flag.
    /// </summary>
    public void dissmis()
    {
        foreach (GameObject trailer in trailers)
        {
            trailer.SetActive(false);
        }

        for (int i = 0; i < misManager.Length; i++)
        {
            misManager[i].misTaked = false;
        }
        truckContainer.misId = 0;
        truckContainer.missionTaked = false;
    }

    /// <summary>
    /// true buys a refuel for 1000 and false a repair for 1500. With too little money nothing
    /// happens. iPressed blocks a second purchase until Update finishes the current one.
    /// </summary>
    public void ReSpawn(bool fuel)
    {
        #region ==========[ REFUELS ]:
        if (fuel)
        {
            if (!iPressed && GameManager.money >= 1000)
            {
                GameManager.money -= 1000;
                isRefuels = true;
                iPressed = true;
            }
        }
        #endregion
        #region ==========[ REPAIR ]:
        else
        {
            if (!iPressed && GameManager.money >= 1500)
            {
                GameManager.money -= 1500;
                isRepair = true;
                iPressed = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// i is 1 to 4 for health, fuel, speed and acceleration. Each costs 200 and caps at level 10.
    /// GControler.Instance.idTruck 0 uses the plain levels and 1 uses those ending in 1; any other
    /// id upgrades nothing. A success calls Show("upgrade"), adds to countUpgrAds, saves, and
    /// copies the level into plp.
    /// </summary>
    public void Upgrade(int i)
    {
        if (GControler.Instance.idTruck == 0)
        {
            #region =====[ LVL_HEALTH ]:
            if (i == 1)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlHealth < 10)
                {
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.money -= 200;
                    GameManager.stats.lvlHealth++;

                    GControler.Instance.countUpgrAds++;

                    truckContainer.maxHealth = truckContainer.startHealth + 20 * GameManager.stats.lvlHealth;
                    // A health upgrade also refills current health to the new maximum, as the fuel
                    // upgrade does for fuel.
                    truckContainer.currentHealth = truckContainer.maxHealth;

                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[0].lvlSusla = GameManager.stats.lvlHealth;

                }
            }
            #endregion
            #region =====[ LVL_FUEL ]:
            if (i == 2)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlFuel < 10)
                {
                    GameManager.money -= 200;
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.stats.lvlFuel++;

                    GControler.Instance.countUpgrAds++;

                    truckContainer.fuelMax = truckContainer.startFuel + 20 * GameManager.stats.lvlFuel;
                    truckContainer.fuelCurrent = truckContainer.fuelMax;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[1].lvlSusla = GameManager.stats.lvlFuel;
                }
            }
            #endregion
            #region =====[ LVL_SPEED ]:
            if (i == 3)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlSpeed < 10)
                {
                    GameManager.money -= 200;
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.stats.lvlSpeed++;

                    GControler.Instance.countUpgrAds++;

                    GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * GameManager.stats.lvlSpeed;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[2].lvlSusla = GameManager.stats.lvlSpeed;
                }
            }
            #endregion
            #region =====[ LVL_ACCELERATION ]:
            if (i == 4)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlAcceleration < 10)
                {
                    GameManager.money -= 200;
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.stats.lvlAcceleration++;

                    GControler.Instance.countUpgrAds++;

                    GetComponent<RCCCarControllerV2>().engineTorque = truckContainer.startAcceleration * 100 + 250 * GameManager.stats.lvlAcceleration;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[3].lvlSusla = GameManager.stats.lvlAcceleration;
                }
            }
            #endregion
        }
        else if (GControler.Instance.idTruck == 1)
        {
            #region =====[ LVL_HEALTH ]:
            if (i == 1)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlHealth1 < 10)
                {
                    GameManager.money -= 200;
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.stats.lvlHealth1++;

                    GControler.Instance.countUpgrAds++;

                    truckContainer.maxHealth = truckContainer.startHealth + 20 * GameManager.stats.lvlHealth1;
                    truckContainer.currentHealth = truckContainer.maxHealth;

                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[0].lvlSusla = GameManager.stats.lvlHealth1;
                }
            }
            #endregion
            #region =====[ LVL_FUEL ]:
            if (i == 2)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlFuel1 < 10)
                {
                    GameManager.money -= 200;
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.stats.lvlFuel1++;

                    GControler.Instance.countUpgrAds++;

                    truckContainer.fuelMax = truckContainer.startFuel + 20 * GameManager.stats.lvlFuel1;
                    truckContainer.fuelCurrent = truckContainer.fuelMax;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[1].lvlSusla = GameManager.stats.lvlFuel1;
                }
            }
            #endregion
            #region =====[ LVL_SPEED ]:
            if (i == 3)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlSpeed1 < 10)
                {
                    GameManager.money -= 200;
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.stats.lvlSpeed1++;

                    GControler.Instance.countUpgrAds++;

                    GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * GameManager.stats.lvlSpeed1;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[2].lvlSusla = GameManager.stats.lvlSpeed1;
                }
            }
            #endregion
            #region =====[ LVL_ACCELERATION ]:
            if (i == 4)
            {
                if (GameManager.money >= 200 && GameManager.stats.lvlAcceleration1 < 10)
                {
                    GameManager.money -= 200;
                    GBNHZshow.Instance.Show("upgrade");
                    GameManager.stats.lvlAcceleration1++;

                    GControler.Instance.countUpgrAds++;

                    GetComponent<RCCCarControllerV2>().engineTorque = truckContainer.startAcceleration * 100 + 250 * GameManager.stats.lvlAcceleration1;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[3].lvlSusla = GameManager.stats.lvlAcceleration1;
                }
            }
            #endregion
        }
        // Every second successful upgrade raises isAds: a count of 1 becomes 2, resets to 0 and
        // starts the ad wait in Update.
        if (GControler.Instance.countUpgrAds >= 2)
        {
            GControler.Instance.countUpgrAds = 0;
            isAds = true;
        }
        // Stored on every call, even when nothing was bought.
        PlayerPrefs.SetInt("countUpgrAds", GControler.Instance.countUpgrAds);
    }
    /// <summary>
    /// Cycles lightId 0, 1, 2, 0, so the first call turns on lights[1]. lights needs at least three
    /// entries.
    /// </summary>
    public void LightsController()
    {
        foreach(GameObject go in lights)
        {
            go.SetActive(false);
        }
        lightId++;
        if(lightId > 2)
        {
            lightId = 0;
        }
        lights[lightId].SetActive(true);
    }
}
