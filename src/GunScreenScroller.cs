/*
 * Drives a sideways carousel of nine gun panels. Arrow keys or a one-finger horizontal swipe call
 * Next or Previous, which change ObjectIndex and shift target by 400, and Update then slides the
 * transform toward target 50 units per frame. Every frame setIndexSpriteAndAnimation reflects
 * ObjectIndex in the page indicators, panel animators and buttons, and then CheckGunStatus applies
 * lock state read from WeponData. Because they run in that order, CheckGunStatus has the last word
 * on each panel's Button. Paging only works while the transform rests exactly on a multiple of 400
 * left of x = 0.
 */
using UnityEngine;

public class GunScreenScroller : MonoBehaviour {
	[HideInInspector]
	public int ObjectIndex;
	/// <summary>
	/// Local position the carousel slides toward; only its x changes, in steps of Offset.
	/// </summary>
	private Vector3 target;

	/// <summary>
	/// Page indicator images, one per panel: the one matching ObjectIndex gets indexOn and the rest
	/// get indexOff.
	/// </summary>
	public GameObject GunIndex1;
	public GameObject GunIndex2;
	public GameObject GunIndex3;
	public GameObject GunIndex4;
	public GameObject GunIndex5;
	public GameObject GunIndex6;
	public GameObject GunIndex7;
	public GameObject GunIndex8;
	public GameObject GunIndex9;
	
	public Sprite indexOff;
	public Sprite indexOn;
	
	/// <summary>
	/// Sprites for NextButton when it can or cannot be pressed.
	/// </summary>
	public Sprite ActiveNext;
	public Sprite UnActiveNext;

	/// <summary>
	/// Animators on the nine gun panels. Each also carries the UI Button toggled below, and its
	/// isHidden bool is cleared only for the panel in view.
	/// </summary>
	public Animator Gun1;
	public Animator Gun2;
	public Animator Gun3;
	public Animator Gun4;
	public Animator Gun5;
	public Animator Gun6;
	public Animator Gun7;
	public Animator Gun8;
	public Animator Gun9;
	
	/// <summary>
	/// speed is the largest x distance moved per frame, not per second, so one page of Offset = 400
	/// takes 8 frames whatever the frame rate.
	/// </summary>
	private float speed = 50;
	private float Offset = 400;

	// This defines a swipe direction
	public enum SwipeDirection
	{
		None,
		right,
		left
	}

	/// <summary>
	/// Swipe state for the first touch: set at Began, cleared at Moved if the touch drifts
	/// vertically, and read at Ended.
	/// </summary>
	private float startTime;
	private Vector2 startPos;
	private bool couldBeSwipe;
	public SwipeDirection lastSwipe;
	private float lastSwipeTime;

	/// <summary>
	/// A touch whose y drifts more than 450 px from its start is not a swipe. A swipe also needs
	/// more than 2 px of horizontal travel in under 1 second.
	/// </summary>
	private float comfortZone = 450; // in pixels
	private float minSwipeDist = 2.0f;
	private float maxSwipeTime = 1.0f;

	public bool isPlay = true;
	
	/// <summary>
	/// Lock overlay objects, one per gun. CheckGunStatus sets their sprite and hides them once the
	/// gun reads as unlocked.
	/// </summary>
	public GameObject Gun1Status;
	public GameObject Gun2Status;
	public GameObject Gun3Status;
	public GameObject Gun4Status;
	public GameObject Gun5Status;
	public GameObject Gun6Status;
	public GameObject Gun7Status;
	public GameObject Gun8Status;
	public GameObject Gun9Status;
	
	/// <summary>
	/// Disabled and shown with UnActiveNext when the gun in view at index 2 to 9 reads as locked.
	/// </summary>
	public GameObject NextButton;
	
	public Sprite GunLocked;
	public Sprite GunUnlocked;

	/// <summary>
	/// Exact strings compared with WeponData's status getters; any other value leaves that gun's
	/// overlay and Button untouched.
	/// </summary>
	private string Lock = "Lock";
	private string Unlock = "Unlock";

	public static GunScreenScroller myInstance;
	
	/// <summary>
	/// Looks up the scene's instance on first access and caches it in myInstance; it gives null if
	/// none is loaded.
	/// </summary>
	public static GunScreenScroller Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(GunScreenScroller)) as GunScreenScroller;
			}
			return myInstance;
		}
	}

	/// <summary>
	/// Uses the starting local position as the resting target, so the carousel stays put until Next
	/// or Previous runs. Those methods expect this start to be at x = 0.
	/// </summary>
	void Start() {
		ObjectIndex = 1;
		target = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
	}

	void Update() {
		// MoveTowards returns exactly target once within speed, so x passes 0, -50, …, -400 and
		// lands exactly on the multiple. The exact comparisons in Next and Previous rely on this.
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, target, speed);

		// A key press during a slide does nothing, because x then sits between resting points.
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			Next();
		}
		else if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			Previous();
		}

		/*********** Index ON/OFF ************/
		setIndexSpriteAndAnimation ();
		
		/********* Condition Gun Status *********/
		CheckGunStatus ();

		// Only the first touch is examined, and a swipe is resolved on the frame its phase is
		// Ended.
		if(Input.touchCount > 0)
		{
			Touch t = Input.touches[0];
			switch (t.phase)
			{
				// Record initial touch position.
			case TouchPhase.Began:
				// Each new touch clears the last swipe result and starts a fresh candidate.
				lastSwipe = SwipeDirection.None;
				lastSwipeTime = 0;
				
				couldBeSwipe = true;
				startPos = t.position;
				startTime = Time.time;
				break;
				
				// Determine if the touch is a moving touch
			case TouchPhase.Moved:
				// Only vertical drift disqualifies a touch; horizontal distance is checked at
				// Ended. Once false, couldBeSwipe stays false until the next Began.
				if (Mathf.Abs(t.position.y - startPos.y) > comfortZone)
				{
					Debug.Log("Not a swipe. Swipe strayed " + (int)Mathf.Abs(t.position.y - startPos.y) + 
					          "px which is " + (int)(Mathf.Abs(t.position.y - startPos.y)-comfortZone) + "px outside the comfort zone.");
					couldBeSwipe = false;
				}
				
				break;
				
				// Report that a direction has been chosen when the finger is lifted
			case TouchPhase.Ended:
				if (couldBeSwipe) {
					float swipeTime = Time.time - startTime;
					// Distance along x only, that is |end.x − start.x|. For example, a start of
					// 300 and an end of 120 give 180.
					float swipeDist = (new Vector3(t.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					
					if (swipeTime < maxSwipeTime && swipeDist > minSwipeDist) {
						// Finger motion to the right pages back and motion to the left pages
						// forward, like dragging the strip. Since swipeDist must exceed 2, the
						// difference here is never zero.
						float swipeDirX = Mathf.Sign(t.position.x - startPos.x);
						
						if(swipeDirX>0.0f) {
							lastSwipe = SwipeDirection.right;
							Previous(); //ย้อนกลับมาหาย
						}
						else if(swipeDirX<0.0f) {
							lastSwipe = SwipeDirection.left;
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
	/// For each gun, "Lock" shows the GunLocked sprite, while "Unlock" sets GunUnlocked, hides the
	/// overlay and disables that panel's Button. Because this runs after setIndexSpriteAndAnimation
	/// each frame, it switches off the Button just enabled for an unlocked gun in view. Nothing in
	/// this class shows an overlay again once it is hidden.
	/// </summary>
	private void CheckGunStatus() {
		if(WeponData.Instance.Get_SniperM24_Status() == Lock) {
			Gun1Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_SniperM24_Status() == Unlock) {
			Gun1Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun1Status.SetActive(false);
			Gun1.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_Sniper_M24Semi_Status() == Lock) {
			Gun2Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_Sniper_M24Semi_Status() == Unlock) {
			Gun2Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun2Status.SetActive(false);
			Gun2.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_Lugar_Status() == Lock) {
			Gun3Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_Lugar_Status() == Unlock) {
			Gun3Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun3Status.SetActive(false);
			Gun3.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_MP44_Status() == Lock) {
			Gun4Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_MP44_Status() == Unlock) {
			Gun4Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun4Status.SetActive(false);
			Gun4.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_Bren_Status() == Lock) {
			Gun5Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_Bren_Status() == Unlock) {
			Gun5Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun5Status.SetActive(false);
			Gun5.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_PPSH_Status() == Lock) {
			Gun6Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_PPSH_Status() == Unlock) {
			Gun6Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun6Status.SetActive(false);
			Gun6.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_SMG_Status() == Lock) {
			Gun7Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_SMG_Status() == Unlock) {
			Gun7Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun7Status.SetActive(false);
			Gun7.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_SniperRifle_Status() == Lock) {
			Gun8Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_SniperRifle_Status() == Unlock) {
			Gun8Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun8Status.SetActive(false);
			Gun8.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if(WeponData.Instance.Get_PenzerSchrek_Status() == Lock) {
			Gun9Status.GetComponent<UnityEngine.UI.Image>().sprite = GunLocked;
		}else if(WeponData.Instance.Get_PenzerSchrek_Status() == Unlock) {
			Gun9Status.GetComponent<UnityEngine.UI.Image>().sprite = GunUnlocked;
			Gun9Status.SetActive(false);
			Gun9.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
	}
	
	/// <summary>
	/// Exactly one panel matches ObjectIndex: it gets indexOn, an enabled animator and isHidden
	/// false, while all others get indexOff and isHidden true. For indices 2 to 9 it also enables
	/// that panel's Button and sets NextButton from that gun's lock status.
	/// </summary>
	private void setIndexSpriteAndAnimation() {
		// Panel 1 always leaves NextButton active and never touches Gun1's Button, so that
		// Button's state comes only from CheckGunStatus and the scene.
		if (ObjectIndex == 1) {
			GunIndex1.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun1.enabled = true;
			Gun1.SetBool("isHidden", false);
			
			NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
			NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;
		}
		else {
			GunIndex1.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun1.SetBool("isHidden", true);
		}
		
		if (ObjectIndex == 2) {
			GunIndex2.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun2.enabled = true;
			Gun2.SetBool("isHidden", false);
			Gun2.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			// A gun in view reading "Lock" disables NextButton and shows UnActiveNext; any other
			// status, not only "Unlock", enables it.
			if(WeponData.Instance.Get_Sniper_M24Semi_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex2.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun2.SetBool("isHidden", true);
			Gun2.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 3) {
			GunIndex3.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun3.enabled = true;
			Gun3.SetBool("isHidden", false);
			Gun3.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			if(WeponData.Instance.Get_Lugar_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex3.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun3.SetBool("isHidden", true);
			Gun3.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 4) {
			GunIndex4.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun4.enabled = true;
			Gun4.SetBool("isHidden", false);
			Gun4.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			if(WeponData.Instance.Get_MP44_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex4.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun4.SetBool("isHidden", true);
			Gun4.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 5) {
			GunIndex5.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun5.enabled = true;
			Gun5.SetBool("isHidden", false);
			Gun5.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			if(WeponData.Instance.Get_Bren_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex5.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun5.SetBool("isHidden", true);
			Gun5.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 6) {
			GunIndex6.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun6.enabled = true;
			Gun6.SetBool("isHidden", false);
			Gun6.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			if(WeponData.Instance.Get_PPSH_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex6.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun6.SetBool("isHidden", true);
			Gun6.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 7) {
			GunIndex7.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun7.enabled = true;
			Gun7.SetBool("isHidden", false);
			Gun7.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			if(WeponData.Instance.Get_SMG_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex7.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun7.SetBool("isHidden", true);
			Gun7.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 8) {
			GunIndex8.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun8.enabled = true;
			Gun8.SetBool("isHidden", false);
			Gun8.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			if(WeponData.Instance.Get_SniperRifle_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex8.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun8.SetBool("isHidden", true);
			Gun8.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		
		if (ObjectIndex == 9) {
			GunIndex9.GetComponent<UnityEngine.UI.Image>().sprite = indexOn;
			Gun9.enabled = true;
			Gun9.SetBool("isHidden", false);
			Gun9.GetComponent<UnityEngine.UI.Button>().enabled = true;
			
			
			if(WeponData.Instance.Get_PenzerSchrek_Status() == Lock) {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = UnActiveNext;
			}else {
				NextButton.GetComponent<UnityEngine.UI.Button>().enabled = true;
				NextButton.GetComponent<UnityEngine.UI.Image>().sprite = ActiveNext;	
			}
		}
		else {
			GunIndex9.GetComponent<UnityEngine.UI.Image>().sprite = indexOff;
			Gun9.SetBool("isHidden", true);
			Gun9.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
	}

	/// <summary>
	/// Steps forward only when resting exactly on one of the eight positions from 0 to -2800, so
	/// index 9 at x = -3200 is the last. For example, at x = -800 (index 3) ObjectIndex becomes 4
	/// and target x becomes -1200.
	/// </summary>
	private void Next() {		
		if(transform.localPosition.x == 0 || transform.localPosition.x == -Offset || transform.localPosition.x == -(Offset*2) ||
		   transform.localPosition.x == -(Offset*3) || transform.localPosition.x == -(Offset*4) || transform.localPosition.x == -(Offset*5) ||
		   transform.localPosition.x == -(Offset*6) || transform.localPosition.x == -(Offset*7)) {
			ObjectIndex++;
			target = new Vector3(transform.localPosition.x - Offset, transform.localPosition.y, transform.localPosition.z);
		}
	}

	/// <summary>
	/// Mirrors Next: resting at any position from -400 to -3200 steps back one page, and at x = 0
	/// (index 1) nothing happens.
	/// </summary>
	private void Previous() {		
		if(transform.localPosition.x == -Offset || transform.localPosition.x == -(Offset*2) || transform.localPosition.x == -(Offset*3) ||
		   transform.localPosition.x == -(Offset*4) || transform.localPosition.x == -(Offset*5) || transform.localPosition.x == -(Offset*6) ||
		   transform.localPosition.x == -(Offset*7) || transform.localPosition.x == -(Offset*8)) {
			ObjectIndex--;
			target = new Vector3(transform.localPosition.x + Offset, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
