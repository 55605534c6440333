/*
 * Drives a horizontal carousel of four store panels. Arrow keys or a one-finger horizontal swipe
 * call Next or Previous, which step ObjectIndex and set a target x 400 units away, and Update
 * slides localPosition toward that target. Every frame, setIndexSpriteAndAnimation then lights the
 * indicator for ObjectIndex and shows and enables only the matching panel. A step is taken only
 * while the strip rests exactly on one of its stops, so input that arrives mid-slide is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletsScreen : MonoBehaviour {

	/// <summary>
	/// Selected panel, from 1 to 4. Start sets it to 1, and it changes only in Next and Previous,
	/// always together with a new target.
	/// </summary>
	public int ObjectIndex;
	Vector3 target;
	public GameObject StoreIndex1,StoreIndex2,StoreIndex3,StoreIndex4;
	public Sprite indexOff,indexOn;
	public Animator Object1,Object2,Object3,Object4;
	/// <summary>
	/// speed is a per-frame step for MoveTowards and is not scaled by deltaTime, so one 400-unit
	/// Offset slide takes 8 frames. Offset is also the spacing that the stop checks in Next and
	/// Previous compare against.
	/// </summary>
	float speed = 50f,Offset = 400;

	float startTime;
	Vector2 startPos;
	bool couldBeSwipe;
	/// <summary>
	/// Swipe limits: more than 450 px of vertical drift cancels a gesture, and an accepted swipe
	/// must move more than 2 px horizontally in under 1 second.
	/// </summary>
	float comfortZone = 450; 
	float minSwipeDist = 2.0f;
	float maxSwipeTime = 1.0f;
	public bool isPlay = true;


	public SwipeDirection lastSwipe;
	private float lastSwipeTime;


    public enum SwipeDirection{None,right,left}
    public static BulletsScreen myInstance;
 
	public static BulletsScreen Instance {
		get {
			if (myInstance == null) {
				myInstance =FindObjectOfType(typeof(BulletsScreen)) as BulletsScreen;
			}
			return myInstance;
		}
	}

	// Use this for initialization
	void Start () {
		ObjectIndex = 1;
		target = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		// MoveTowards lands exactly on target once within 50 units, which lets the exact equality
		// checks in Next and Previous match again after a slide.
		transform.localPosition = Vector3.MoveTowards(transform.localPosition,target,speed);
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
						Next ();
				} else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
						Previous ();
			
				}


		setIndexSpriteAndAnimation ();

		
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			
			switch (touch.phase)
			{
			case TouchPhase.Began:
				
				lastSwipe = SwipeDirection.None;
				lastSwipeTime = 0.0f;
				couldBeSwipe = true;
				startPos = touch.position;
				startTime = Time.time;
				break;
				
			case TouchPhase.Moved:
				if (  Mathf.Abs(touch.position.y - startPos.y) >  comfortZone )
				{
					Debug.Log("Not a swipe. Swipe strayed " + ( (int)Mathf.Abs(touch.position.y - startPos.y) ) +
					          "px which is " + ((int)(Mathf.Abs(touch.position.y - startPos.y) - comfortZone)) + "px outside the comfort zone.");
					couldBeSwipe = false;
				}
				break;
				
			case TouchPhase.Ended:
				if ( couldBeSwipe )
				{		
					float swipeTime = Time.time - startTime;
					float swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					
					if ( (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist) )
					{		
						// A finger moving right (positive x change) goes back to the previous
						// panel and a left move advances, like dragging the strip. The distance
						// test already requires more than 2 px, so the sign is never taken of
						// zero.
						float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
						if (swipeValue > 0)
						{
							lastSwipe = SwipeDirection.right;
							Previous (); 
						}
						else if (swipeValue < 0)
						{
							lastSwipe = SwipeDirection.left;
							Next (); 	   
						}
						
						lastSwipeTime = Time.time;
						Debug.Log("Found a swipe!  Direction: " + lastSwipe);
					}
					//Check Minimum Distance That a finger have to travel to make it swipe
				}
				break;
			}

				}
	}

	void setIndexSpriteAndAnimation(){
		if (ObjectIndex == 1) {
			StoreIndex1.GetComponent<Image>().sprite = indexOn;
			Object1.enabled =true;
			Object1.SetBool("isHidden",false);
			Object1.GetComponent<Button>().enabled = true;
		}  else
		{
			StoreIndex1.GetComponent<Image>().sprite = indexOff;
			Object1.SetBool("isHidden",true);
			Object1.GetComponent<Button>().enabled = false;
		}

		if (ObjectIndex == 2) {
			StoreIndex2.GetComponent<Image>().sprite = indexOn;
			Object2.enabled =true;
			Object2.SetBool("isHidden",false);
			Object2.GetComponent<Button>().enabled = true;
		} else {
			StoreIndex2.GetComponent<Image>().sprite = indexOff;
			Object2.SetBool("isHidden",true);
			Object2.GetComponent<Button>().enabled = false;
		}
		if (ObjectIndex == 3) {
			StoreIndex3.GetComponent<Image>().sprite = indexOn;
			Object3.enabled =true;
			Object3.SetBool("isHidden",false);
			Object3.GetComponent<Button>().enabled = true;
		} else {
			StoreIndex3.GetComponent<Image>().sprite = indexOff;
			Object3.SetBool("isHidden",true);
			Object3.GetComponent<Button>().enabled = false;
		}
		if (ObjectIndex == 4) {
			StoreIndex4.GetComponent<Image>().sprite = indexOn;
			Object4.enabled =true;
			Object4.SetBool("isHidden",false);
			Object4.GetComponent<Button>().enabled = true;
		} else {
			StoreIndex4.GetComponent<Image>().sprite = indexOff;
			Object4.SetBool("isHidden",true);
			Object4.GetComponent<Button>().enabled = false;
		}
	}

	void Next(){
		// Next is accepted only from stops 0, -400 and -800, so at -1200 (panel 4) it does
		// nothing. Example: at -400 with panel 2 selected, target becomes -800 and ObjectIndex
		// becomes 3.
		if(transform.localPosition.x == 0 || transform.localPosition.x ==-Offset || transform.localPosition.x ==-(Offset*2))
		{
			ObjectIndex++;
		
			target = new Vector3(transform.localPosition.x-Offset,transform.localPosition.y,transform.localPosition.z);
		}
	}

	void Previous(){
		if (transform.localPosition.x ==-Offset || transform.localPosition.x ==-(Offset*2)  || transform.localPosition.x ==-Offset*3)
				{
						ObjectIndex--;
		
						target = new Vector3 (transform.localPosition.x + Offset, transform.localPosition.y, transform.localPosition.z);
				}
		}
}
