using UnityEngine;

/// <summary>
/// The play scene's score: kills this run, kills in the current wave and points. DamageManager
/// counts each kill; GameController starts the next wave from EnemyWaveCount and UiController shows
/// the values.
/// </summary>
public class ScoreManager : MonoBehaviour {
	public static ScoreManager myInstance;
	public int Score;
	public int Enemycounter;
	public int EnemyWaveCount;

	public static ScoreManager Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType (typeof(ScoreManager)) as ScoreManager;
			}
			return myInstance;
		}
	}
}
