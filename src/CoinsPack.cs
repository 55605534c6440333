/*
 * Runs a six-panel coin-pack carousel the same way BulletsScreen runs its four. Key presses or a
 * quick horizontal swipe call Next or Previous, and each call shifts ObjectIndex by one and the
 * target x by 400 units. Update eases localPosition toward the target and refreshes the indicator
 * sprites, Animators and Buttons from ObjectIndex every frame. Stop positions run from 0 to -2000,
 * and steps are accepted only while the strip sits exactly on one of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsPack : MonoBehaviour {
	
	int ObjectIndex;
	Vector3 target;
	public GameObject StoreIndex1,StoreIndex2,StoreIndex3,StoreIndex4,StoreIndex5,StoreIndex6;
	public Sprite indexOff,indexOn;
	public Animator Object1,Object2,Object3,Object4,Object5,Object6;
	float speed = 50f,Offset = 400;
	
	float startTime;
	Vector2 startPos;
	bool couldBeSwipe;
	float comfortZone = 450; 
	float minSwipeDist = 2.0f;
	float maxSwipeTime = 1.0f;
	public bool isPlay = true;

	public SwipeDirection lastSwipe;
	private float lastSwipeTime;
	public enum SwipeDirection{None,right,left}
	
	public static CoinsPack myInstance;
	
	public static CoinsPack Instance {
		get {
			if (myInstance == null) {
				myInstance =FindObjectOfType(typeof(CoinsPack)) as CoinsPack;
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
		// The position update runs before input is read, so a step set in this frame starts moving
		// on the next one.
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
				// Vertical drift is measured from the touch's start point, not frame to frame.
				// Once it exceeds 450 px, the gesture stays cancelled until the next Began.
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
					// Only horizontal displacement counts toward distance, because the y
					// components are dropped before taking the magnitude.
					float swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					
					if ( (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist) )
					{		
						float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
						// A positive x change (finger moving right) calls Previous and a negative
						// one calls Next. The greater-than-2 px check above rules out a zero
						// change.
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
	
	/// <summary>
	/// All six slots are rewritten every frame. The selected slot gets indexOn, an enabled Animator
	/// with isHidden false and an enabled Button; the rest get indexOff, isHidden true and a
	/// disabled Button. No Animator is ever disabled here.
	/// </summary>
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
		
		if (ObjectIndex == 5) {
			StoreIndex5.GetComponent<Image>().sprite = indexOn;
			Object5.enabled =true;
			Object5.SetBool("isHidden",false);
			Object5.GetComponent<Button>().enabled = true;
		} else {
			StoreIndex5.GetComponent<Image>().sprite = indexOff;
			Object5.SetBool("isHidden",true);
			Object5.GetComponent<Button>().enabled = false;
		}
		
		if (ObjectIndex == 6) {
			StoreIndex6.GetComponent<Image>().sprite = indexOn;
			Object6.enabled =true;
			Object6.SetBool("isHidden",false);
			Object6.GetComponent<Button>().enabled = true;
		} else {
			StoreIndex6.GetComponent<Image>().sprite = indexOff;
			Object6.SetBool("isHidden",true);
			Object6.GetComponent<Button>().enabled = false;
		}
	}
	
	void Next(){
		// Five accepted stops, 0 through -1600, let ObjectIndex rise from 1 to at most 6, and at
		// -2000 (panel 6) Next is ignored. Example: at -1600 with panel 5 selected, target becomes
		// -2000 and ObjectIndex becomes 6.
		if(transform.localPosition.x == 0 || transform.localPosition.x ==-Offset || transform.localPosition.x ==-(Offset*2) || transform.localPosition.x ==-(Offset*3) || transform.localPosition.x ==-(Offset*4) )
		{
			ObjectIndex++;
			
			target = new Vector3(transform.localPosition.x-Offset,transform.localPosition.y,transform.localPosition.z);
		}
	}
	
	void Previous(){
		// The reverse of Next: stops -400 through -2000 are accepted, so at 0 (panel 1) nothing
		// happens and ObjectIndex stays at 1 or above.
		if (transform.localPosition.x ==-Offset || transform.localPosition.x ==-(Offset*2)  || transform.localPosition.x ==-Offset*3 || transform.localPosition.x ==-Offset*4 || transform.localPosition.x ==-Offset*5)
		{
			ObjectIndex--;
			
			target = new Vector3 (transform.localPosition.x + Offset, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
