/*
 * Slides this UI object sideways between four stops 400 units apart and highlights the store item
 * that matches ObjectIndex. Each frame Update first moves the transform toward target. It then
 * turns an arrow key or a short horizontal touch swipe into Next or Previous, and redraws the
 * markers and items from ObjectIndex. Next and Previous change ObjectIndex and target together,
 * keeping index 1 at x 0, 2 at -400, 3 at -800 and 4 at -1200, so local x must be 0 when Start
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissilesScreen : MonoBehaviour {
	public enum SwipeDirection
	{
		None,
		right,
		left
	};
	private float minSwipeDist = 2.0f;			//dist mínima para ser considerada como um deslize
	private float startTime;
	private float comfortZone = 450.0f;		//quão longe do eixo Y você pode deslizar
	private float maxSwipeTime = 1.0f;		//tempo máximo para o deslize ser considerado como tal
	
	private Vector2 startPos;
	private bool couldBeSwipe;
	public SwipeDirection lastSwipe;
	private float lastSwipeTime;

	private Vector3 target;
	private float speed = 50.0f;
	/// <summary>
	/// Gap between stops; Next and Previous test local x against 0 and negative multiples of this
	/// value.
	/// </summary>
	private float Offset= 400.0f;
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
	
	public int ObjectIndex;
	public bool isPlay= true;
	
	//make script singleton 
	public static MissilesScreen myInstance;
	/// <summary>
	/// Finds the scene's MissilesScreen on first use and caches it; returns null if the scene has
	/// none.
	/// </summary>
	public static MissilesScreen Instance{
		get{ 
			if (myInstance == null) {
				myInstance = FindObjectOfType(typeof(MissilesScreen)) as MissilesScreen;
			}
			return myInstance;
		}
	}
	// Use this for initialization
	void Start () {
		ObjectIndex = 1;
		target = new Vector3(this.transform.localPosition.x,this.transform.localPosition.y,this.transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		
		// A fixed step per frame, not scaled by frame time, so a 400-unit slide takes 8 frames;
		// MoveTowards ends exactly on target, which lets Next and Previous compare positions with
		// ==.
		this.transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed);
		if(Input.GetKeyDown(KeyCode.RightArrow))
			Next();
		else if(Input.GetKeyDown(KeyCode.LeftArrow))
			Previous();
		
		setIndexSpriteAndAnimation();
		
		//detect finger touch swipe left or right
		// Track a single touch as a direction control.
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			
			// Handle finger movements based on touch phase.
			switch (touch.phase) {
				// Record initial touch position.
			case TouchPhase.Began:
				lastSwipe = SwipeDirection.None;
				lastSwipeTime = 0.0f;
				couldBeSwipe = true;
				startPos = touch.position;
				startTime = Time.time;
				break;
				
				// Determine if the touch is a moving swipe.
			case TouchPhase.Moved:
				if (Mathf.Abs(touch.position.y - startPos.y) > comfortZone) {
					Debug.Log("Not a swipe. Swipe strayed " + (int)Mathf.Abs(touch.position.y - startPos.y) + "px which is " + (int)(Mathf.Abs(touch.position.y - startPos.y) - comfortZone) + "px outside the comfort zone.");
					couldBeSwipe = false;
				}
				break;
				
				// Report that a direction has been chosen when the finger is lifted.
			case TouchPhase.Ended:
				if (couldBeSwipe) {
					float swipeTime = Time.time - startTime;
					// Only horizontal travel counts toward the 2-unit minimum.
					float swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;	
					
					if ((swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist)) {
						// It's a swipe
						float swipeDirX = Mathf.Sign(touch.position.x - startPos.x);
						// A rightward swipe goes back to the previous item, a leftward one
						// forward.
						if (swipeDirX>0) {
							lastSwipe=SwipeDirection.right;
							Previous();
						} else if(swipeDirX<0){
							lastSwipe=SwipeDirection.left;
							Next();
						}
						
						lastSwipeTime = Time.time;
						
						Debug.Log("Found a swipe!  Direction: " + lastSwipe);
					}
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// For each slot whose number equals ObjectIndex: on sprite, Animator enabled with isHidden
	/// false, Button enabled. Every other slot gets the off sprite, isHidden true and a disabled
	/// Button, with Animator.enabled left as it was.
	/// </summary>
	void setIndexSpriteAndAnimation()
	{
		if(ObjectIndex == 1)
		{
			StoreIndex1.GetComponent<Image>().sprite = indexOn;
			Object1.enabled = true;
			Object1.SetBool("isHidden", false);
			Object1.GetComponent<Button>().enabled = true;
		}
		else
		{
			StoreIndex1.GetComponent<Image>().sprite = indexOff;
			Object1.SetBool("isHidden", true);
			Object1.GetComponent<Button>().enabled = false;
		}
		
		if(ObjectIndex == 2)
		{
			StoreIndex2.GetComponent<Image>().sprite = indexOn;
			Object2.enabled = true;
			Object2.SetBool("isHidden", false);
			Object2.GetComponent<Button>().enabled = true;
		}
		else
		{
			StoreIndex2.GetComponent<Image>().sprite = indexOff;
			Object2.SetBool("isHidden", true);
			Object2.GetComponent<Button>().enabled = false;
		}
		
		if(ObjectIndex == 3)
		{
			StoreIndex3.GetComponent<Image>().sprite = indexOn;
			Object3.enabled = true;
			Object3.SetBool("isHidden", false);
			Object3.GetComponent<Button>().enabled = true;
		}
		else
		{
			StoreIndex3.GetComponent<Image>().sprite = indexOff;
			Object3.SetBool("isHidden", true);
			Object3.GetComponent<Button>().enabled = false;
		}
		
		if(ObjectIndex == 4)
		{
			StoreIndex4.GetComponent<Image>().sprite = indexOn;
			Object4.enabled = true;
			Object4.SetBool("isHidden", false);
			Object4.GetComponent<Button>().enabled = true;
		}
		else
		{
			StoreIndex4.GetComponent<Image>().sprite = indexOff;
			Object4.SetBool("isHidden", true);
			Object4.GetComponent<Button>().enabled = false;
		}
	}
	
	void Next()
	{
		// Acts only when resting exactly on stop 1, 2 or 3, so input during a slide is dropped;
		// e.g. at -400 (index 2) it sets index 3 and target -800.
		if(transform.localPosition.x == 0 || transform.localPosition.x == -Offset || transform.localPosition.x == -(Offset*2)) {
			ObjectIndex += 1;
			target = new Vector3(this.transform.localPosition.x - Offset, this.transform.localPosition.y, this.transform.localPosition.z);
		}
	}
	
	void Previous()
	{
		// Mirror of Next for stops 2 to 4: from -1200 (index 4) it sets index 3 and target -800,
		// while at x 0 nothing happens.
		if(transform.localPosition.x == -Offset || transform.localPosition.x == -(Offset*2) || transform.localPosition.x == -Offset*3) {
			ObjectIndex -= 1;
			target = new Vector3(this.transform.localPosition.x + Offset, this.transform.localPosition.y, this.transform.localPosition.z);
		}
	}
}
