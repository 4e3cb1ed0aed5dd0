/*
 * Both scenes are built in code. Register gives UnityHost one builder per build index and hooks
 * PutCitiesOnMap to Loaded, which adds each tagged city to the minimap once scene 1 exists.
 * BuildGame creates the GControler and its UI, three inactive trucks, triggers for fuel, repair,
 * garage, win and three cities, traffic, and two waypoints. Each TruckManager shares the same
 * TextManager Texts, ImageContainer and buttons. The small helpers create named objects, each
 * optionally parented and optionally inactive. BuildMenu builds eight level buttons plus the ad
 * screen, whose fields are set by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Unity's part: lays out the menu (scene 0) and the game (scene 1) in code, as the editor would, and
/// registers them by build index.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        UnityHost.Register(0, BuildMenu);
        UnityHost.Register(1, BuildGame);
        // Removing before adding leaves exactly one subscription when Register runs more than
        // once, so cities are not put on the map twice.
        UnityHost.Loaded -= PutCitiesOnMap;
        UnityHost.Loaded += PutCitiesOnMap;
    }

    static void PutCitiesOnMap(int scene)
    {
        // Only the game scene has cities. FindGameObjectsWithTag sees active objects only, and the
        // three city triggers are built active.
        if (scene != 1) return;
        foreach (GameObject city in GameObject.FindGameObjectsWithTag("missionTaker"))
        {
            Map.Instance.AddNew(city, new Sprite { name = "city sprite" });
        }
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static GameObject[] Objs(string name, int count, Transform parent = null, bool active = true)
    {
        // Names are numbered from 0: Objs("star", 3) makes "star 0", "star 1" and "star 2".
        return Enumerable.Range(0, count).Select(i => Obj(name + " " + i, parent, active)).ToArray();
    }

    static RectTransform Rect(string name, Transform parent = null)
    {
        // AddComponent<RectTransform> replaces the Transform the constructor made, so the returned
        // rect is the object's transform and SetParent acts on it.
        var rect = new GameObject(name).AddComponent<RectTransform>();
        rect.SetParent(parent);
        return rect;
    }

    static Image Bar(string name, Transform parent = null)
    {
        Image bar = Add<Image>(name, parent);
        // flashBar gets the Image through GetComponent on every Update, so the Image is added
        // first.
        bar.gameObject.AddComponent<flashBar>();
        return bar;
    }

    static fuckOff LevelBar(string name)
    {
        fuckOff levels = Add<fuckOff>(name);
        // Ten inactive step objects go under the bar. fuckOff.Update turns on the first lvlSusla
        // of them, and Clear turns them all off again.
        levels.bars = Objs(name + " step", 10, levels.transform, false);
        return levels;
    }

    static GameObject Trigger(string name, string tag, Vector3 position)
    {
        GameObject go = Obj(name);
        go.tag = tag;
        go.transform.position = position;
        // This Collider is what the enter and exit commands pass to the truck.
        go.AddComponent<Collider>();
        return go;
    }

    static Material[] Paints(string name)
    {
        // Three numbered materials, e.g. "hot road paint 0" to "hot road paint 2".
        return Enumerable.Range(0, 3).Select(i => new Material { name = name + " " + i }).ToArray();
    }

    static void BuildGame()
    {
        GControler game = Add<GControler>("game controller");
        game.steer = new Texture2D { name = "steering wheel" };
        game.stats = new GControler.lvlsStats
        {
            lvlHealth = 2, lvlFuel = 2, lvlSpeed = 1, lvlAcceleration = 2,
            lvlHealth1 = 4, lvlFuel1 = 3, lvlSpeed1 = 3, lvlAcceleration1 = 3,
        };
        game.trCam = Add<RCCCarCamera>("camera");
        game.trCam.gameObject.AddComponent<Camera>();
        game.trCam.gameObject.AddComponent<camChanger>();

        game.trShop = Add<truckShopManager>("shop");
        game.trShop.Price = Add<Text>("shop price");
        game.trShop.btnBuyText = Add<Text>("shop buy");
        // Prices 0, 3000 and 6000, for trucks 0, 1 and 2 in that order.
        game.trShop.truckShop = new[] { 0, 3000, 6000 }.Select(p => new truckShopManager.TruckShop { Price = p }).ToArray();

        game.hp = LevelBar("health level");
        game.fu = LevelBar("fuel level");
        game.sp = LevelBar("speed level");
        game.ac = LevelBar("acceleration level");
        // game.map gets what UnityHost.Prefab returns for the finished minimap, not the built
        // object itself.
        game.map = MapPrefab();
        game.mf = Add<missFailed>("mission failed");
        game.missionArrow = Objs("mission arrow", 3);
        game.loading = Obj("loading", null, false);
        game.loading.AddComponent<loadingTimer>();
        game.missions = Objs("mission point", 8);
        // The mission points are spread along x and z: point 3 sits at (300, 0, 60), turned 135
        // degrees about y.
        for (int i = 0; i < 8; i++)
        {
            game.missions[i].transform.position = new Vector3(100 * i, 0, 20 * i);
            game.missions[i].transform.eulerAngles = new Vector3(0, 45 * i, 0);
        }
        game.race = Objs("race", 8);
        game.windowWin = Obj("win window", null, false);
        game.missionTimerText = Add<Text>("mission timer");
        game.failText = Add<Text>("message", null, false);
        game.Colors = Paints("hot road paint");
        game.Colors1 = Paints("pick-up paint");
        game.windowHotRoad = Obj("hot road window");
        game.windowPickUp = Obj("pick-up window");
        game.moneyText = Add<Text>("win reward");
        game.stars = Objs("star", 3, null, false);
        game.windowShop = Obj("shop window", null, false);
        game.rccCanvas = Add<Canvas>("driving canvas").gameObject;
        game.windowGame = Obj("game window");

        // Held as object so that FieldInfo.SetValue changes this one instance even if TextManager
        // is a struct. Setting fields on an unboxed local would change only a copy.
        object texts = new TruckManager.TextManager();
        foreach (var f in typeof(TruckManager.TextManager).GetFields())
        {
            // Each public field gets a new Text object named after that field.
            f.SetValue(texts, Add<Text>(f.Name));
        }
        // Per slot: cargo name, money and experience, used by the MissionManager at the same index
        // on every truck.
        var slots = new[] { ("wood", 1501, 40), ("steel", 2500, 60), ("fuel tanks", 3500, 80) };
        // Nine Texts in slot-major order. For i = 4: 4 / 3 = 1 and 4 % 3 = 1, giving "slot 1
        // salary".
        Text[] slotTexts = Enumerable.Range(0, 9).Select(i => Add<Text>("slot " + i / 3 + " " + new[] { "cargo", "salary", "experience" }[i % 3])).ToArray();
        GameObject cargoPanel = Obj("cargo panel", null, false);
        // The cargo bar is a child of the inactive cargo panel, so it only counts as active once
        // the panel is shown.
        var images = new TruckManager.ImageContainer
        {
            healthBar = Bar("health bar"),
            cargoHealthBar = Add<Image>("cargo bar", cargoPanel.transform),
            fuelBar = Bar("fuel bar"),
            xpBar = Add<Image>("xp bar"),
            btnMiss = Add<Button>("missions button"),
            btnShop = Add<Button>("shop button"),
            btnShop2 = Add<Button>("shop button 2"),
        };
        var gas = Add<RCCUIController>("gas");
        var brake = Add<RCCUIController>("brake");
        // The stop signal starts inactive. flashBar can blink it once it is shown.
        GameObject stopSignal = Add<Image>("stop signal", null, false).gameObject;
        stopSignal.AddComponent<flashBar>();
        Image fine = Add<Image>("fine");
        GameObject btnRefuels = Obj("refuel button", null, false);
        GameObject btnRepair = Obj("repair button", null, false);
        GameObject stop = Obj("stop", null, false);
        GameObject deathWindow = Obj("death window", null, false);

        // Three trucks, all inactive. Index k in truckChanger and meshTruck matches the idTruck of
        // that truck.
        game.truckChanger = new GameObject[3];
        game.meshTruck = new MeshRenderer[3];
        for (int k = 0; k < 3; k++)
        {
            GameObject truck = Obj("truck " + k, null, false);
            game.truckChanger[k] = truck;
            game.meshTruck[k] = truck.AddComponent<MeshRenderer>();
            truck.AddComponent<Rigidbody>().mass = 1500;
            truck.AddComponent<RCCCarControllerV2>();
            TruckManager manager = truck.AddComponent<TruckManager>();
            manager.nameTruck = "truck " + k;
            // Children are named per truck, e.g. "trailer 1 0", and start inactive under it.
            manager.trailers = Objs("trailer " + k, 3, truck.transform, false);
            foreach (GameObject trailer in manager.trailers)
            {
                trailer.AddComponent<Rigidbody>();
                trailer.AddComponent<CargoManager>();
            }
            manager.lights = Objs("light " + k, 3, truck.transform, false);
            // All trucks get three MissionManagers that point at the same nine slot Texts, so any
            // truck writing mission texts changes what is displayed for all of them.
            manager.misManager = Enumerable.Range(0, 3).Select(i => new TruckManager.MissionManager
            {
                id = i,
                nameMission = slots[i].Item1,
                moneyForMission = slots[i].Item2,
                xpForMission = slots[i].Item3,
                nameMissionTEXT = slotTexts[3 * i],
                moneyForMissionTEXT = slotTexts[3 * i + 1],
                xpForMissionTEXT = slotTexts[3 * i + 2],
            }).ToArray();
            // Truck k has acceleration 5 + k, speed 60 + 10k, and health and fuel 100 + 50k; truck
            // 2 gets 7, 80, 200 and 200. All trucks share the four level bars in plp.
            manager.truckContainer = new TruckManager.TruckInfo
            {
                idTruck = k,
                startAcceleration = 5 + k,
                startSpeed = 60 + 10 * k,
                startHealth = 100 + 50 * k,
                startFuel = 100 + 50 * k,
                level = 1,
                xpMax = 100,
                plp = new[] { game.hp, game.fu, game.sp, game.ac },
            };
            // Unboxes the one filled TextManager. If it is a struct, each truck gets its own copy
            // holding the same Text references.
            manager.textConteiner = (TruckManager.TextManager)texts;
            manager.imageConteiner = images;
            manager.stopSignal = stopSignal;
            manager.fineFulles = fine;
            manager.btnRefuels = btnRefuels;
            manager.btnRepair = btnRepair;
            manager.stop = stop;
            manager.gas = gas.gameObject;
            manager.brake = brake.gameObject;
            manager.shop = game.trShop;
            manager.GameManager = game;
            manager.deathWindow = deathWindow;
            manager.once = true;
        }

        Trigger("fuel", "fuel", new Vector3(50, 0, 0));
        Trigger("repair", "repair", new Vector3(-50, 0, 0));
        Trigger("garage", "garage", new Vector3(0, 0, -50));
        Trigger("win", "win", new Vector3(0, 0, 500));
        // The cities sit at (0, 0, 60), (400, 0, 0) and (-300, 0, -300), with cityId 0, 1 and 2 in
        // that order.
        var cityPlaces = new[] { new Vector3(0, 0, 60), new Vector3(400, 0, 0), new Vector3(-300, 0, -300) };
        for (int c = 0; c < 3; c++)
        {
            GameObject city = Trigger("city" + c, "missionTaker", cityPlaces[c]);
            city.AddComponent<CityInfo>().cityId = c;
            // Each city's marker is an active child of its trigger; missionGiverCargo.Invis hides
            // it.
            city.AddComponent<missionGiverCargo>().marker = Obj("city marker " + c, city.transform);
        }

        GameObject car = Obj("traffic car");
        car.tag = "car";
        car.AddComponent<Car>();
        CarSpawner traffic = Add<CarSpawner>("traffic");
        // The car is built first and given its Car component before UnityHost.Prefab is called on
        // it. CarSpawner.Update looks up Car on each copy to record itself as that car's spawner.
        traffic.carPrefab = UnityHost.Prefab(car);
        // The spawner's first Update creates cars until currentCountBot reaches 3.
        traffic.maxCountBot = 3;

        Add<Image>("damage").gameObject.AddComponent<fader>();
        WP first = Add<WP>("waypoint 0");
        WP second = Add<WP>("waypoint 1");
        second.transform.position = new Vector3(10, 0, 0);
        // A two-waypoint chain: waypoint 0 leads to waypoint 1, which has no next waypoint and
        // names 0 as its previous one.
        first.next_wps = new List<Transform> { second.transform };
        second.next_wps = new List<Transform>();
        second.prev_wps = first.transform;
        Add<SceneSwaper>("scene swaper");
    }

    static GameObject MapPrefab()
    {
        Map map = Add<Map>("minimap");
        map.Kx = map.Ky = 0.5f;
        // Set to the square of CircleRadarRadius: 100 gives 10000.
        map.RadarSqrRadius = 100 * 100;
        map.CircleRadarRadius = 100;
        map.BackGround = Rect("minimap background", map.transform);
        map.PlayersMark = Rect("minimap player", map.transform);
        map.objectsOnTheMap = new List<Map.ObjectOnTheMap>();
        RectTransform marker = Rect("minimap marker");
        marker.gameObject.AddComponent<Image>();
        // The marker is built without a parent, and only the result of UnityHost.Prefab is stored.
        map.objOnMap = UnityHost.Prefab(marker.gameObject);
        return UnityHost.Prefab(map.gameObject);
    }

    static void BuildMenu()
    {
        var opened = new Sprite { name = "level open" };
        var locked = new Sprite { name = "level locked" };
        // Eight buttons numbered 0 to 7, each with an Image, a Button and a child Text for its
        // number. They all share the same two sprites.
        for (int n = 0; n < 8; n++)
        {
            LevelButton button = Add<LevelButton>("level " + n);
            button.gameObject.AddComponent<Image>();
            button.gameObject.AddComponent<Button>();
            button.LevelNumber = n;
            button.TextLevelNumber = Add<Text>("level " + n + " number", button.transform);
            button.SpriteButtonOpened = opened;
            button.SpriteButtonLocked = locked;
        }
        Add<SceneSwaper>("scene swaper");
        TestAds ads = Add<TestAds>("sdk screen");
        // TestAds is filled by field name through reflection instead of by direct assignment.
        Inspector.Set(ads, "loadingPanel", Obj("sdk loading panel"));
        Inspector.Set(ads, "charText", Add<Text>("sdk text"));
        // In the cloud stub, a book id names the folder books/<id> under the working folder.
        Inspector.Set(ads, "bookId", "main");
    }
}
