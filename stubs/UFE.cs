// Stand-in for the fighting-engine library UFE: its configuration, music and sound, and the start
// and end of a fight. The fight itself is not played: whoever drives the game says who won.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CharacterInfoEditor;

public enum GameMode { VersusMode, StoryMode, KnockoutMode, MapMode, MultiEnimies }
public enum AIBehavior { Any, VeryAggressive, Aggressive, Balanced, Defensive, VeryDefensive }
public enum AIDifficultyLevel { Beginner, VeryEasy, Easy, Normal, Hard, VeryHard, Impossible }

public class MoveInfo
{
	public string moveName;
	public MoveInfo cinematicOutro;
}

public class AIInstructionsSet { public AIBehavior behavior; }
public class AIOptions { public AIDifficultyLevel selectedDifficultyLevel; }
public class StageOptions { public string stageName; public AudioClip music; }

namespace CharacterInfoEditor
{
	public class CharacterInfo
	{
		public string characterName;
		public int lifePoints;
		public int maxGaugePoints;
		public float currentGaugePoints;
		public AIInstructionsSet[] aiInstructionsSet;
		public MoveInfo[] moves;
	}
}

public class GlobalInfo
{
	public CharacterInfo player1Character, player2Character;
	public CharacterInfo[] characters;
	public AIOptions aiOptions = new AIOptions();
	public StageOptions[] stages;
	// UFE keeps its music and sound settings in PlayerPrefs, so a new config takes the saved ones.
	public bool music = PlayerPrefs.GetInt("UFE.music", 1) == 1, soundfx = PlayerPrefs.GetInt("UFE.soundfx", 1) == 1;
	public bool player1CPU, player2CPU, canvasScaler = true;
	public int currentRound;
	public GameObject versusModeAfterBattleScreen;
}

public static class UFE
{
	public delegate void GameEndsHandler(CharacterInfo winner, CharacterInfo loser);
	public static event GameEndsHandler OnGameEnds;

	public static GlobalInfo config;
	public static GameMode gameMode;
	public static AudioClip music { get; private set; }
	public static AudioClip lastSound { get; private set; }
	public static bool isFighting { get; private set; }
	static readonly List<GameObject> battleObjects = new List<GameObject>();
	static Runner runner;

	public class Runner : MonoBehaviour
	{
		public IEnumerator Delay(Action action, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}
	}

	public static void DelayLocalAction(Action action, float seconds)
	{
		if (runner == null)
		{
			GameObject holder = new GameObject("UFE");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			runner = holder.AddComponent<Runner>();
		}
		runner.StartCoroutine(runner.Delay(action, seconds));
	}

	/// <summary>
	/// Only records the clip, and only while music is on; UFE itself plays the music through an
	/// audio source.
	/// </summary>
	public static void PlayMusic(AudioClip clip) { if (config.music) music = clip; }
	public static void StopMusic() { music = null; }
	/// <summary>
	/// Only records the clip, and only while sound effects are on; UFE itself plays the sound.
	/// </summary>
	public static void PlaySound(AudioClip clip) { if (config.soundfx) lastSound = clip; }
	public static void StopSounds() { lastSound = null; }
	public static void SetMusic(bool on) { config.music = on; PlayerPrefs.SetInt("UFE.music", on ? 1 : 0); if (!on) StopMusic(); }
	public static void SetSoundFX(bool on) { config.soundfx = on; PlayerPrefs.SetInt("UFE.soundfx", on ? 1 : 0); if (!on) StopSounds(); }
	public static void SetCPU(int player, bool cpu) { if (player == 1) config.player1CPU = cpu; else config.player2CPU = cpu; }
	public static void EnableCanvasScaler() { config.canvasScaler = true; }
	public static void DisableCanvasScaler() { config.canvasScaler = false; }
	public static void StartOptionsScreen() { Debug.Log("UFE: options screen"); }
	public static void StartStoryModeOpeningScreen() { Debug.Log("UFE: story mode opening screen"); }

	/// <summary>Starts a fight between the two selected characters: opens the battle GUI and the controls, round 1.</summary>
	public static void StartGame()
	{
		// Unlike UFE, which loads the stage and both characters and runs the fight, this makes
		// only a bare battle GUI and a controls object; the winner is named later through
		// EndBattle.
		EndGame();
		isFighting = true;
		config.currentRound = 1;
		GameObject gui = new GameObject("BattleGUI");
		gui.tag = "HUD";
		GameObject victories = new GameObject("Victories");
		victories.transform.parent = gui.transform;
		gui.AddComponent<DefaultBattleGUI>().victories = victories;
		GameObject controls = new GameObject("Player1Controls");
		controls.AddComponent<ControlsScript>();
		battleObjects.Add(gui);
		battleObjects.Add(controls);
		Debug.Log("UFE: fight " + config.player1Character.characterName + " vs " + config.player2Character.characterName);
	}

	/// <summary>Ends the fight in that round with player 1 or 2 the winner, then shows the after-battle screen.</summary>
	public static void EndBattle(int winner, int round)
	{
		if (!isFighting) { Debug.Log("UFE: no fight in progress"); return; }
		isFighting = false;
		config.currentRound = round;
		CharacterInfo p1 = config.player1Character, p2 = config.player2Character;
		if (OnGameEnds != null) OnGameEnds(winner == 1 ? p1 : p2, winner == 1 ? p2 : p1);
		GameObject screen = UnityEngine.Object.Instantiate(config.versusModeAfterBattleScreen) as GameObject;
		battleObjects.Add(screen);
		screen.GetComponent<UFE3D.UFEScreen>().OnShow();
	}

	/// <summary>A part opened during the fight or its results belongs to it, as the battle GUI's do.</summary>
	public static void AddToFight(GameObject part) { if (battleObjects.Count > 0) battleObjects.Add(part); }

	/// <summary>Closes the fight and its screens.</summary>
	public static void EndGame()
	{
		isFighting = false;
		foreach (GameObject g in battleObjects) UnityEngine.Object.Destroy(g);
		battleObjects.Clear();
	}
}

public class DefaultBattleGUI : MonoBehaviour
{
	public static DefaultBattleGUI Share;
	public GameObject victories;
	void Awake() { Share = this; }
}

public class DefaultCharacterSelectionScreen : MonoBehaviour
{
	public static DefaultCharacterSelectionScreen Share;
	public GameObject gameObjectPlayer1;
	void Awake() { Share = this; }
}

public class ControlsScript : MonoBehaviour
{
	public static ControlsScript Share1;
	void Awake() { Share1 = this; }

	/// <summary>Declines the pin-up: the paused fight runs again.</summary>
	public void DontPinUp() { Time.timeScale = 1; }
}

namespace UFE3D
{
	public class UFEScreen : MonoBehaviour
	{
		public virtual void DoFixedUpdate() { }
		public virtual void OnShow() { }
		public virtual void GoToMainMenu() { UFE.EndGame(); }
		public void DefaultNavigationSystem(AudioClip moveCursorSound, AudioClip selectSound, AudioClip cancelSound, Action cancelAction) { }
		public void HighlightOption(GameObject option, object pointerEventData) { }
		/// <summary>
		/// Always null here, where UFE looks for the first selectable element on the screen.
		/// </summary>
		public GameObject FindFirstSelectable() { return null; }
	}

	public class VersusModeScreen : UFEScreen { }
	public class VersusModeAfterBattleScreen : UFEScreen { }
}
