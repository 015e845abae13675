/*
 * Runs the game's scripts in the scene example.loadScene builds, checking the data tables, heroes,
 * loot quality, saved skill levels, the rate prompt and the splash pool through the example's
 * helpers. xUnit makes a new instance per test, so each test gets fresh prefs and new managers.
 * Statics such as res, Messenger.eventTable and the engine's object list carry over between tests.
 * Time moves only by Engine.Frame, 1/64 s each, so timings are checked as frame counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts on clean prefs in the scene that the example loads.
/// </summary>
public class gameTests {
	
	/// <summary>
	/// Prefs are cleared before the scene loads because rateManager's Awake reads dontAskRate
	/// during loadScene.
	/// </summary>
	public gameTests() {
		PlayerPrefs.DeleteAll();
		example.loadScene();
	}
	
	//////////////////////////////////////////////////
	// Game data
	//////////////////////////////////////////////////
	[Fact]
	public void sceneLoadsTheGameTables() {
		item_loot ring = res.items_loot["ringHealth"];
		Assert.Equal("Ring of health", ring.nameID);
		Assert.Equal(item.LOOT_TYPE.loot, ring.loot_type);
		Assert.Equal(item_loot.TYPE.ringHealth_type, ring.type);
		Assert.Equal(item_loot.SALVAGE_TYPE.hearts, ring.salvage_type);
		Assert.Equal(new string[] { "Skeleton", "Old bones that still bite." }, res.monstersDescriptionsText_ENG["skeleton"]);
		Assert.Equal(7, res.items_rune.Count);
		item_rune ice = res.items_rune["ice_scroll"];
		Assert.IsType<general_scroll>(ice);
		Assert.Equal(new object[] { "Ice prison", "Freezes an enemy in place.", item_rune.TYPE.icePrison_type, "icons_ability/6" },
		             new object[] { ice.nameID, ice.descriptionID, ice.type, ice.sprID });
	}
	
	[Fact]
	public void heroComesFromItsPrefabAndData() {
		heroRes hero = example.newHero("mage");
		Assert.Equal(13, hero.stateHP);
		Assert.Equal(8, hero.stateAttack);
		Assert.Equal("Mage", hero.nameID);
		Assert.Equal("A scholar of fire and ice.", hero.descriptionID);
		// Assert.Equal compares the keys in order, so the skills dictionary must keep the data's
		// order.
		Assert.Equal(new string[] { "firebolt", "frostNova", "manaShield", "meteor" }, hero.skills.Keys);
		Assert.Equal("Frost nova", hero.skills["frostNova"].skillName);
		Assert.Equal("frostNova", hero.skills["frostNova"].skillID);
		Assert.Equal("Magehero", hero.heroObj.name);
		Assert.False(hero.heroObj.active);
		Assert.Equal(1.3f, hero.heroObj.transform.localScale.x);
		// no prefab; then a prefab but no data
		Assert.Throws<KeyNotFoundException>(() => example.newHero("rogue"));
		// The key is the prefix plus "Hero". The entry stays in res.heroes for later tests, since
		// loadScene only adds keys.
		res.heroes["rogueHero"] = new GameObject("rogueHero");
		Assert.Throws<KeyNotFoundException>(() => example.newHero("rogue"));
	}
	
	[Fact]
	public void lootItemScalesByQuality() {
		// Rows are indexed by the quality's int value, so the enum must run 0, 1, 2 in this row
		// order.
		int[][] expected = { new int[] { 5, 4 }, new int[] { 10, 8 }, new int[] { 20, 12 } };
		foreach(item_loot.QUALITY quality in Enum.GetValues(typeof(item_loot.QUALITY))) {
			item_loot ring = xmlParser.Instance.LoadLootInfo()["ringHealth"];
			ring.setQUALITY(quality);
			Assert.Equal(quality, ring.quality);
			Assert.Equal(expected[(int)quality], new int[] { ring.durability, ring.damageValue });
		}
		// other loot types keep their values
		item_loot sword = res.items_loot["sword"];
		sword.setQUALITY(item_loot.QUALITY.rare);
		Assert.Equal(item_loot.QUALITY.common, sword.quality);
		Assert.Equal(new int[] { 10, 5 }, new int[] { sword.durability, sword.damageValue });
	}
	
	[Fact]
	public void skillModifiersAreGivenOrCopiedFromTheBase() {
		skillRes cleave = example.newHero("warrior").skills["cleave"];
		Assert.Equal(new float[] { 4f, 2f }, new float[] { cleave.valModifier, cleave.valModifier2 });
		// With valMode 0, all four modifiers take the base values, even though valMode2 to
		// valMode4 are 9.
		skillRes plain = new skillRes("a", "b", "c", "d", 1f, 2f, 3f, 4f, 0f, 9f, 9f, 9f, 0.5f, 2);
		Assert.Equal(new float[] { 1f, 2f, 3f, 4f }, new float[] { plain.valModifier, plain.valModifier2, plain.valModifier3, plain.valModifier4 });
	}
	
	//////////////////////////////////////////////////
	// Skill levels
	//////////////////////////////////////////////////
	[Fact]
	public void skillLevelsAreSavedAndRestoredPerHero() {
		heroRes warrior = example.newHero("warrior");
		warrior.UpdateSkill();
		Assert.Equal(new int[] { 1, 1, 1, 1 }, example.levels(warrior));
		int level = 2;
		foreach(skillRes s in warrior.skills.Values)
			s.level = level++;
		warrior.saveSkills();
		heroRes restored = example.newHero("warrior");
		Assert.Equal(new int[] { 1, 1, 1, 1 }, example.levels(restored));
		restored.UpdateSkill();
		Assert.Equal(new int[] { 2, 3, 4, 5 }, example.levels(restored));
		restored.skills[restored.skill_1_ID].level = 9;
		restored.skills[restored.skill_4_ID].level = 7;
		restored.saveSkills();
		heroRes further = example.newHero("warrior");
		further.UpdateLastSkill();
		// Skill 1's saved 9 is not applied; UpdateLastSkill restores the fourth level only.
		Assert.Equal(new int[] { 1, 1, 1, 7 }, example.levels(further));
		heroRes mage = example.newHero("mage");
		mage.UpdateSkill();
		Assert.Equal(new int[] { 1, 1, 1, 1 }, example.levels(mage));
	}
	
	//////////////////////////////////////////////////
	// Rate prompt
	//////////////////////////////////////////////////
	[Fact]
	public void promptAnswersCloseIt() {
		bool paused = false;
		Messenger.AddListener<bool>("gamePaused", p => paused = p);
		GameObject menu = example.gamesUntilPrompt();
		// One frame runs the prompt's Start; by then the gamePaused listener has received true.
		Engine.Frame();
		Assert.True(paused);
		example.frames(0.1f);
		// After 7 more frames the prompt has come in to camera x + 320, which is 800 here.
		Assert.Equal(Camera.main.transform.position.x + 320f, menu.transform.position.x);
		Messenger.CoBroadcast("remindLater");
		example.frames(0.1f);
		Assert.Equal(600f, menu.transform.position.y);
		Assert.False(paused);
		Assert.False(menu.active);
		// CoRemoveListener drops an event's key with its last listener, so none of the three
		// button events may keep a key.
		Assert.DoesNotContain(Messenger.eventTable.Keys, k => k == "rateApp" || k == "remindLater" || k == "dontRate");
		// remindLater leaves the count at -1, so the next prompt comes after four more games.
		Assert.Equal(-1, rateManager.use.gameCounts);
		
		example.press(example.gamesUntilPrompt(), "dontRate");
		Assert.True(rateManager.use.dontAskMeAgain);
		Assert.Equal(1, PlayerPrefs.GetInt("dontAskRate", 0));
		
		PlayerPrefs.DeleteAll();
		example.loadScene();
		// OpenURL writes to the console, so the output is captured here and restored in finally
		// even if press throws.
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			example.press(example.gamesUntilPrompt(), "rateApp");
		} finally {
			Console.SetOut(stdout);
		}
		Assert.Contains("OpenURL http://itunes.apple.com/", output.ToString());
		Assert.True(rateManager.use.dontAskMeAgain);
		Assert.Equal(1, PlayerPrefs.GetInt("dontAskRate", 0));
	}
	
	[Fact]
	public void promptComesWhenDueUnlessDeclined() {
		GameObject menu = example.gamesUntilPrompt();
		Assert.Equal(rateManager.gamesToAsk, rateManager.use.gameCounts);
		// Destroy only deactivates the clone, which is enough for GameObject.Find to pass it over.
		GameObject.Destroy(menu);
		rateManager.use.dontAskMeAgain = true;
		Assert.Null(example.gamesUntilPrompt());
		PlayerPrefs.SetInt("dontAskRate", 1);
		// The pref alone also stops the prompt, once the new rateManager's Awake has read it.
		example.loadScene();
		Assert.Null(example.gamesUntilPrompt());
	}
	
	//////////////////////////////////////////////////
	// Splash
	//////////////////////////////////////////////////
	[Fact]
	public void splashRunsFromIniBackToThePool() {
		// This scene's pool starts empty, so hit 0 clones the prefab; hit 1 must get that same
		// object back once the first splash has finished.
		objectPool pool = dungeonManager.use.splashEffectPool;
		GameObject first = null;
		for(int hit = 0; hit < 2; hit++) {
			GameObject splash = pool.Instantiate(new Vector3(400f, 300f, 0f));
			first = first ?? splash;
			Assert.Same(first, splash);
			tk2dSprite spr = splash.GetComponent<tk2dSprite>();
			splash.GetComponent<splashEffect_script>().ini(splashEffect_script.TYPE.criticalHit);
			Assert.Equal(-9.5f, splash.transform.position.z);
			Assert.Equal(1, spr.spriteId);
			Assert.Equal(new Color(1f, 1f, 1f, 1f), spr.color);
			Assert.True(spr.scale.x < 0.2f);
			List<float> scales = new List<float>(), alphas = new List<float>();
			// Each entry is read after its frame, so index i holds the (i + 1)-th frame after ini.
			while(splash.active && scales.Count < 64) {
				Engine.Frame();
				scales.Add(spr.scale.x);
				alphas.Add(spr.color.a);
			}
			// 0.2 s is 12.8 frames, so index 11 is frame 12 at 0.1875 s, the last frame before 0.2
			// s; scale must already be 1.3 there.
			Assert.Equal(1.3f, scales[(int)(0.2f / Time.deltaTime) - 1]);
			Assert.Equal(1f, scales[(int)(0.3f / Time.deltaTime)]);
			Assert.Equal(1f, alphas[(int)(0.6f / Time.deltaTime) - 1]);
			Assert.Equal(0f, alphas.Last());
			// 0.8 to 0.85 s is 51.2 to 54.4 frames, so the splash must go inactive on frame 52, 53
			// or 54.
			Assert.InRange(scales.Count * Time.deltaTime, 0.8f, 0.85f);
		}
	}
}
