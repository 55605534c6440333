/*
 * Runs the same carousel scheme for four store panels. Arrow keys or a horizontal one-finger swipe
 * call Next or Previous, which change ObjectIndex and move target by 400, and Update slides the
 * transform 50 units a frame toward it. Every frame setIndexSpriteAndAnimation then marks the
 * indicator, animator and Button of the panel in view. Paging only happens at rest on x = 0, -400,
 * -800 or -1200, which keeps ObjectIndex between 1 and 4.
 */
using UnityEngine;

public class HealthScreen : MonoBehaviour {
	/// <summary>
	/// Set to 1 in Start and kept between 1 and 4 by the position checks in Next and Previous.
	/// </summary>
	public int ObjectIndex;
	private Vector3 target;

	public GameObject StoreIndex1;
	public GameObject StoreIndex2;
	public GameObject StoreIndex3;
	public GameObject StoreIndex4;
	
	public Sprite indexOff;
	public Sprite indexOn;

	public Animator Object1;
	public Animator Object2;
	public Animator Object3;
	public Animator Object4;

	private float speed = 50;
	private float Offset = 400;

	// This defines a swipe direction
	public enum SwipeDirection
	{
		None,
		right,
		left
	}
	
	private float startTime;
	private Vector2 startPos;
	private bool couldBeSwipe;
	public SwipeDirection lastSwipe;
	private float lastSwipeTime;
	
	private float comfortZone = 450; // in pixels
	private float minSwipeDist = 2.0f;
	private float maxSwipeTime = 1.0f;
	
	public bool isPlay = true;

	public static HealthScreen myInstance;
	
	/// <summary>
	/// Looks up the scene's instance on first access and caches it; it gives null if none exists.
	/// </summary>
	public static HealthScreen Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(HealthScreen)) as HealthScreen;
			}
			return myInstance;
		}
	}
	
	void Start() {
		ObjectIndex = 1;
		target = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
	}
	
	void Update() {
		// Moves at most 50 units per frame and lands exactly on target, so a page of 400 takes 8
		// frames.
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, target, speed);
		
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			Next();
		}
		else if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			Previous();
		}
		
		/*********** Index ON/OFF ************/
		setIndexSpriteAndAnimation ();
		
		//---Mobile Platform
		if (Input.touchCount > 0)
		{
			// Only the first touch counts. A vertical drift over 450 px cancels it, and at Ended
			// it needs more than 2 px of horizontal travel in under 1 second.
			Touch t = Input.touches[0];
			switch (t.phase)
			{
				// Record initial touch position.
			case TouchPhase.Began:
				lastSwipe = SwipeDirection.None;
				lastSwipeTime = 0;
				
				couldBeSwipe = true;
				startPos = t.position;
				startTime = Time.time;
				break;
				
				// Determine if the touch is a moving touch
			case TouchPhase.Moved:
				if (Mathf.Abs(t.position.y - startPos.y) > comfortZone)
				{
					Debug.Log("Not a swipe. Swipe strayed " + (int)Mathf.Abs(t.position.y - startPos.y) + "px which is " + (int)(Mathf.Abs(t.position.y - startPos.y)-comfortZone) + "px outside the comfort zone.");
					couldBeSwipe = false;
				}
				
				break;
				
				// Report that a direction has been chosen when the finger is lifted
			case TouchPhase.Ended:
				
				if (couldBeSwipe)
				{
					float swipeTime = Time.time - startTime;
					float swipeDist = (new Vector3 (t.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;
					
					if (swipeTime < maxSwipeTime && swipeDist > minSwipeDist) {
						float normalized_x = Mathf.Sign (t.position.x - startPos.x);
						
						// Rightward finger motion goes to the previous panel and leftward motion
						// to the next.
						if (normalized_x > 0.0f) {
							lastSwipe = SwipeDirection.right;
							Previous();
						}
						else if (normalized_x < 0.0f) {
							lastSwipe = SwipeDirection.left;
							Next();
						}
						lastSwipeTime = Time.time;
						
						Debug.Log ("Found a swipe!  Direction: " + lastSwipe);
					}
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Exactly one panel matches ObjectIndex: it gets indexOn, an enabled animator with isHidden
	/// false and an enabled Button. The others are hidden and their Buttons disabled.
	/// </summary>
	private void setIndexSpriteAndAnimation() {
		if (ObjectIndex == 1) {
			StoreIndex1.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			
			Object1.enabled = true;
			Object1.SetBool("isHidden", false);
			Object1.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		else {
			StoreIndex1.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Object1.SetBool("isHidden", true);
			Object1.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 2) {
			StoreIndex2.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			
			Object2.enabled = true;
			Object2.SetBool("isHidden", false);
			Object2.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		else {
			StoreIndex2.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Object2.SetBool("isHidden", true);
			Object2.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 3) {
			StoreIndex3.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			
			Object3.enabled = true;
			Object3.SetBool("isHidden", false);
			Object3.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		else {
			StoreIndex3.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Object3.SetBool("isHidden", true);
			Object3.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 4) {
			StoreIndex4.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			
			Object4.enabled = true;
			Object4.SetBool("isHidden", false);
			Object4.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		else {
			StoreIndex4.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Object4.SetBool("isHidden", true);
			Object4.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
	}
	
	/// <summary>
	/// Allowed only at rest on 0, -400 or -800, so the index stops at 4. For example, at -400
	/// (index 2) target becomes -800 and the index becomes 3.
	/// </summary>
	private void Next() {		
		if(transform.localPosition.x == 0 || transform.localPosition.x == -Offset || transform.localPosition.x == -(Offset*2)) {
			ObjectIndex++;
			target = new Vector3(transform.localPosition.x - Offset, transform.localPosition.y, transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Allowed only at rest on -400, -800 or -1200; at x = 0 nothing happens.
	/// </summary>
	private void Previous() {		
		if(transform.localPosition.x == -Offset || transform.localPosition.x == -(Offset*2) || transform.localPosition.x == -Offset*3) {
			ObjectIndex--;
			target = new Vector3(transform.localPosition.x + Offset, transform.localPosition.y, transform.localPosition.z);
		}
	}
	

}
