/*
 * Swaps four UI Image sprites at random, each on its own repeating timer. Start launches one
 * coroutine per image. Each coroutine waits its delay, sets a random sprite from its array, then
 * starts itself again with a fresh delay. The cycles keep running until the GameObject is
 * deactivated or destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


	public class RandomSprites : MonoBehaviour {

	public Sprite[] LargeGunSprites, SmallGunSprites, TextSprites;
		public GameObject TextSprite, Gun1Sprite, Gun2Sprite, Gun3Sprite;

	
	private void Start()
	{

		// Integer Random.Range excludes its upper bound, so this delay is always 5 seconds. The
		// gun delays below come out as 3 or 4, 2 or 3, and 3 or 4 seconds.
		StartCoroutine("WaitBeforeChangeSpritesText", Random.Range (5, 6));
		StartCoroutine("WaitBeforeChangeSpritesGunL", Random.Range (3, 5));
		StartCoroutine("WaitBeforeChangeSpritesGunS1", Random.Range (2, 4));
		StartCoroutine("WaitBeforeChangeSpritesGunS2", Random.Range (3, 5));

	}
		void Update()
		{
		
			
		}

		IEnumerator WaitBeforeChangeSpritesText(int sec)
		{
			
			yield return new WaitForSeconds (sec);
			SetSpritesText ();		
			StartCoroutine("WaitBeforeChangeSpritesText", Random.Range (5, 6));
		}
		IEnumerator WaitBeforeChangeSpritesGunL(int sec)
		{

			yield return new WaitForSeconds (sec);
			SetSpritesGunL ();		
			StartCoroutine("WaitBeforeChangeSpritesGunL", Random.Range (3, 5));
		}
	IEnumerator WaitBeforeChangeSpritesGunS1(int sec)
	{

		yield return new WaitForSeconds (sec);
		SetSpritesGunS1 ();		
		StartCoroutine("WaitBeforeChangeSpritesGunS1", Random.Range (2, 4));
	}
	IEnumerator WaitBeforeChangeSpritesGunS2(int sec)
	{

		yield return new WaitForSeconds (sec);
		SetSpritesGunS2 ();		
		StartCoroutine("WaitBeforeChangeSpritesGunS2", Random.Range (3, 5));
	}

	void SetSpritesText()
	{
		// The index runs from 0 to Length-1, so the array needs at least one sprite: with a length
		// of 0, Range returns 0 and indexing an empty array throws.
		int index = Random.Range (0, TextSprites.Length);
		TextSprite.GetComponent<Image> ().sprite = TextSprites [index];
	}
	void SetSpritesGunL()
	{
		int index = Random.Range (0, LargeGunSprites.Length);
		Gun1Sprite.GetComponent<Image> ().sprite = LargeGunSprites [index];
	}
	void SetSpritesGunS1()
	{
		int index = Random.Range (0, SmallGunSprites.Length);
		Gun2Sprite.GetComponent<Image> ().sprite = SmallGunSprites [index];
	}
	void SetSpritesGunS2()
	{
		// This draws from the same array as SetSpritesGunS1 but independently, so both small guns
		// can show the same sprite at once.
		int index = Random.Range (0, SmallGunSprites.Length);
		Gun3Sprite.GetComponent<Image> ().sprite = SmallGunSprites [index];
	}



	}
