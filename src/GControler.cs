/*
 * Holds one gameplay session: the active truck, money, upgrade levels, the mission timer and the
 * progress saved in PlayerPrefs. Awake spawns the map and calls LoadPlayerPrefs, which picks the
 * truck from truckChanger, turns on one race and mission object, places the truck and activates it
 * through ChangeTruck. Start then pauses the game with the shop window open. UI buttons call the
 * public methods, most of which act on the TruckManager or RCCCarControllerV2 of
 * truckChanger[idTruck], so idTruck must always index a valid entry. SavePlayerPrefs writes the
 * state back, and buying a truck and winning both call it.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;
using System;

public class GControler : MonoBehaviour
{
	/// <summary>
	/// Cached by Instance and filled lazily with FindObjectOfType on the first access, or whenever
	/// Unity reports it as null.
	/// </summary>
	private static GControler _instance;

	public Texture2D steer;

	public struct PositionLoc{
		public Vector3 posTruck;
		public Vector3 rotTruck;
	}
	
	/// <summary>
	/// Upgrade levels for two trucks: the plain fields belong to truck 0 and the fields ending in 1
	/// to any other idTruck. When no key is saved, LoadPlayerPrefs falls back to 2,2,1,2 and
	/// 4,3,3,3.
	/// </summary>
	[System.Serializable]public struct lvlsStats
	{
		public int lvlHealth;
		public int lvlFuel;
		public int lvlSpeed;
		public int lvlAcceleration;
		public int lvlHealth1;
		public int lvlFuel1;
		public int lvlSpeed1;
		public int lvlAcceleration1;
	}


	bool isPlay;
	public bool isNewPoint;
	
	public GameObject[] truckChanger;
	public RCCCarCamera trCam;
	public int idTruck = 0;

	public truckShopManager trShop;
	public int money;

	
	public TruckManager manag;
	
	public int MisNumber;

	public bool isADS;
	public bool isShopAds;
	public float timer;
	public int countUpgrAds = 0;
	public bool isAllAds;
	float timerAds;
	
	bool OnLow;
	
	public int boughtTruck;
	public PositionLoc posContainer;

	public lvlsStats stats = new lvlsStats();
	/// <summary>
	/// Each receives lvlSusla from the active truck's level set in LoadPlayerPrefs and ReChange.
	/// </summary>
	public fuckOff hp;
	public fuckOff fu;
	public fuckOff sp;
	public fuckOff ac;

	public int tutorNeed;
	public GameObject tutor;
	public GameObject map;
	public GameObject susla;
	
	public static GControler Instance
	{
		get {
			if (_instance == null) {  
				_instance = FindObjectOfType<GControler>(); 
			} 
			return _instance; 
		}
	}
	int missidRemember;
	public GameObject btnLow;
	public missFailed mf;
	
	public GameObject[] missionArrow;
	public GameObject loading;
	/// <summary>
	/// Indexes both missions and race. LoadPlayerPrefs also reads missions[currentMission-1] or
	/// missions[currentMission+1], so missions are used in pairs 0/1, 2/3 and so on.
	/// </summary>
	public int currentMission = 0;
	public GameObject[] missions;
	public GameObject[] race;
	public GameObject windowWin;
	/// <summary>
	/// Seconds counted in Update until isWin is set. Win uses the total to choose the reward tier.
	/// </summary>
	public float TimeMission;
	TimeSpan timeSpan;
	public Text missionTimerText;
	
	public bool isWin;
	public Text failText;
	
	public GameObject[] equips; 
	public GameObject[] equips1;
	
	public Material[] Colors;
	public Material[] Colors1; 
	public MeshRenderer[] meshTruck;
	
	public GameObject windowHotRoad;
	public GameObject windowPickUp;
	public Text moneyText;
	public GameObject[] stars;
	public GameObject windowShop;
	public GameObject rccCanvas;
	public GameObject windowGame;
	
	/// <summary>
	/// Resets timeScale because Win leaves it at 0 and the value carries over scene loads. State is
	/// then loaded before Start pauses the game.
	/// </summary>
	void Awake(){
		Instantiate(map);
		Time.timeScale = 1;	
		LoadPlayerPrefs();	
	}
	
	 void Update () {
		if(!isWin){
			TimeMission += Time.deltaTime;
			// Only the Minutes and Seconds parts are shown. For example, 125.4 s displays "02:05",
			// and 3700 s displays "01:40" because the hour part is dropped.
			timeSpan = TimeSpan.FromSeconds(TimeMission);
			missionTimerText.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
		}
		
		//Keybooard
		if(Input.GetKeyDown(KeyCode.Alpha0)){Replay();}
		if(Input.GetKeyDown(KeyCode.P)){PlayerPrefs.DeleteAll();}
		
		if(Screen.sleepTimeout == 0){
			RenderSettings.skybox = null;
		}
		
		// The third shop entry shows its price only after at least one truck is bought. This
		// matches buyCar's boughtTruck+1 >= trShop.i gate: with boughtTruck 0 and i 2, 1 >= 2
		// fails.
		if(boughtTruck < 1 && trShop.i == 2){
			trShop.Price.text = "YOU MUST BUY THE PREVIOUS TRUCK";
		}else if(trShop.i == 2){
			trShop.Price.text = ("Price: " + trShop.truckShop[2].Price.ToString());
		}
	}
	
	/// <summary>
	/// Truck 0 takes its material from Colors using "selectedColor", every other truck from Colors1
	/// using "selectedColor1". The saved index must lie inside the array.
	/// </summary>
	public void ChangeColor(){
		if(idTruck == 0){
			meshTruck[idTruck].material = Colors[PlayerPrefs.GetInt("selectedColor", 0)];
		}else{
			meshTruck[idTruck].material = Colors1[PlayerPrefs.GetInt("selectedColor1", 0)];
		}
	}
	
	public void ChangeWindows(){
		if(idTruck == 0){
			windowHotRoad.SetActive(true);
			windowPickUp.SetActive(false);
		}else{
			windowHotRoad.SetActive(false);
			windowPickUp.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// idTruck is read first because every later step indexes truckChanger with it.
	/// </summary>
	void LoadPlayerPrefs(){
		idTruck = PlayerPrefs.GetInt("idTruck", idTruck);
		TruckManager trMng = truckChanger[idTruck].GetComponent<TruckManager>();
		trMng.SetVariables();
		currentMission = PlayerPrefs.GetInt("currentMission", 0);
		for(int i = 0; i<race.Length; i++){
			race[i].SetActive(false);
		}
		race[currentMission].SetActive(true);
		// An odd mission places the truck at the previous mission object and an even one at the
		// next. For example, 3 uses missions[2] and 4 uses missions[5], so even values need a
		// following entry.
		if(currentMission%2 == 1){
			truckChanger[idTruck].GetComponent<Transform>().position = missions[currentMission-1].transform.position;
			truckChanger[idTruck].GetComponent<Transform>().rotation = missions[currentMission-1].transform.rotation;
		}else{
			truckChanger[idTruck].GetComponent<Transform>().position = missions[currentMission+1].transform.position;
			truckChanger[idTruck].GetComponent<Transform>().rotation = missions[currentMission+1].transform.rotation;
		}
		
		// Only the current mission object stays active.
		for(int i = 0; i<missions.Length;i++){
			missions[i].SetActive(false);
		}
		missions[currentMission].SetActive(true);
		tutorNeed = PlayerPrefs.GetInt("tutorNeed");
		money = PlayerPrefs.GetInt("money", 0);
		trMng.startCity = PlayerPrefs.GetInt("startCity");
		trMng.finishCity = PlayerPrefs.GetInt("finishCity");
		stats.lvlHealth = PlayerPrefs.GetInt("lvlHealth", 2);
		stats.lvlFuel = PlayerPrefs.GetInt("lvlFuel", 2);
		stats.lvlSpeed = PlayerPrefs.GetInt("lvlSpeed", 1);
		stats.lvlAcceleration = PlayerPrefs.GetInt("lvlAcceleration", 2);
		stats.lvlHealth1 = PlayerPrefs.GetInt("lvlHealth1", 4);
		stats.lvlFuel1 = PlayerPrefs.GetInt("lvlFuel1", 3);
		stats.lvlSpeed1 = PlayerPrefs.GetInt("lvlSpeed1", 3);
		stats.lvlAcceleration1 = PlayerPrefs.GetInt("lvlAcceleration1", 3);
		
		boughtTruck = PlayerPrefs.GetInt("boughtTruck");
		trCam.transform.eulerAngles = truckChanger[idTruck].transform.eulerAngles;
			// Marks trucks 0 through boughtTruck as free, so owned trucks can be selected again.
			// For example, boughtTruck 1 zeroes entries 0 and 1.
			for(int i1 = 0; i1<(boughtTruck+1); i1++){
				trShop.truckShop[i1].Price = 0;
			}
		
		if(idTruck == 0){
			hp.lvlSusla = stats.lvlHealth;
			fu.lvlSusla = stats.lvlFuel;
			sp.lvlSusla = stats.lvlSpeed;
			ac.lvlSusla = stats.lvlAcceleration;
		}else{
			hp.lvlSusla = stats.lvlHealth1;
			fu.lvlSusla = stats.lvlFuel1;
			sp.lvlSusla = stats.lvlSpeed1;
			ac.lvlSusla = stats.lvlAcceleration1;
		}
		Debug.Log("PlayerPrefs Loaded");
		ChangeColor();
		
		// Activates the chosen truck without writing the save again.
		ChangeTruck(false);
		
		// Fuel and health are restored only when both keys exist; otherwise the truck keeps its
		// own values.
		if(PlayerPrefs.HasKey("FUEL") && PlayerPrefs.HasKey("HEALTH")){
			truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.fuelCurrent = PlayerPrefs.GetFloat("FUEL");
			truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.currentHealth = PlayerPrefs.GetFloat("HEALTH");
		}
	}
	
	/// <summary>
	/// Clears each stat display before giving it the active truck's levels, using the same mapping
	/// as LoadPlayerPrefs.
	/// </summary>
	public void ReChange(){
		hp.Clear();
		fu.Clear();
		sp.Clear();
		ac.Clear();
		if(idTruck == 0){
			hp.lvlSusla = stats.lvlHealth;
			fu.lvlSusla = stats.lvlFuel;
			sp.lvlSusla = stats.lvlSpeed;
			ac.lvlSusla = stats.lvlAcceleration;
		}else{
			hp.lvlSusla = stats.lvlHealth1;
			fu.lvlSusla = stats.lvlFuel1;
			sp.lvlSusla = stats.lvlSpeed1;
			ac.lvlSusla = stats.lvlAcceleration1;
		}
	}
	/// <summary>
	/// Saves tutorNeed, then removes the first truck's progress keys. The keys ending in 1,
	/// currentMission, the cities, FUEL and HEALTH are kept.
	/// </summary>
	public void SaveTutor(){
		PlayerPrefs.SetInt("tutorNeed", tutorNeed);
		PlayerPrefs.Save();
		
		PlayerPrefs.DeleteKey("money");
		PlayerPrefs.DeleteKey("lvlHealth");
		PlayerPrefs.DeleteKey("lvlFuel");
		PlayerPrefs.DeleteKey("lvlSpeed");
		PlayerPrefs.DeleteKey("lvlAcceleration");
		PlayerPrefs.DeleteKey("idTruck");
		PlayerPrefs.DeleteKey("pos.x");
		PlayerPrefs.DeleteKey("pos.y");
		PlayerPrefs.DeleteKey("pos.z");	
		PlayerPrefs.DeleteKey("rot.x");
		PlayerPrefs.DeleteKey("rot.y");
		PlayerPrefs.DeleteKey("rot.z");
		PlayerPrefs.DeleteKey("boughtTruck");
	}
	
	/// <summary>
	/// Always marks tutorNeed as 1 before writing the rest of the state.
	/// </summary>
	public void SavePlayerPrefs(){
		tutorNeed = 1;
		PlayerPrefs.SetInt("tutorNeed", tutorNeed);
		PlayerPrefs.SetInt("startCity", truckChanger[idTruck].GetComponent<TruckManager>().startCity);
		PlayerPrefs.SetInt("finishCity", truckChanger[idTruck].GetComponent<TruckManager>().finishCity);
		PlayerPrefs.SetInt("money",money);
		PlayerPrefs.SetInt("lvlHealth",stats.lvlHealth);
		PlayerPrefs.SetInt("lvlFuel",stats.lvlFuel);
		PlayerPrefs.SetInt("lvlSpeed",stats.lvlSpeed);
		PlayerPrefs.SetInt("lvlAcceleration",stats.lvlAcceleration);
		
		PlayerPrefs.SetInt("lvlHealth1",stats.lvlHealth1);
		PlayerPrefs.SetInt("lvlFuel1",stats.lvlFuel1);
		PlayerPrefs.SetInt("lvlSpeed1",stats.lvlSpeed1);
		PlayerPrefs.SetInt("lvlAcceleration1",stats.lvlAcceleration1);
		
		PlayerPrefs.SetInt("idTruck", idTruck);
		PlayerPrefs.SetFloat("pos.x", truckChanger[idTruck].transform.position.x);
		PlayerPrefs.SetFloat("pos.y", truckChanger[idTruck].transform.position.y);
		PlayerPrefs.SetFloat("pos.z", truckChanger[idTruck].transform.position.z);	
		PlayerPrefs.SetFloat("rot.x", truckChanger[idTruck].transform.rotation.eulerAngles.x);
		PlayerPrefs.SetFloat("rot.y", truckChanger[idTruck].transform.rotation.eulerAngles.y);
		PlayerPrefs.SetFloat("rot.z", truckChanger[idTruck].transform.rotation.eulerAngles.z);
		PlayerPrefs.SetInt("boughtTruck", boughtTruck);
		
		PlayerPrefs.SetFloat("FUEL", truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.fuelCurrent);
		PlayerPrefs.SetFloat("HEALTH", truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.currentHealth);
		
		// Checks the first three misManager entries. If several are taken, the last one sets
		// MissID.
		bool missionTaken = false;
		for(int i = 0; i<3; i++){
			if(truckChanger[idTruck].GetComponent<TruckManager>().misManager[i].misTaked){
				missionTaken = true;
				PlayerPrefs.SetInt("MissID", i);
				PlayerPrefs.SetInt("fCity", truckChanger[idTruck].GetComponent<TruckManager>().finishCity);
			}
		}
		
		
		if(missionTaken){
			PlayerPrefs.SetInt("MissionTaked", 1);
		}else{
			PlayerPrefs.SetInt("MissionTaked", 0);
		}
		
		// Flushes to disk and shows a green confirmation through failText.
		PlayerPrefs.Save();
		TextShow("GAME SAVED", Color.green);
	}
	
	/// <summary>
	/// The session opens paused with the shop shown and the driving canvas hidden; PauseUnpause(1)
	/// resumes it.
	/// </summary>
	void Start(){
		countUpgrAds = PlayerPrefs.GetInt("countUpgrAds", 0);
		
		isPlay =  true; 
		
			PauseUnpause(0);
		windowShop.SetActive(true);
		rccCanvas.GetComponent<Canvas>().enabled = false; 
		windowGame.SetActive(false);
	}
	
	/// <summary>
	/// When n is 0, the game scene reloads as is. Otherwise currentMission steps back by one, but
	/// not below 0, and is saved before reloading. For example, 3 becomes 2.
	/// </summary>
	public void loadSceneGame(int n){
		if(n == 0){
			Application.LoadLevel(1);
		}else if(currentMission != 0){
			currentMission--;
			PlayerPrefs.SetInt("currentMission", currentMission);
			Application.LoadLevel(1);
		}else{
			Application.LoadLevel(1);
		}
		
	
	}
	
	/// <summary>
	/// Copies the pose of the currently active truck onto every truck, then deactivates them all,
	/// so the selected truck appears where the previous one stood. If none is active, no pose
	/// changes. The new truck's velocity is zeroed and the camera follows it.
	/// </summary>
	public void ChangeTruck(bool needSave){
		
		
		foreach (GameObject truck in truckChanger){
			if(truck.activeInHierarchy){
				foreach (GameObject otherTruck in truckChanger){
					otherTruck.transform.position=truck.transform.position;
					otherTruck.transform.rotation=truck.transform.rotation;
				}
			}
			truck.SetActive(false);
		}
		
		truckChanger[idTruck].SetActive(true);
		truckChanger[idTruck].GetComponent<Rigidbody>().velocity *= 0;
		trCam.playerCar = truckChanger[idTruck].transform;
		
		if(needSave){
			SavePlayerPrefs();
		}
	}
	
	
	public void PauseUnpause(int timeScale){
		// It is used directly as Time.timeScale, so 0 pauses and 1 resumes. The steering wheel
		// graphic is hidden while paused.
		Time.timeScale = timeScale;
		if(timeScale == 0){
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().steeringWheelTexture = null;
		}else{
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().steeringWheelTexture = steer;
		}
	}
	
	/// <summary>
	/// Costs 5000 and refills health and fuel to their maximums, closing the death window. With
	/// less money nothing happens.
	/// </summary>
	public void money_pine(){
		if(money >= 5000){
			money -= 5000;
			truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.currentHealth = truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.maxHealth;
			truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.fuelCurrent = truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.fuelMax;
			truckChanger[idTruck].GetComponent<TruckManager>().deathWindow.SetActive(false);
		}
	}
	
	public void LoadMenu(){
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// failText serves as the shared message line for failures, saves and other notices.
	/// </summary>
	public void TextShow(string text, Color color){
		failText.gameObject.SetActive(true);
		failText.text = text;
		failText.color = color;
	}
	
	/// <summary>
	/// Any value other than 1, 2 or 3 leaves the steering mode unchanged.
	/// </summary>
	public void ChangeControl(int control){
		if(control == 1){//ACCELEROMETR
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
		}
		if(control == 2){//STEER
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
		}
		if(control == 3){//BUTTON
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
		}
	}
	
	public void Low(){
		// The on and off branches must alternate so engineTorque returns to its base value.
		// Turning it off recomputes maxspeed from the truck's speed level (lvlSpeed1 for truck 1).
		// Example: startSpeed 60 with lvlSpeed 2 gives 70.
		OnLow = !OnLow;
		if(OnLow){
			// Mass is set to fixed values rather than restored, so switching off always leaves
			// 1500.
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().engineTorque  += 3000;
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().maxspeed  = 15;
			truckChanger[idTruck].GetComponent<Rigidbody>().mass  = 800;
		}else{
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().engineTorque  -= 3000;
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().maxspeed  =  truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.startSpeed + 5*(idTruck == 1 ? stats.lvlSpeed1 : stats.lvlSpeed);
			truckChanger[idTruck].GetComponent<Rigidbody>().mass  = 1500;
		}
	}
	
	bool OnDiff;
	/// <summary>
	/// OnDiff starts false, so the first call enables the differential. The flag is shared across
	/// trucks while the setting belongs to the current truck only.
	/// </summary>
	public void Diff(){
		OnDiff = !OnDiff;
		if(OnDiff){
			
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().useDifferential = true;
		}else{
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().useDifferential = false;
		}
	}
	
	public void upgStats(int idstat){
		truckChanger[idTruck].GetComponent<TruckManager>().Upgrade(idstat);
	}

	public void reSpawn(bool fuel){
		truckChanger[idTruck].GetComponent<TruckManager>().ReSpawn(fuel);
	}
	
	public void lightChanger()
	{
		truckChanger[idTruck].GetComponent<TruckManager>().LightsController();
	}
	
	/// <summary>
	/// The penalty is half of moneyForMission for the truck's misId, using integer division, so
	/// 1001 gives 500. There is no balance check, so money can drop below zero.
	/// </summary>
	public void missionFaild(){
		isAllAds = true;
		TextShow("MISSION FAILED \n PENALITY: " + (truckChanger[idTruck].GetComponent<TruckManager>().misManager[truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.misId].moneyForMission / 2).ToString(), Color.red);
		money -= truckChanger[idTruck].GetComponent<TruckManager>().misManager[truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.misId].moneyForMission / 2;
		mf.failed = true;
	}
	
	/// <summary>
	/// Costs 2000 and calls dissmis on every truck, not only the active one. Nothing happens
	/// without enough money.
	/// </summary>
	public void dismis(){
		if(money >= 2000){
			money -= 2000;
			foreach (GameObject truck in truckChanger){
				truck.GetComponent<TruckManager>().dissmis();
			}
		}
	}
	
	/// <summary>
	/// Forgets only the saved pose before reloading the game scene; money, levels and trucks are
	/// kept.
	/// </summary>
	public void Death(){
		PlayerPrefs.DeleteKey("pos.x");
		PlayerPrefs.DeleteKey("pos.y");
		PlayerPrefs.DeleteKey("pos.z");	
		PlayerPrefs.DeleteKey("rot.x");
		PlayerPrefs.DeleteKey("rot.y");
		PlayerPrefs.DeleteKey("rot.z");
		Application.LoadLevel(1);
	}	
	
	/// <summary>
	/// Wipes all saved data and reloads the game scene, so LoadPlayerPrefs falls back to its
	/// defaults.
	/// </summary>
	public void loadGame(){
		PlayerPrefs.DeleteAll();		
		PlayerPrefs.DeleteKey("tutorNeed");
		PlayerPrefs.DeleteKey("money");
		PlayerPrefs.DeleteKey("lvlHealth");
		PlayerPrefs.DeleteKey("lvlFuel");
		PlayerPrefs.DeleteKey("lvlSpeed");
		PlayerPrefs.DeleteKey("lvlAcceleration");
		PlayerPrefs.DeleteKey("idTruck");
		PlayerPrefs.DeleteKey("pos.x");
		PlayerPrefs.DeleteKey("pos.y");
		PlayerPrefs.DeleteKey("pos.z");	
		PlayerPrefs.DeleteKey("rot.x");
		PlayerPrefs.DeleteKey("rot.y");
		PlayerPrefs.DeleteKey("rot.z");
		PlayerPrefs.DeleteKey("boughtTruck");
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Buys or selects the truck on trShop.i. It needs enough money and boughtTruck+1 &gt;= i, so
	/// trucks unlock in order. A positive price counts as a new purchase: boughtTruck rises and the
	/// price then becomes 0, making later selections free. For example, boughtTruck 0, i 1, price
	/// 5000 and money 6000 leave boughtTruck 1 and money 1000.
	/// </summary>
	public void buyCar()
	{
		if(money >= trShop.truckShop[trShop.i].Price && boughtTruck+1 >= trShop.i){
			if(trShop.truckShop[trShop.i].Price > 0){
				boughtTruck++;
			}
			// Mission id and finishCity are captured before idTruck changes, so a taken mission
			// can be handed to the new truck.
			missidRemember = truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.misId;
			money -= trShop.truckShop[trShop.i].Price;
			if(trShop.truckShop[trShop.i].Price != 0){
				GBNHZshow.Instance.Show("missiontrigger1");
			}
			trShop.truckShop[trShop.i].Price = 0;
			trShop.btnBuyText.text = "SELECTED";
			int finishCity = truckChanger[idTruck].GetComponent<TruckManager>().finishCity;
			int oldIdTruck = idTruck;
			idTruck = trShop.i;
			if(truckChanger[oldIdTruck].GetComponent<TruckManager>().truckContainer.missionTaked){
				dismis();
				truckChanger[idTruck].GetComponent<TruckManager>().finishCity = finishCity;
				truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.misId = missidRemember;
				truckChanger[idTruck].GetComponent<TruckManager>().missionGiver(missidRemember, finishCity);
			}
			truckChanger[idTruck].GetComponent<RCCCarControllerV2>().steeringWheelTexture = null;
			// Activating with needSave true writes the purchase, money and truck choice to
			// PlayerPrefs.
			ChangeTruck(true);
		}
	}
	
	/// <summary>
	/// isWin stops the timer. The saved currentMission advances only while below 7, so 7 is the
	/// highest stored value. The in-memory currentMission is unchanged, and SavePlayerPrefs does
	/// not overwrite that key.
	/// </summary>
	public void Win()
	{
		isWin = true;	
		Time.timeScale = 0;
		PauseUnpause(0);
		if(currentMission < 7)
		{
			PlayerPrefs.SetInt("currentMission", currentMission+1);
			if(PlayerPrefs.GetInt("maxMission") <= PlayerPrefs.GetInt("currentMission")){
				PlayerPrefs.SetInt("maxMission", PlayerPrefs.GetInt("currentMission"));
			}
		}
		windowWin.SetActive(true);
		GBNHZshow.Instance.Show("win");
		LANRIDORFlurry.Instance.pSetEventStr("Win Level"+currentMission.ToString());
		// Reward tiers are up to 90 s for 200, up to 120 s for 150, and otherwise 100; each shows
		// one star. For example, 105 s earns 150 and stars[1].
		if(TimeMission <= 90){
			money += 200;
			moneyText.text = "+200";
			stars[0].SetActive(true);
		}else if(TimeMission > 90 && TimeMission <= 120){
			money += 150;
			moneyText.text = "+150";
			stars[1].SetActive(true);
		}else{
			money += 100;
			moneyText.text = "+100";
			stars[2].SetActive(true);
		}

		SavePlayerPrefs();
	}
	
	public void Replay(){
		truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.currentHealth = truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.maxHealth;
		truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.fuelCurrent = truckChanger[idTruck].GetComponent<TruckManager>().truckContainer.fuelMax;
		
		trCam.transform.eulerAngles = truckChanger[idTruck].transform.eulerAngles;
			// These two tilt checks read and reset this component's own transform, not the
			// truck's.
			if(transform.eulerAngles.z < 300 && transform.eulerAngles.z > 60){
				transform.rotation = Quaternion.identity;
				transform.position = new Vector3(transform.position.x, transform.position.y + 3f, transform.position.z);
			}
		if(transform.eulerAngles.x < 300 && transform.eulerAngles.x > 60){
			transform.rotation = Quaternion.identity;
			transform.position = new Vector3(transform.position.x, transform.position.y + 3f, transform.position.z);
		}
		
		truckChanger[idTruck].GetComponent<TruckManager>().deathWindow.SetActive(false);
		// Lifts the truck 2 units and turns it 180 degrees about y with pitch and roll cleared.
		// For example, a heading of 30 becomes 210.
		truckChanger[idTruck].transform.position = new Vector3(truckChanger[idTruck].transform.position.x, truckChanger[idTruck].transform.position.y + 2f, truckChanger[idTruck].transform.position.z);
		truckChanger[idTruck].transform.rotation = Quaternion.Euler(new Vector3(0,truckChanger[idTruck].transform.eulerAngles.y+180f,0));
		// Every object tagged "car" must carry a Car component. Its spawner count is lowered
		// before it is destroyed, which keeps the bot count in step.
		GameObject[] cars = GameObject.FindGameObjectsWithTag("car");
		
		foreach (GameObject car in cars){
			car.GetComponent<Car>().spawner.currentCountBot--;
			Destroy(car);
		}
	
		// Resumes play and resets each truck's once flag.
		PauseUnpause(1);
		foreach (GameObject truck in truckChanger){
			truck.GetComponent<TruckManager>().once = true;
		}
	}
	
	/// <summary>
	/// Keeps only the heading, lifts the truck 3 units and stops all motion, then shows the loading
	/// overlay with a 0.5 timer.
	/// </summary>
	public void Rescue(){
		truckChanger[idTruck].transform.rotation = Quaternion.Euler(new Vector3(0, truckChanger[idTruck].transform.eulerAngles.y, 0));
		
		truckChanger[idTruck].transform.position = new Vector3(truckChanger[idTruck].transform.position.x, truckChanger[idTruck].transform.position.y + 3f, truckChanger[idTruck].transform.position.z);
		truckChanger[idTruck].GetComponent<Rigidbody>().velocity = Vector3.zero;
		truckChanger[idTruck].GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		
		loading.GetComponent<loadingTimer>().timer = 0.5f;
		loading.SetActive(true);
	}	
}
