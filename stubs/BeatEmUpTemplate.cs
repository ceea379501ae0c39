// Stand-in for the beat-'em-up template the game was built on: the parts of its audio, enemy
// waves, unit state, animation, input and button scripts that the game calls. It plays no sound
// and moves no one by itself; the fight's end is the host's win and lose.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BeatEmUpTemplate
{
	public class AudioPlayer : MonoBehaviour
	{
		public void playSFX(string sfxName)
		{
			GlobalAudioPlayer.PlaySFX(sfxName);
		}

		public void playMusic(string musicName)
		{
			Debug.Log("Music: " + musicName);
		}
	}
}

public static class GlobalAudioPlayer
{
	public static void PlaySFX(string sfxName)
	{
		Debug.Log("Sound: " + sfxName);
	}
}

[Serializable]
public class EnemyWave
{
	public List<GameObject> EnemyList = new List<GameObject>();
}

public class EnemyWaveSystem : MonoBehaviour
{
	public EnemyWave[] EnemyWaves;
	public int currentWave;
	public static event Action inRingEvent;

	/// <summary>
	/// Moves on to the next wave and brings its enemies in; the last wave is the boss's.
	/// </summary>
	public void StartNewWave()
	{
		if (currentWave + 1 >= EnemyWaves.Length) return;
		currentWave++;
		foreach (GameObject enemy in EnemyWaves[currentWave].EnemyList)
		{
			enemy.SetActive(true);
		}
		if (currentWave == EnemyWaves.Length - 1 && inRingEvent != null) inRingEvent();
	}
}

public enum UNITSTATE { IDLE, STANDUP, DEADCOMBO1, RUNTORING, DEATH }

public enum DIRECTION { Right, Left }

public enum INPUTACTION { NONE, DEADCOMBO1 }

public class UnitState : MonoBehaviour
{
	public UNITSTATE currentState = UNITSTATE.IDLE;

	public void SetState(UNITSTATE state)
	{
		currentState = state;
	}
}

public class UnitAnimator : MonoBehaviour
{
	public DIRECTION currentDirection;
	public Dictionary<string, object> parameters = new Dictionary<string, object>();

	public void SetAnimatorFloat(string name, float value) { parameters[name] = value; }
	public void SetAnimatorInt(string name, int value) { parameters[name] = value; }
	public void SetAnimatorTrigger(string name) { parameters[name] = "trigger"; }
}

public class PlayerMovement : MonoBehaviour
{
	public DIRECTION currentDirection;

	public void SetDirection(DIRECTION direction) { currentDirection = direction; }
}

public class PlayerCombat : MonoBehaviour
{
	public DIRECTION currentDirection;

	public void TurnToDir(DIRECTION direction) { currentDirection = direction; }
}

public class InputManager : MonoBehaviour
{
	public static event Action<INPUTACTION> onCombatInputEvent;

	public static void CombatInputEvent(INPUTACTION action)
	{
		if (onCombatInputEvent != null) onCombatInputEvent(action);
	}
}

public class EnemyAI : MonoBehaviour
{
	public bool enableAI;
	public int defendChance = 50;
}

public class UIButton : MonoBehaviour
{
	public static event Action OnClicked;
	public static int ComboPack;

	/// <summary>
	/// A press of a deadly-combo button: remembers its combo pack and tells the listeners.
	/// </summary>
	public void Click(int comboPack)
	{
		ComboPack = comboPack;
		if (OnClicked != null) OnClicked();
	}
}

public static class MathUtilities
{
	/// <summary>
	/// Eases from start to end, slow at both ends.
	/// </summary>
	public static float CoSinLerp(float start, float end, float value)
	{
		return start + (end - start) * (1 - (float)Math.Cos(value * Math.PI)) / 2;
	}
}
