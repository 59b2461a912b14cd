// The host's part, not the game's: the build's scenes laid out in code as the editor would have laid
// them out, with blank placeholders for art (a renderer, and a collider where a tap must hit it).
// The camera sees x from -6.4 to 6.4 and y from -3.6 to 3.6; a lower z lies in front.
using UnityEngine;

/// <summary>
/// Each layout method is run by Engine.Load after it removes the previous scene's root objects that
/// are not kept. Every object made here joins Engine.scene at once through the GameObject
/// constructor, and Engine.Prefab then takes whole trees back out, so they appear only when a
/// script instantiates them.
/// </summary>
public static class Scenes {
	// Build order: 0 the menu, 1 to 5 the levels, 6 the credits.
	public static void Register() {
		// Clearing lets Register run again without duplicate entries. The order of the Add calls
		// is the build index that Application.LoadLevel(int) uses, and LoadLevel(string) takes the
		// first entry with a matching name.
		Engine.scenes.Clear();
		Engine.scenes.Add(("Menu", Menu));
		// Only this level gets the tutorial. The other four start their managers at once.
		Engine.scenes.Add(("01Breakfast", () => Level(true)));
		foreach (string name in new[] { "02Lunch", "03Snack", "04Dinner", "05Supper" }) Engine.scenes.Add((name, () => Level(false)));
		Engine.scenes.Add(("Credits", Credits));
	}

	/// <summary>
	/// The parent is set before localPosition, so the parent setter's kept world position is
	/// overwritten and x, y, z become offsets from the parent. For example, ButMusic at (-4, 1, -2)
	/// under ScreenSettings at (0, 0, 1) lands at world (-4, 1, -1).
	/// </summary>
	static GameObject Obj(string name, string tag, float x, float y, float z, GameObject parent = null) {
		var obj = new GameObject(name);
		obj.tag = tag;
		if (parent) obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// The Renderer is what makes Engine.Describe list the object. With visible false, the object
	/// exists and can be found but is not listed until its renderer is enabled.
	/// </summary>
	static GameObject Shown(string name, string tag, float x, float y, float z, GameObject parent = null, bool visible = true) {
		GameObject obj = Obj(name, tag, x, y, z, parent);
		obj.AddComponent<Renderer>().enabled = visible;
		return obj;
	}

	/// <summary>
	/// The default 1 by 1 collider makes the object a Physics.Raycast target and marks it with * in
	/// Engine.Describe.
	/// </summary>
	static GameObject Button(string name, string tag, float x, float y, float z, GameObject parent = null) {
		GameObject obj = Shown(name, tag, x, y, z, parent);
		obj.AddComponent<Collider>();
		return obj;
	}

	/// <summary>
	/// Engine.Describe prints a text only when it is not empty, so a text made with the default ""
	/// stays silent until a script fills it.
	/// </summary>
	static TextMesh Text(string name, float x, float y, float z, GameObject parent, string text = "") {
		TextMesh mesh = Shown(name, "Untagged", x, y, z, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static AudioClip Clip(string name, float seconds) { return new AudioClip(name, seconds); }

	static void Menu() {
		// The camera sits at z -10. Host taps go through WorldToScreenPoint, and the ray starts at
		// the camera's z and takes the lowest z collider it covers, so a lower z wins where
		// buttons overlap.
		GameObject camera = Obj("Main Camera", "MainCamera", 0, 0, -10);
		camera.AddComponent<Camera>();
		MenuButtons menu = camera.AddComponent<MenuButtons>();
		menu.ButtonPlay = Button("Play", "Play", 0, 0.5f, 0);
		menu.ButtonSettings = Button("Settings", "Settings", 0, -1, 0);
		// At z 1 the panel lies behind its own buttons, which sit at world z -1.
		menu.ScreenSettings = Shown("ScreenSettings", "ScreenSettings", 0, 0, 1);
		Button("ButMusic", "ButMusic", -4, 1, -2, menu.ScreenSettings);
		Button("ButSound", "ButSound", -4, -1, -2, menu.ScreenSettings);
		menu.ButtonRanking = Button("Ranking", "Ranking", 4, 1, -2, menu.ScreenSettings);
		menu.ButtonCredits = Button("Credits", "Credits", 4, -1, -2, menu.ScreenSettings);
		Button("Cancel", "Cancel", 0, -3, -2, menu.ScreenSettings);
		Button("Tutorial", "Tutorial", 0, 2.5f, -2, menu.ScreenSettings);
		// Deactivating the parent after its buttons exist hides all of them, since
		// activeInHierarchy follows the parent chain.
		menu.ScreenSettings.SetActive(false);
		// The menu's copy of the tutorial gets a null popUpStartGame, and the whole tree becomes a
		// prefab.
		menu.ScreenTutorial = Engine.Prefab(Tutorial(null));

		menu.musicGO = Obj("Music", "Music", 0, 0, 0);
		// Only the music source loops, so its isPlaying stays true past the 60 second clips.
		menu.musicGO.AddComponent<AudioSource>().loop = true;
		Music music = menu.musicGO.AddComponent<Music>();
		music.musicSlow = Clip("musicSlow", 60);
		music.musicMid = Clip("musicMid", 60);
		music.musicFast = Clip("musicFast", 60);
		music.hey = Clip("hey", 1);
		// It is taken out of the scene only after its components are set, so Instantiate copies
		// them with their clip fields.
		Engine.Prefab(menu.musicGO);
		menu.soundGO = Obj("Sound", "Sound", 0, 0, 0);
		menu.soundGO.AddComponent<AudioSource>();
		Sounds sounds = menu.soundGO.AddComponent<Sounds>();
		// The 0.2 second lengths count only for isPlaying after Play. PlayOneShot just records the
		// name.
		sounds.pressButton = Clip("pressButton", 0.2f);
		sounds.hitHand = Clip("hitHand", 0.2f);
		sounds.eatFood = Clip("eatFood", 0.2f);
		sounds.powerUp = Clip("powerUp", 0.2f);
		sounds.timerOn = Clip("timerOn", 0.2f);
		sounds.putCutlery = Clip("putCutlery", 0.2f);
		sounds.lostGame = Clip("lostGame", 0.2f);
		sounds.deactivateFood = Clip("deactivateFood", 0.2f);
		Engine.Prefab(menu.soundGO);

		// Inside the exit prompt, ButCoverFood quits and ButTimer closes it.
		menu.popUpExitGame = Shown("PopUpExit", "Untagged", 0, 0, -5);
		// At local z -1 under a root at -5, both buttons sit at world z -6, in front of every
		// other menu collider.
		Button("Quit", "ButCoverFood", -1.5f, -1, -1, menu.popUpExitGame);
		Button("Close", "ButTimer", 1.5f, -1, -1, menu.popUpExitGame);
		Engine.Prefab(menu.popUpExitGame);
		// Inside the ranking pop-up, ButSuperGlove closes it.
		menu.popUpTopScore = Shown("PopUpRanking", "Untagged", 0, 0, -5);
		// The texts are children of the pop-up, so Instantiate points the copy's level and score
		// fields at the copy's own texts.
		TopScore top = menu.popUpTopScore.AddComponent<TopScore>();
		top.level = Text("RankingTitle", 0, 2, -1, menu.popUpTopScore, "Ranking");
		top.score = Text("RankingScores", 0, 0, -1, menu.popUpTopScore);
		Button("Close", "ButSuperGlove", 3, -2.5f, -1, menu.popUpTopScore);
		Engine.Prefab(menu.popUpTopScore);
	}

	// Four steps, the first shown, and the button that moves on.
	static GameObject Tutorial(GameObject startGame) {
		// The root is at y 1, so the steps sit at world y 1 and the Ok button at world y -2.
		GameObject root = Obj("PopUpTutorial", "Untagged", 0, 1, -5);
		PopUpTutorialScript tutorial = root.AddComponent<PopUpTutorialScript>();
		tutorial.popUpStartGame = startGame;
		var steps = new GameObject[4];
		for (int i = 0; i < steps.Length; i++) {
			steps[i] = Shown("Tutorial" + (i + 1), "Untagged", 0, 0, 0, root);
			// Only the first step starts active. The other three are present but inactive until a
			// script activates them.
			steps[i].SetActive(i == 0);
		}
		tutorial.popUpTutorial1 = steps[0];
		tutorial.popUpTutorial2 = steps[1];
		tutorial.popUpTutorial3 = steps[2];
		tutorial.popUpTutorial4 = steps[3];
		Button("Ok", "ButOk", 0, -3, -1, root);
		return root;
	}

	static void Level(bool tutorial) {
		GameObject camera = Obj("Main Camera", "MainCamera", 0, 0, -10);
		camera.AddComponent<Camera>();
		TapThings tap = camera.AddComponent<TapThings>();
		// Engine.Prefab returns the tree it removed, so each field holds the prefab itself.
		tap.guanteMama = Engine.Prefab(Shown("Glove", "Untagged", 0, 0, -8));
		tap.superGlove = Engine.Prefab(Shown("SuperGloveHit", "Untagged", 0, 0, -8));
		PauseScriptButtons pause = camera.AddComponent<PauseScriptButtons>();

		// The Singleton object stays in the scene. Its scoreManager and levelManager are prefabs
		// held in its fields.
		Singleton singleton = Obj("Singleton", "Untagged", 0, 0, 0).AddComponent<Singleton>();
		singleton.scoreManager = Shown("ScoreManager", "ScoreManager", 0, 0, 0);
		ScoreObject score = singleton.scoreManager.AddComponent<ScoreObject>();
		score.scoreText = singleton.scoreManager.AddComponent<TextMesh>();
		// The offset is set before Prefab, so copies carry it through the member-wise clone.
		score.offset = new Vector3(0.1f, 0.93f, -8);
		Engine.Prefab(singleton.scoreManager);
		singleton.levelManager = Engine.Prefab(Obj("LevelManager", "LevelManager", 0, 0, 0));
		// The component is added after the object left the scene, yet it is still part of the
		// prefab and is copied with it.
		singleton.levelManager.AddComponent<LevelManager>();

		Button("Pause", "Pause", 0, 0, -8).AddComponent<PositionOnScreen>().offset = new Vector3(0.95f, 0.92f, -8);
		// Buttons at local z -0.5 under z -9 sit at world -9.5, in front of the Pause button at -8
		// when the screen is shown.
		pause.ScreenPause = Shown("ScreenPause", "Untagged", 0, 0, -9);
		Button("Cancel", "Cancel", -3, 1, -0.5f, pause.ScreenPause);
		Button("Retry", "Retry", 0, 1, -0.5f, pause.ScreenPause);
		Button("Menu", "Menu", 3, 1, -0.5f, pause.ScreenPause);
		Button("ButMusic", "ButMusic", -1.5f, -1, -0.5f, pause.ScreenPause);
		Button("ButSound", "ButSound", 1.5f, -1, -0.5f, pause.ScreenPause);
		pause.ScreenPause.SetActive(false);
		Obj("FrictionHands", "FrictionHands", 0, 0, 0).AddComponent<FrictionHands>();

		// The level's managers, started by the tutorial in 01Breakfast.
		GameObject start = Obj("PopUpStartGame", "Untagged", 0, 0, 0);
		// The four managers are children of start, so while start is inactive their scripts do not
		// run and Find does not see them.
		Foods(start);
		Hands(start);
		Cutlery(start);
		PowerUps(start);
		if (tutorial) {
			// The tutorial root is a scene object, not a child of start, so it stays active and
			// holds start in popUpStartGame.
			Tutorial(start);
			start.SetActive(false);
		}
	}

	static void Foods(GameObject start) {
		FoodManager food = Obj("FoodManager", "FoodManager", 0, 0, 0, start).AddComponent<FoodManager>();
		food.foodPosAppear = new Transform[10];
		for (int i = 0; i < food.foodPosAppear.Length; i++)
			food.foodPosAppear[i] = Obj("FoodSpot" + (i + 1), "Untagged", -2.3f + i % 5, i < 5 ? 0.6f : -0.8f, 0, food.gameObject).transform;
		string[] foods = { "Toast", "Egg", "Coffee", "Juice", "Fruit" };
		food.foodPrefabs = new GameObject[foods.Length];
		// Food prefabs are tagged Food and start with their renderers off, so a copy is not listed
		// until its renderer is enabled.
		for (int i = 0; i < foods.Length; i++) food.foodPrefabs[i] = Engine.Prefab(Shown(foods[i], "Food", 0, 0, 0, null, false));
		food.particle = Engine.Prefab(Shown("Smoke", "Untagged", 0, 0, 0));

		GameObject lost = Shown("PopUpLost", "Untagged", 0, 0, -9);
		LostGame lostGame = lost.AddComponent<LostGame>();
		lostGame.textLevel = Text("LostTitle", 0, 2, -0.5f, lost, "Game over");
		lostGame.textFinalScore = Text("FinalScore", 0, 1, -0.5f, lost);
		lostGame.newTopScore = Text("NewTopScore", 0, 0, -0.5f, lost, "New top score!");
		// The new top score text exists but stays unlisted until its renderer is enabled.
		lostGame.newTopScore.renderer.enabled = false;
		Button("Retry", "Retry", -2, -2, -0.5f, lost);
		Button("Menu", "Menu", 2, -2, -0.5f, lost);
		// The pop-up is built in the scene and then removed as a whole, child buttons included.
		food.lostGame = Engine.Prefab(lost);

		GameObject next = Shown("PopUpNextLevel", "Untagged", 0, 0, -9);
		next.AddComponent<PopUpNextLevel>().textInfo = Text("LevelInfo", 0, 1, -0.5f, next);
		Button("Continue", "Continue", 0, -2, -0.5f, next);
		food.popUpNextLevel = Engine.Prefab(next);
		food.gamePerfect = Engine.Prefab(Shown("Perfect", "Untagged", 0, 2.5f, -9));
	}

	static void Hands(GameObject start) {
		HandsManager hands = Obj("HandsManager", "HandsManager", 0, 0, 0, start).AddComponent<HandsManager>();
		hands.tAppear1 = 2;
		// The values are x, y pairs for six slots. i = 0 gives HandSlot1 at (-5.5, 1.5), and i =
		// 10 gives HandSlot6 at (1, -3.2), all at z -3.
		float[] slots = { -5.5f, 1.5f, -5.5f, -2, 5.5f, 1.5f, 5.5f, -2, -2, 3, 1, -3.2f };
		for (int i = 0; i < slots.Length; i += 2)
			hands.handsPosAvailable.Add(Obj("HandSlot" + (i / 2 + 1), "Untagged", slots[i], slots[i + 1], -3, hands.gameObject).transform);
		// ToArray copies the list, so later changes to handsPosAvailable do not reach the hands'
		// posHands.
		Transform[] posHands = hands.handsPosAvailable.ToArray();
		// Lives and score per hand are (1, 10), (1, 10), (2, 20) and (3, 30), in this array order.
		hands.handsPrefab = new[] { Hand("HandMen", 1, 10, posHands), Hand("HandWomen", 1, 10, posHands), Hand("HandYeso", 2, 20, posHands), Hand("HandMotoquero", 3, 30, posHands) };
		// The extra components and children go onto the hand objects before they become prefabs at
		// the loop below.
		HandYeso yeso = hands.handsPrefab[2].AddComponent<HandYeso>();
		yeso.yesoIntacto = Shown("YesoIntacto", "Untagged", 0, 0, 0, hands.handsPrefab[2]);
		yeso.yesoRoto = Shown("YesoRoto", "Untagged", 0, 0, 0, hands.handsPrefab[2], false);
		HandMotoquero motoquero = hands.handsPrefab[3].AddComponent<HandMotoquero>();
		motoquero.curita1 = Shown("Curita1", "Untagged", 0, 0, 0, hands.handsPrefab[3], false);
		motoquero.curita2 = Shown("Curita2", "Untagged", 0, 0, 0, hands.handsPrefab[3], false);
		motoquero.curita3 = Shown("Curita3", "Untagged", 0, 0, 0, hands.handsPrefab[3], false);
		foreach (GameObject prefab in hands.handsPrefab) Engine.Prefab(prefab);
	}

	static GameObject Hand(string name, int lives, int score, Transform[] posHands) {
		// The Hands tag is what FrictionHands searches for, so every active copy of these prefabs
		// receives OnFriction.
		GameObject hand = Button(name, "Hands", 0, 0, -3);
		MovingHands moving = hand.AddComponent<MovingHands>();
		moving.speedGO = 0.3f;
		moving.speedBack = -0.5f;
		moving.handLives = lives;
		moving.handScore = score;
		moving.posHands = posHands;
		return hand;
	}

	static void Cutlery(GameObject start) {
		InsertCutlery cutlery = Obj("InsertCutlery", "InsertCutlery", 0, -2.2f, 0, start).AddComponent<InsertCutlery>();
		cutlery.timer = 6;
		string[] pieces = { "Plate", "Fork", "Knife", "Spoon", "Cup" };
		// The five pieces sit at local x -4, -2, 0, 2 and 4, that is world y -2.2 under
		// InsertCutlery, and all start inactive.
		for (int i = 0; i < pieces.Length; i++) Shown(pieces[i], "Untagged", -4 + 2 * i, 0, 0, cutlery.gameObject).SetActive(false);
		cutlery.particles = Engine.Prefab(Shown("Sparkle", "Untagged", 0, 0, 0));
	}

	static void PowerUps(GameObject start) {
		PowerUpsManager powerUps = Obj("PowerUpsManager", "Untagged", 0, 0, 0, start).AddComponent<PowerUpsManager>();
		// Both power-up buttons share the spot (-5, 2.5, -8). Their tags are the same ones the
		// menu pop-ups use for their buttons.
		powerUps.superGloveBut = Engine.Prefab(Button("SuperGlove", "ButSuperGlove", -5, 2.5f, -8));
		powerUps.superGloveBut.AddComponent<RotatePowerUp>().rotationSpeed = 10;
		powerUps.timerBut = Engine.Prefab(Button("Timer", "ButTimer", -5, 2.5f, -8));
		powerUps.timerBut.AddComponent<RotatePowerUp>().rotationSpeed = 10;
		powerUps.particle = Engine.Prefab(Shown("Cloud", "Untagged", 0, 0, 0));
	}

	static void Credits() {
		GameObject camera = Obj("Main Camera", "MainCamera", 0, 0, -10);
		camera.AddComponent<Camera>();
		CreditsScript credits = camera.AddComponent<CreditsScript>();
		// The credits text has no parent. It is filled by CreditsScript.Start, one line per role.
		credits.creditsText = Text("CreditsText", 0, 0, 0, null);
		credits.roles = new[] { Role("Programming"), Role("Art"), Role("Music and sound") };
	}

	/// <summary>
	/// Each role gets one name, so CreditsScript writes lines such as "Art: (name)".
	/// </summary>
	static Role Role(string title) { return new Role { roleTitle = title, personName = new[] { "(name)" } }; }
}
