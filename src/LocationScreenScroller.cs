using UnityEngine;

public class LocationScreenScroller : MonoBehaviour {
	public enum Position
	{
		one,
		two,
		third
	};
	public enum SwipeDirection
	{
		None,
		right,
		left
	};
	private Vector3 target;
	private float speed = 75.0f;
	private float Offset= 1280;
	public Position Position_check;
	private float startTime;
	private float comfortZone = 450.0f;//quão longe do eixo Y você pode deslizar
	private float minSwipeDist = 2.0f;//dist mínima para ser considerada como um deslize
	private float maxSwipeTime = 1.0f;//tempo máximo para o deslize ser considerado como tal
	
	private Vector2 startPos;
	private bool couldBeSwipe;
	public SwipeDirection lastSwipe;
	private float lastSwipeTime;
	public bool isPlay= true;
	
	// Use this for initialization
	void Start () {
		Position_check = Position.one;
		target = new Vector3(this.transform.localPosition.x,this.transform.localPosition.y,this.transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed);
		
		if(Input.GetKeyDown(KeyCode.RightArrow))
			setTargetForNext();
		else if(Input.GetKeyDown(KeyCode.LeftArrow))
			setTargetForPrevious();
		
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
					float swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;	
					
					if ((swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist)) {
						// It's a swipe
						float swipeDirX = Mathf.Sign(touch.position.x - startPos.x);
						if (swipeDirX>0) {
							lastSwipe=SwipeDirection.right;
							setTargetForPrevious();
						} else if(swipeDirX<0){
							lastSwipe=SwipeDirection.left;
							setTargetForNext();
						}
						
						lastSwipeTime = Time.time;
						
						Debug.Log("Found a swipe!  Direction: " + lastSwipe);
					}
				}
				break;
			}
		}
	}
	
	void setTargetForNext()
	{
		if(transform.localPosition.x == 0 || transform.localPosition.x == -Offset) {
			MenuUIManager.Instance.LocationScrollerIndex += 1;
			target = new Vector3(this.transform.localPosition.x - Offset, this.transform.localPosition.y, this.transform.localPosition.z);
		}
	}
	
	void setTargetForPrevious()
	{
		if(transform.localPosition.x == -Offset || transform.localPosition.x == -(Offset + Offset)) {
			MenuUIManager.Instance.LocationScrollerIndex -= 1;
			target = new Vector3(this.transform.localPosition.x + Offset, this.transform.localPosition.y, this.transform.localPosition.z);
		}
	}
}
