// The start: plays Unity's part for the game's scripts. It builds the scene, plays frames and
// does what a player and the game's other code would, printing what each step gives.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The tests build their scene with loadScene and drive heroes, the prompt and frames through these
/// same helpers.
/// </summary>
public static class example {
	
	public static readonly string[] heroPrefixes = { "warrior", "mage" };
	
	/// <summary>
	/// Builds the scene as Unity's loader would: serialized fields are set before Awake, and the
	/// first frame runs Start.
	/// </summary>
	public static void loadScene() {
		// The camera object is active from the start, so AddComponent wakes the Camera now and its
		// Awake sets Camera.main, which press reads.
		GameObject cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(480f, 320f, -10f);
		cam.AddComponent<Camera>();
		
		// As an inactive prefab its component is not woken; the menu field points at the prefab
		// itself, and Object.Instantiate remaps that field to each clone.
		GameObject prompt = prefab("rateApp");
		set(prompt.AddComponent<rateMyApp_menu>(), "menu", prompt);
		
		GameObject splash = prefab("splashEffect");
		tk2dSprite spr = splash.AddComponent<tk2dSprite>();
		// A sprite's id is its index here, so "criticalHit" is id 1, which the splash test expects
		// after ini with TYPE.criticalHit.
		spr.spriteNames = new string[] { "hit", "criticalHit" };
		set(splash.AddComponent<splashEffect_script>(), "spr", spr);
		
		GameObject managers = prefab("managers");
		managers.AddComponent<tween>();
		set(managers.AddComponent<rateManager>(), "rateMenu", prompt);
		dungeonManager dungeon = managers.AddComponent<dungeonManager>();
		set(dungeon, "heroPrefabs", Array.ConvertAll(heroPrefixes, p => prefab(p + "Hero")));
		set(dungeon, "splashEffect", splash);
		// The fields above are set while the object is inactive, so each Awake sees them.
		// dungeonManager's Awake registers the hero prefabs by name and builds the splash pool,
		// and rateManager's reads dontAskRate, so prefs must be set before this call.
		managers.SetActiveRecursively(true);
		Engine.Frame();
	}
	
	/// <summary>
	/// A prefab: a blank, inactive placeholder that never runs.
	/// </summary>
	static GameObject prefab(string name) {
		// A new GameObject starts active. Turned off before any component is added, its own
		// components never wake, and only its clones run.
		GameObject obj = new GameObject(name);
		obj.SetActiveRecursively(false);
		return obj;
	}
	
	/// <summary>
	/// Finds a non-public instance field of the component's runtime class by name; when there is
	/// none, GetField returns null and the call throws.
	/// </summary>
	static void set(Component c, string field, object value) {
		c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, value);
	}
	
	/// <summary>
	/// With deltaTime 1/64 the sums are exact, so frames(0.1f) plays 7 frames, for t = 0 to 6/64.
	/// </summary>
	public static void frames(float seconds) {
		for(float t = 0f; t < seconds; t += Time.deltaTime)
			Engine.Frame();
	}
	
	/// <summary>
	/// Games end one by one until the prompt comes, or twice the set number of games pass.
	/// </summary>
	public static GameObject gamesUntilPrompt() {
		// This allows six games at gamesToAsk 3. After remindLater leaves gameCounts at -1, as the
		// test expects, the prompt comes again on game 4. Null means none came.
		for(int game = 1; game <= 2 * rateManager.gamesToAsk; game++) {
			rateManager.use.gameEnded();
			GameObject menu = GameObject.Find("rateApp_menu");
			Console.WriteLine("game {0} ended: gameCounts {1}, prompt {2}", game, rateManager.use.gameCounts, menu != null);
			if(menu != null)
				return menu;
		}
		return null;
	}
	
	/// <summary>
	/// Lets the prompt start and come in, then presses one of its buttons and lets it close.
	/// </summary>
	public static void press(GameObject menu, string button) {
		// This frame runs the new prompt's Start, after which the test sees gamePaused go true;
		// the 7 frames after that bring the prompt in.
		Engine.Frame();
		frames(0.1f);
		Console.WriteLine("menu at x {0} (camera x {1})", menu.transform.position.x, Camera.main.transform.position.x);
		Console.WriteLine("press " + button);
		Messenger.CoBroadcast(button);
		frames(0.1f);
		// Main's own gamePaused listener stays registered, so it is left out; the other keys are
		// button events, which the test expects gone after an answer.
		Console.WriteLine("menu y {0}, prompt active {1}, listeners {2}; gameCounts {3}, dontAskMeAgain {4}, pref dontAskRate {5}",
		                  menu.transform.position.y, menu.active, Messenger.eventTable.Keys.Count(k => k != "gamePaused"),
		                  rateManager.use.gameCounts, rateManager.use.dontAskMeAgain, PlayerPrefs.GetInt("dontAskRate", 0));
	}
	
	public static heroRes newHero(string prefix) {
		return new heroRes(12.2f, 7.5f, 1.5f, 0.1f, prefix, 1, true);
	}
	
	public static int[] levels(heroRes hero) {
		return hero.skills.Values.Select(s => s.level).ToArray();
	}
	
	static void Main() {
		// PlayerPrefs persist in a file between runs, so clearing them starts each run as a new
		// player.
		PlayerPrefs.DeleteAll();
		Messenger.AddListener<bool>("gamePaused", paused => Console.WriteLine("gamePaused " + paused));
		loadScene();
		
		Console.WriteLine("== Game data");
		item_loot ring = res.items_loot["ringHealth"];
		Console.WriteLine("loot: {0} items; ringHealth: {1}, {2}, {3}, {4}", res.items_loot.Count, ring.nameID, ring.descriptionID, ring.loot_type, ring.type);
		string[] monster = res.monstersDescriptionsText_ENG["skeleton"];
		Console.WriteLine("monsters: {0}; skeleton: {1}, {2}", res.monstersDescriptionsText_ENG.Count, monster[0], monster[1]);
		Console.WriteLine("runes and scrolls: {0}", res.items_rune.Count);
		foreach(var rune in res.items_rune)
			Console.WriteLine("  {0}: {1}, {2}, {3}, {4}", rune.Key, rune.Value.nameID, rune.Value.descriptionID, rune.Value.type, rune.Value.sprID);
		
		Console.WriteLine("== Heroes");
		foreach(string prefix in heroPrefixes) {
			heroRes hero = newHero(prefix);
			Console.WriteLine("{0} ({1}): HP {2}, attack {3}, initiative {4}, crit {5}; instance {6}, scale {7}, active {8}", hero.nameID, hero.descriptionID,
			                  hero.stateHP, hero.stateAttack, hero.stateInitiative, hero.stateCrit, hero.heroObj.name, hero.heroObj.transform.localScale.x, hero.heroObj.active);
			foreach(skillRes s in hero.skills.Values)
				Console.WriteLine("  {0} {1}: val {2}, valModifier {3}, val2 {4}, valModifier2 {5}, chance {6}, cost {7}", s.skillID, s.skillName, s.val, s.valModifier, s.val2, s.valModifier2, s.chance, s.cost);
		}
		
		Console.WriteLine("== Loot quality");
		foreach(string id in new string[] { "ringHealth", "sword" })
			foreach(item_loot.QUALITY quality in Enum.GetValues(typeof(item_loot.QUALITY))) {
				// A fresh table is loaded for each quality, because setQUALITY changes durability
				// and damage in place.
				item_loot item = xmlParser.Instance.LoadLootInfo()[id];
				item.setQUALITY(quality);
				Console.WriteLine("{0} ({1}) {2}: durability {3}, damage {4}", id, item.loot_type, quality, item.durability, item.damageValue);
			}
		
		Console.WriteLine("== Skill levels");
		heroRes warrior = newHero("warrior");
		int level = 2;
		foreach(skillRes s in warrior.skills.Values)
			s.level = level++;
		warrior.saveSkills();
		Console.WriteLine("saved warrior: " + string.Join(", ", levels(warrior)));
		// A new hero shows level 1 for each skill until UpdateSkill reads the saved 2, 3, 4, 5.
		heroRes restored = newHero("warrior");
		Console.WriteLine("new warrior: " + string.Join(", ", levels(restored)));
		restored.UpdateSkill();
		Console.WriteLine("after UpdateSkill: " + string.Join(", ", levels(restored)));
		restored.skills[restored.skill_1_ID].level = 9;
		restored.skills[restored.skill_4_ID].level = 7;
		restored.saveSkills();
		Console.WriteLine("saved warrior: " + string.Join(", ", levels(restored)));
		heroRes further = newHero("warrior");
		// Only the fourth saved level is restored, so with 9 and 7 saved for skills 1 and 4 this
		// gives 1, 1, 1, 7.
		further.UpdateLastSkill();
		Console.WriteLine("new warrior after UpdateLastSkill: " + string.Join(", ", levels(further)));
		heroRes mage = newHero("mage");
		mage.UpdateSkill();
		Console.WriteLine("mage after UpdateSkill: " + string.Join(", ", levels(mage)));
		
		Console.WriteLine("== Rate prompt");
		press(gamesUntilPrompt(), "remindLater");
		press(gamesUntilPrompt(), "dontRate");
		Console.WriteLine("prompt again: {0}", gamesUntilPrompt() != null);
		Console.WriteLine("restart");
		// The new rateManager reads dontAskRate in Awake, so the decline outlasts a restart until
		// prefs are cleared.
		loadScene();
		Console.WriteLine("prompt after the restart: {0}", gamesUntilPrompt() != null);
		Console.WriteLine("new player");
		PlayerPrefs.DeleteAll();
		loadScene();
		press(gamesUntilPrompt(), "rateApp");
		
		Console.WriteLine("== Critical hit splash");
		GameObject first = null;
		for(int hit = 1; hit <= 2; hit++) {
			// Hit 1 clones the prefab from the empty pool; by hit 2 the finished splash is back in
			// the pool and is handed out again.
			GameObject splash = dungeonManager.use.splashEffectPool.Instantiate(new Vector3(400f, 300f, 0f));
			first = first ?? splash;
			splash.GetComponent<splashEffect_script>().ini(splashEffect_script.TYPE.criticalHit);
			tk2dSprite spr = splash.GetComponent<tk2dSprite>();
			Console.WriteLine("hit {0}: {1} at {2}, sprite id {3}, colour ({4}, {5}, {6}, {7}), scale {8:0.00}, same object as hit 1: {9}", hit, splash.name, splash.transform.position,
			                  spr.spriteId, spr.color.r, spr.color.g, spr.color.b, spr.color.a, spr.scale.x, splash == first);
			// 64 frames cap the wait at one second; the splash is expected to go inactive after
			// 0.8 to 0.85 s.
			for(int frame = 1; frame <= 64 && splash.active; frame++) {
				Engine.Frame();
				if(frame % 4 == 0 || !splash.active)
					Console.WriteLine("  {0:0.000} s: scale {1:0.00}, alpha {2:0.00}, active {3}", frame * Time.deltaTime, spr.scale.x, spr.color.a, splash.active);
			}
		}
	}
}
