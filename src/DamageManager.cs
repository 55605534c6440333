using UnityEngine;

/// <summary>
/// An enemy's health. Each hit takes its damage off; the first time health reaches 0 the kill is
/// counted (kills, wave kills, score, the run's kill coins and XP) and the enemy is destroyed.
/// </summary>
public class DamageManager : MonoBehaviour {
	public int HP = 100;
	public int ScorePerKill = 10;
	public int CoinsPerKill = 10;
	public float XpPerKill = 0.25f;

	private bool isDead;

	public void ApplyDamage (int damageAmount, Vector3 direction, float force, int partIndex)
	{
		if (isDead) {
			return;
		}
		HP -= damageAmount;
		if (HP <= 0) {
			isDead = true;
			ScoreManager.Instance.Enemycounter++;
			ScoreManager.Instance.EnemyWaveCount++;
			ScoreManager.Instance.Score += ScorePerKill;
			PlayerPrefs.SetInt ("Coins_On_Enemy_Kill", PlayerPrefs.GetInt ("Coins_On_Enemy_Kill") + CoinsPerKill);
			PlayerPrefs.SetFloat ("XP", PlayerPrefs.GetFloat ("XP") + XpPerKill);
			Destroy (gameObject);
		}
	}
}
