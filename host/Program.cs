// The Unity player's part: builds the kept plug-in object and what each scene would hold, runs the
// frame loop of the engine stand-in, and turns typed lines into button calls, presses, triggers,
// the chain's break, the gas and brake pedals and waits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	static readonly string[] carNames = { "Rover", "Buggy", "Pickup", "Jeep", "Van", "Truck", "Rally", "Monster", "Hauler", "Titan" };

	public static void Main(string[] args)
	{
		// Saved keys are loaded before Start, so the Awake and Start calls of the kept object and
		// the first scene already read saved progress.
		PlayerPrefs.Open("PlayerPrefs.txt");
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// A failing command prints "error: " and its message, and the loop goes on; the
			// exception skips the Engine.Frame at the end of Execute, so a failed line runs no
			// frame.
			try {
				Execute(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>Registers the scenes, builds the kept plug-in object and opens MenuScene.</summary>
	public static void Start()
	{
		// Each builder runs inside Engine.Frame when a pending load is handled, after every object
		// whose root is not kept has been destroyed.
		Engine.Scenes["MenuScene"] = BuildMenuScene;
		// This scene holds only a LoadingHandler, whose Start then loads the scene named in
		// StaticVariables.sSceneToBeLoaded.
		Engine.Scenes["LoadingScene"] = () => Obj("Loading", null).AddComponent<LoadingHandler>();
		Engine.Scenes["Theme1"] = () => BuildGameScene(StaticVariables.DesertLevelsArray);
		Engine.Scenes["Theme2"] = () => BuildGameScene(StaticVariables.SnowLevelsArray);
		// The plug-in object is built before the first load, so its Awake calls run before any
		// scene script starts and it is already kept when the menu loads.
		BuildPlugins();
		SceneManager.LoadScene("MenuScene");
		Engine.Frame();
	}

	/// <summary>Runs one input line, then at least one frame.</summary>
	public static void Execute(string line)
	{
		// The split has at most two parts, so the rest of the line, spaces included, becomes one
		// argument: "MenuHandler.Foo 3" gives "MenuHandler.Foo" and "3".
		string[] parts = line.Trim().Split(' ', 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : null;
		switch (parts[0]) {
		case "":
			// A blank line runs no frame.
			return;
		case "wait":
			// Runs round(seconds * 30) frames, at least one, and no extra frame after them: "wait
			// 1" runs 30 frames and "wait 0" runs 1.
			Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			return;
		case "show":
			Console.WriteLine("scene: " + Application.loadedLevelName + ", state: " + StaticVariables.mGameState + ", coins: " + StaticVariables.iTotalCoins);
			// Lists the enabled Text components on active objects, each with its object's name.
			foreach (Text t in Object.FindObjectsOfType<Text>().Where(t => t.enabled)) {
				Console.WriteLine("  " + t.gameObject.name + ": " + t.text);
			}
			break;
		case "press":
			Transform pressed = Find(arg);
			// Only components on the object itself get the press, each with a new empty
			// PointerEventData; children are not reached.
			foreach (IPointerDownHandler h in pressed.GetComponents<IPointerDownHandler>()) {
				h.OnPointerDown(new PointerEventData());
			}
			break;
		case "trigger":
			// The player body is the one whose isAICar is false; First throws if no such car is
			// active, and then the whole line fails.
			CarController car = Object.FindObjectsOfType<CarController>().First(c => !c.isAICar);
			// The first Collider on the target is passed to every component of the player body, as
			// a physics contact would be.
			car.gameObject.SendMessage("OnTriggerEnter", Find(arg).GetComponent<Collider>());
			break;
		case "break":
			// The first active JointBrokenScript gets 25000 as the break force; with none active,
			// FindObjectOfType gives null and the line fails.
			Object.FindObjectOfType<JointBrokenScript>().gameObject.SendMessage("OnJointBreak", 25000f);
			break;
		case "gas":
			// Any argument other than "on", including none, releases the pedal.
			StaticVariables.b_IsMove = arg == "on";
			break;
		case "brake":
			StaticVariables.b_IsBreak = arg == "on";
			break;
		default:
			// Any other first word is read as "Type.Method" and called like a button.
			Call(parts[0], arg);
			break;
		}
		// One frame after each command lets Start, Update, Invoke and coroutines react to it.
		Engine.Frame();
	}

	static Transform Find(string path)
	{
		// Only the first segment is searched among all active objects; the rest is a path below
		// it. "MenuCanvas/Menu/Play" finds "MenuCanvas" and then its child path "Menu/Play".
		string[] names = path.Split('/', 2);
		GameObject first = GameObject.Find(names[0]);
		Transform t = first == null ? null : names.Length > 1 ? first.transform.Find(names[1]) : first.transform;
		// Transform.Find can return an inactive child, so the active check is needed; a press on a
		// hidden page fails here.
		if (t == null || !t.gameObject.activeInHierarchy) {
			throw new ArgumentException("no active object at " + path);
		}
		return t;
	}

	/// <summary>A button: the public method of the active component, given the argument if it takes one.</summary>
	static void Call(string target, string arg)
	{
		string[] names = target.Split('.');
		// Only active objects are searched and the first component with that short type name wins.
		// The Store and Shop pages both hold a StoreHandler, so the one called is the one on the
		// page that is showing.
		MonoBehaviour component = names.Length != 2 ? null : Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == names[0]);
		if (component == null) {
			throw new ArgumentException("no active " + names[0]);
		}
		// Overloads are tried in the order reflection returns them: a method without parameters is
		// used only when no argument was given, and one with one parameter only when one was.
		foreach (MethodInfo m in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).Where(m => m.Name == names[1])) {
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0 && arg == null) {
				m.Invoke(component, null);
				return;
			}
			if (ps.Length == 1 && arg != null) {
				Type type = ps[0].ParameterType;
				// An enum parameter takes a member name or a number that Enum.TryParse accepts.
				if (type.IsEnum && Enum.TryParse(type, arg, out object e)) {
					m.Invoke(component, new[] { e });
					return;
				}
				// A string parameter takes any argument; any other type needs an argument that
				// parses as an int and is then converted, so "3" reaches a float parameter as 3,
				// while "2.5" matches nothing.
				if (!type.IsEnum && (type == typeof(string) || int.TryParse(arg, out _))) {
					m.Invoke(component, new[] { Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) });
					return;
				}
			}
		}
		// Reached when no overload fits the argument, or when the type has no such public method.
		throw new ArgumentException("no method " + target + (arg == null ? "" : " taking " + arg));
	}

	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is set before SetActive, so an object created under an inactive root stays
		// asleep until that root is activated.
		go.transform.parent = parent == null ? null : parent.transform;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>Sets a private serialized field, as the scene file would.</summary>
	static void Set(object target, string field, object value)
	{
		// GetField sees only fields declared on the target's own type, so a private field of a
		// base class, or a misspelt name, gives null and a NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static GameObject Page(string name, GameObject parent, params string[] buttons)
	{
		// A page starts inactive, so its MenuPageAnimation wakes only when the page is shown.
		GameObject page = Obj(name, parent, false);
		MenuPageAnimation anim = page.AddComponent<MenuPageAnimation>();
		anim.obj_CenterFade = page.AddComponent<CanvasGroup>();
		anim.Title = Obj(name + "Title", page);
		anim.TopMoveObjs = new[] { Obj(name + "Top", page) };
		// Every button name becomes a child, but only the first three move with the page: on the
		// Menu page that is Play, Settings and Store, and the other nine are still there for
		// Button and press.
		anim.BottomMoveObjs = buttons.Select(b => Obj(b, page)).ToArray().Take(3).ToArray();
		return page;
	}

	static GameObject Button(GameObject page, string name)
	{
		// Looks only among the page's direct children, so the name must be one of those given to
		// Page.
		return page.transform.Find(name).gameObject;
	}

	static void BuildPlugins()
	{
		// The root is built inactive and switched on last, so every field is wired before any
		// Awake or OnEnable in the tree runs.
		GameObject root = Obj("Plugins", null, false);
		AdsManager ads = root.AddComponent<AdsManager>();
		string[] ids = { "unlock_levels", "unlock_cars", "unlock_all", "coins_1", "coins_2", "coins_3", "coins_4", "coins_5", "remove_ads", "discount" };
		// Ten products; a purchase picks its id by index in this array, for example index 8 is
		// remove_ads.
		ads.productIds = ids.Select(id => new ProductId { id = id }).ToArray();
		// These lists exist because AddComponent gives a null public List field an empty list, so
		// AddRange does not meet null.
		ads.rateLevels.AddRange(new[] { 3, 6, 9 });
		ads.shareLevels.AddRange(new[] { 4, 8 });
		root.AddComponent<MyAdsManager>();
		root.AddComponent<BtnAct_AdsRelated>();
		root.AddComponent<Purchaser>();
		root.AddComponent<PlayGameServicesHandler>();
		root.AddComponent<FacebookHandler>();
		root.AddComponent<SocialButtonEvents>();
		SoundsHandler sounds = root.AddComponent<SoundsHandler>();
		// The two audio sources are private fields, so they are set through reflection.
		Set(sounds, "_BGSoundsource", root.AddComponent<AudioSource>());
		Set(sounds, "_EffectsSoundssource", root.AddComponent<AudioSource>());
		sounds._BGSounds = new[] { new AudioClip("MenuMusic"), new AudioClip("DesertMusic"), new AudioClip("SnowMusic") };
		sounds._ButtonSound = new AudioClip("Click");
		sounds._LFSound = new AudioClip("LevelFail");
		sounds._LCSound = new AudioClip("LevelComplete");
		sounds._Blast = new AudioClip("Blast");
		root.AddComponent<AchievementHandler>();
		root.AddComponent<FirebaseAnalyticsHandler>();
		GameObject menuAd = Obj("MenuAd", root);
		menuAd.AddComponent<MenuAdHandler>().menuAdBg = menuAd.AddComponent<Image>();
		// Marks the root as kept before it is activated, so scene loads never destroy it.
		Object.DontDestroyOnLoad(root);
		root.SetActive(true);
	}

	static void BuildMenuScene()
	{
		// Same pattern as the plug-in object: inactive while it is wired, then activated in one
		// step at the end.
		GameObject root = Obj("MenuCanvas", null, false);
		MenuHandler menu = Obj("MenuHandler", root).AddComponent<MenuHandler>();

		GameObject top = Obj("TopBar", root);
		Text coins = Label("Coins", top);
		coins.gameObject.AddComponent<UpdateCoinCount>()._CoinText = coins;
		menu.obj_StorePlus = Obj("StorePlus", top);
		menu.btn_WatchVideo = Obj("WatchVideo", top);

		menu.obj_Menu = Page("Menu", root, "Play", "Settings", "Store", "Shop", "SignIn", "LB", "Ach", "MG", "Rate", "RemoveAds", "UnlockAll", "Free500");
		menu.obj_Menu.GetComponent<MenuPageAnimation>().btn_Play = Button(menu.obj_Menu, "Play");
		menu.txt_SignIn = Label("SignInLabel", Button(menu.obj_Menu, "SignIn"));
		menu.btn_Rate = Button(menu.obj_Menu, "Rate");
		menu.adsfree = Button(menu.obj_Menu, "RemoveAds");
		menu.menuunlockall = Button(menu.obj_Menu, "UnlockAll");

		menu.obj_LS = Page("LevelSelection", root, "LSBack", "Lvls", "LSShop", "UnlockLevels");
		menu.btn_UnlockLevel_LS = Button(menu.obj_LS, "UnlockLevels");
		GameObject content = Obj("LevelContent", menu.obj_LS);
		menu.obj_LevelContent = content.transform;
		// One entry per level, Lvl1 to LvlN for N = StaticVariables.iTotalLevels, each with a
		// number label and an Unlocked child.
		for (int i = 1; i <= StaticVariables.iTotalLevels; i++) {
			GameObject level = Obj("Lvl" + i, content);
			level.AddComponent<Image>();
			LSLevelDetails details = level.AddComponent<LSLevelDetails>();
			details.obj_Unlocked = Obj("Unlocked", level);
			details.obj_Unlocked.AddComponent<ButtonClickAnimation>();
			details.txt_LvlNo = Label("Lvl" + i + "No", level);
		}

		// The car models sit under a display parent that starts hidden.
		GameObject display = Obj("CarsDisplay", root, false);
		menu.obj_CS = Page("CarSelection", root, "CSBack", "CSShop", "UpgradeAll", "FreeCash");
		menu.btn_UpgradeAll_CS = Button(menu.obj_CS, "UpgradeAll");
		CarSelectionHandler cars = menu.obj_CS.AddComponent<CarSelectionHandler>();
		cars._CarsParent = display;
		cars._Cars = carNames.Select(n => Obj(n + "Model", display)).ToArray();
		// Stats grow with the index i from 0 to 9: Rally (i = 6) gets health 0.72, speed 0.70,
		// chain 0.68, cost 6000 and 2 + 6 / 3 = 4 videos. Integer division gives 2 videos for i 0
		// to 2 and 5 for i = 9, and Rover costs 0.
		cars._carDetails = carNames.Select((n, i) => new CarDetails { _carName = n, _fHealthBar = 0.3f + 0.07f * i, _fSpeedBar = 0.25f + 0.075f * i, _fChainBar = 0.2f + 0.08f * i, CarCost = 1000 * i, VideoToWatch = 2 + i / 3 }).ToArray();
		cars._CarName = Label("CarName", menu.obj_CS);
		cars._HandlingBar = Obj("HandlingBar", menu.obj_CS).AddComponent<Image>();
		cars._SpeedBar = Obj("SpeedBar", menu.obj_CS).AddComponent<Image>();
		cars._ChainBar = Obj("ChainBar", menu.obj_CS).AddComponent<Image>();
		cars.obj_Next = Obj("Next", menu.obj_CS);
		cars.obj_Prev = Obj("Prev", menu.obj_CS);
		cars.obj_Lock = Obj("LockIcon", menu.obj_CS);
		cars.obj_Unlocked = Obj("UnlockedPanel", menu.obj_CS);
		Obj("CSPlay", cars.obj_Unlocked);
		cars.obj_Locked = Obj("LockedPanel", menu.obj_CS);
		cars.obj_BuyCars = Obj("BuyCarsPanel", cars.obj_Locked);
		cars.txt_BuyCost = Label("BuyCost", cars.obj_BuyCars);
		cars.txt_VideoCost = Label("VideoCost", cars.obj_BuyCars);
		cars.obj_BuyShare = Obj("BuySharePanel", cars.obj_Locked);
		Label("ShareText", cars.obj_BuyShare, "Share to unlock");

		menu.obj_Settings = Page("Settings", root, "SettingsBack", "Credits", "Promo", "Sound");
		menu._SoundTxt = Label("SoundLabel", Button(menu.obj_Settings, "Sound"));

		menu.obj_Store = Page("Store", root, "StoreBack", "StoreUnlockLevels", "StoreUpgradeAll", "StoreUnlockAll");
		menu.btn_UnlockLevel_Store = Button(menu.obj_Store, "StoreUnlockLevels");
		menu.btn_UpgradeAll_Store = Button(menu.obj_Store, "StoreUpgradeAll");
		menu.btn_UnlockAll = Button(menu.obj_Store, "StoreUnlockAll");
		// The Store and Shop pages each get their own StoreHandler, and each one is given only the
		// labels of its own page.
		StoreHandler store = menu.obj_Store.AddComponent<StoreHandler>();
		store.txt_UnlockLevels = Label("UnlockLevelsPrice", menu.btn_UnlockLevel_Store);
		store.txt_UpgradeComplete = Label("UpgradeAllPrice", menu.btn_UpgradeAll_Store);
		store.txt_UnlockAll = Label("UnlockAllPrice", menu.btn_UnlockAll);

		menu.obj_Shop = Page("Shop", root, "ShopBack", "Buy1", "Buy2", "Buy3", "Buy4", "Buy5", "ShopVideo");
		StoreHandler shop = menu.obj_Shop.AddComponent<StoreHandler>();
		// The price and coin labels are both children of the same Buy button: Buy1 holds Price1
		// and Coins1.
		Text[] prices = Enumerable.Range(1, 5).Select(i => Label("Price" + i, Button(menu.obj_Shop, "Buy" + i))).ToArray();
		Text[] amounts = Enumerable.Range(1, 5).Select(i => Label("Coins" + i, Button(menu.obj_Shop, "Buy" + i))).ToArray();
		shop.txt_Buy1 = prices[0]; shop.txt_Buy2 = prices[1]; shop.txt_Buy3 = prices[2]; shop.txt_Buy4 = prices[3]; shop.txt_Buy5 = prices[4];
		shop.txt_Coin1 = amounts[0]; shop.txt_Coin2 = amounts[1]; shop.txt_Coin3 = amounts[2]; shop.txt_Coin4 = amounts[3]; shop.txt_Coin5 = amounts[4];
		shop.txt_VideoCoins = Label("VideoCoins", Button(menu.obj_Shop, "ShopVideo"));

		menu.obj_Credits = Page("Credits", root, "CreditsBack");
		Label("CreditsText", menu.obj_Credits, "Made with the chain");

		menu.obj_FreeCash = Page("FreeCash", root, "FB", "Tweet", "Insta", "YouTube", "Video", "Close");
		menu.obj_BtnFB = Button(menu.obj_FreeCash, "FB");
		menu.obj_BtnTweet = Button(menu.obj_FreeCash, "Tweet");
		menu.obj_BtnInsta = Button(menu.obj_FreeCash, "Insta");
		menu.obj_BtnYoutube = Button(menu.obj_FreeCash, "YouTube");

		menu.obj_Discount = Obj("Discount", root, false);
		menu.previousamount = Label("PreviousPrice", menu.obj_Discount);
		menu.newamount = Label("DiscountPrice", menu.obj_Discount);
		root.SetActive(true);
	}

	static void BuildGameScene(System.Collections.Generic.List<int> levelNumbers)
	{
		// The same inactive-root pattern: the scene's scripts wake together when the root is
		// activated at the end.
		GameObject root = Obj("GameScene", null, false);
		Obj("MainCamera", root).AddComponent<RCC_Camera>();

		LevelManager manager = Obj("LevelManager", root).AddComponent<LevelManager>();
		// One inactive Fireworks object is shared by every level's EndPointScript.
		GameObject fireworks = Obj("Fireworks", root, false);
		// One inactive level object per number, in list order, so _Levels[0] is the first number
		// in the theme's list.
		manager._Levels = levelNumbers.Select(n => BuildLevel(n, root, fireworks)).ToArray();
		manager.obj_GameManager = Obj("GameManager", root, false);
		GameController game = manager.obj_GameManager.AddComponent<GameController>();
		game.obj_CoinParticle = Obj("CoinParticle", root, false);
		// Ten inactive cars, Car1 to Car10, so _cars[i] lines up with carNames[i] in the menu.
		game._cars = Enumerable.Range(1, 10).Select(n => BuildCar(n, root)).ToArray();

		GameObject ui = Obj("UI", root);
		UIHandler handler = ui.AddComponent<UIHandler>();
		ui.AddComponent<GameTimerHandler>();
		Text coins = Label("Coins", ui);
		coins.gameObject.AddComponent<UpdateCoinCount>()._CoinText = coins;

		handler.obj_LC = Obj("LevelComplete", ui, false);
		LevelCompleteAnimation complete = handler.obj_LC.AddComponent<LevelCompleteAnimation>();
		complete.obj_CenterFade = handler.obj_LC.AddComponent<CanvasGroup>();
		complete.Title = Obj("LCTitle", handler.obj_LC);
		complete.BottomMoveObjs = new[] { Obj("LCRetry", handler.obj_LC), Obj("LCHome", handler.obj_LC), Obj("LCUnlockAll", handler.obj_LC) };
		complete.btn_Play = Obj("LCNext", handler.obj_LC);
		complete.btn_Rewards = Obj("LC2X", handler.obj_LC);
		complete.txt_TimeVal = Label("LCTime", handler.obj_LC);
		complete.txt_RewardsVal = Label("LCRewards", handler.obj_LC);

		handler.obj_LF = Obj("LevelFail", ui, false);
		LevelFailAnimation fail = handler.obj_LF.AddComponent<LevelFailAnimation>();
		fail.obj_CenterFade = handler.obj_LF.AddComponent<CanvasGroup>();
		fail.Title = Obj("LFTitle", handler.obj_LF);
		fail.BottomMoveObjs = new[] { Obj("LFHome", handler.obj_LF), Obj("LFUnlockAll", handler.obj_LF) };
		fail.btn_Play = Obj("LFRetry", handler.obj_LF);
		fail.txt_TimeVal = Label("LFTime", handler.obj_LF);
		fail.txt_RewardsVal = Label("LFRewards", handler.obj_LF);
		// The third Level Complete button and the second Level Fail button are the two unlock-all
		// buttons.
		handler.unlockall = new[] { complete.BottomMoveObjs[2], fail.BottomMoveObjs[1] };

		handler.obj_Pause = Obj("Pause", ui, false);
		handler._SoundTxt = Label("PauseSoundLabel", handler.obj_Pause);
		handler.obj_Instruction = Obj("Instruction", ui, false);
		Label("InstructionText", handler.obj_Instruction, "Drive both cars to the end; keep the chain whole.");
		handler.obj_RetriveLevel = Obj("RetriveLevel", ui, false);
		Label("RetriveText", handler.obj_RetriveLevel, "Watch a video to go on from the checkpoint?");
		handler._cointoAddParent = Obj("CoinPopup", ui, false);
		handler._cointoAdd = Label("CoinToAdd", handler._cointoAddParent);
		root.SetActive(true);
	}

	static GameObject BuildLevel(int number, GameObject parent, GameObject fireworks)
	{
		GameObject level = Obj("Level" + number, parent, false);
		LevelData data = level.AddComponent<LevelData>();
		data._PlayerPos = Obj("StartPoint", level).transform;
		data._navContainer = Obj("Waypoints", level).AddComponent<RCC_AIWaypointsContainer>();
		for (int i = 1; i <= 3; i++) {
			GameObject coin = Obj("Coin" + i, level);
			coin.tag = "Coin";
			// Coins at z = 40, 80 and 120, the checkpoint at 150 and the end at 300 lie along one
			// line, in the order a car meets them.
			coin.transform.position = new Vector3(0, 1, 40 * i);
			coin.AddComponent<Collider>();
			coin.AddComponent<RotateObject>();
		}
		GameObject checkPoint = Obj("CheckPoint", level);
		checkPoint.tag = "CheckPoint";
		checkPoint.transform.position = new Vector3(3, 0.5f, 150);
		checkPoint.AddComponent<Collider>();
		GameObject end = Obj("EndPoint", level);
		end.tag = "EndPoint";
		end.transform.position = new Vector3(0, 0, 300);
		end.AddComponent<Collider>();
		EndPointScript endScript = end.AddComponent<EndPointScript>();
		endScript._FireWorksPrefab = fireworks;
		endScript.blastobj = Obj("BlastPoints", end).transform;
		for (int i = 1; i <= 3; i++) {
			// Blast points at local x = 4i - 8, so -4, 0 and 4, five units above the end point.
			Obj("Blast" + i, endScript.blastobj.gameObject).transform.localPosition = new Vector3(4 * i - 8, 5, 0);
		}
		return level;
	}

	static GameObject BuildCar(int number, GameObject parent)
	{
		GameObject car = Obj("Car" + number, parent, false);
		foreach (string part in new[] { "Player", "CarAI" }) {
			GameObject body = Obj(part, car);
			// Each car has a player body at z = 0 and an AI body 12 units ahead of it.
			body.transform.localPosition = new Vector3(0, 0, part == "Player" ? 0 : 12);
			CarController controller = body.AddComponent<CarController>();
			// This flag is what the trigger command uses to pick the player body.
			controller.isAICar = part == "CarAI";
			controller.obj_FireEffects = Obj("Fire", body, false);
			body.AddComponent<RCC_CarControllerV3>();
			body.AddComponent<Rigidbody>();
			if (controller.isAICar) {
				body.AddComponent<RCC_AICarController>();
			} else {
				// Only the player body gets a camera rig.
				Obj("CameraRig", body).AddComponent<CameraRotationScripts>();
			}
		}
		GameObject chain = Obj("Chain", car);
		// The break command reaches this object, the first active JointBrokenScript, and the four
		// joint links are its children.
		chain.AddComponent<JointBrokenScript>();
		for (int i = 1; i <= 4; i++) {
			GameObject link = Obj("Link" + i, chain);
			link.AddComponent<Rigidbody>();
			link.AddComponent<CharacterJoint>();
		}
		return car;
	}
}
