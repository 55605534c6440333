/*
 * Pages among four store sub-panels by sliding this transform in 400-unit steps. Arrow keys and
 * horizontal touch swipes call Next or Previous, which update ObjectIndex and target together, but
 * only while the transform sits exactly on a page stop. Update moves the transform toward target
 * every frame, so a page change plays out over several frames, and any request made during that
 * slide fails the stop check. After input, setIndexSpriteAndAnimation makes the page numbered by
 * ObjectIndex the only visible, clickable one and lights its indicator.
 */
using UnityEngine;
using UnityEngine.UI;

    public class StoreSubScreenController : MonoBehaviour
    {

        //For Swipe
        private int ObjectIndex;		

        private Vector3 target;							//Move to this		
        public GameObject StoreIndex1, StoreIndex2, StoreIndex3, StoreIndex4;
        public Sprite indexOff, indexOn;
        public Animator Object1, Object2, Object3, Object4;
        /// <summary>
        /// The step is in units per frame, not per second: 400 / 50 = 8 frames per page change.
        /// </summary>
        private float speed = 50;
	
		/// <summary>
		/// This distance must match the panel spacing, since Next and Previous compare x with
		/// multiples of it: 0, -400, -800 and -1200.
		/// </summary>
		private float Offset = 400;

		

		//Swipe Mechanics
		public enum SwipeDirection
		{
			None,
			right,
			left		
		}
		private float startTime;							//Time at Touch
		private Vector2 startPos;						//Position of Touch

		private bool couldBeSwipe;

		public StoreSubScreenController.SwipeDirection lastSwipe;
		private float comfortZone = 450;						//A Comfort Area, where Swipes are Okay

		private float lastSwipeTime;						//Time at End

		private float minSwipeDist = 2;					//Minimum Swipe Distance
		private float maxSwipeTime = 1;						//Maximum Swipe Time

	
		//Singleton
		public static StoreSubScreenController myInstance;
	
		/// <summary>
		/// On first access, or after the cached object is destroyed, this searches the scene for an
		/// active StoreSubScreenController; it returns null if there is none.
		/// </summary>
		public static StoreSubScreenController Instance
		{
			get
			{
				if(myInstance==null)
				{
					myInstance = FindObjectOfType(typeof (StoreSubScreenController)) as StoreSubScreenController ;
				}
			
				return myInstance;
			}
		}
		

		public bool isPlay = true;
	
	void Start () 
	{
        ObjectIndex = 1;
        // Copying the current position into target means no movement until the first page change;
        // the stops in Next and Previous treat this x as 0.
        target = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
    }

        void Update()
        {
            // Called before input is handled, so a page change made this frame starts moving on
            // the next frame.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed);

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                Next();

            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                Previous();
            }
            // Indicators and panels follow ObjectIndex every frame, not just when it changes, so
            // states set elsewhere on these components are overwritten.
            setIndexSpriteAndAnimation();

            if (Input.touchCount > 0)
            {
                // Only the first touch drives the gesture state, so extra fingers are ignored.
                Touch touch = Input.touches[0];
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        lastSwipe = SwipeDirection.None;
                        lastSwipeTime = 0;
                        couldBeSwipe = true;
                        startPos = touch.position;
                        startTime = Time.time;
                        break;


                    case TouchPhase.Moved:
                        // Drift above 450 pixels on the y axis marks the touch as not a swipe, and
                        // nothing resets couldBeSwipe before the next Began.
                        if (Mathf.Abs(touch.position.y - startPos.y) > comfortZone)
                        {
                            Debug.Log("Not a swipe. Swipe strayed " + (int)Mathf.Abs(touch.position.y - startPos.y) + "px which is " + (int)(Mathf.Abs(touch.position.y - startPos.y) - comfortZone) + "px outside the comfort zone.");
                            couldBeSwipe = false;
                        }
                        break;

                    case TouchPhase.Ended:
                        if (couldBeSwipe)
                        {
                            // The gesture must end within 1 second of Began to count; a 1.2 second
                            // drag is dropped.
                            float swipeTime = Time.time - startTime;
                            // Zeroing y leaves the horizontal gap, e.g. x 100 to x 40 gives 60
                            // pixels.
                            float swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                            if ((swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist))
                            {
                                float swipeDir = Mathf.Sign(touch.position.x - startPos.x);

                                // Moving right calls Previous and moving left calls Next;
                                // lastSwipe records the direction even when the page is already at
                                // an end and nothing moves.
                                if (swipeDir > 0)
                                {
                                    lastSwipe = SwipeDirection.right;
                                    Previous();
                                }
                                else if (swipeDir < 0)
                                {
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

        void setIndexSpriteAndAnimation()
        {
            // The Image, Animator and Button are all fetched with GetComponent every frame, so
            // each StoreIndex and Object field must be assigned with those components on it.
            if (ObjectIndex == 1)
            {
                StoreIndex1.GetComponent<Image>().sprite = indexOn;
                // Enables the selected Animator before clearing isHidden; the other branches never
                // disable it, they only set isHidden to true.
                Object1.enabled = true;
                Object1.GetComponent<Animator>().SetBool("isHidden", false);
                Object1.GetComponent<Button>().enabled = true;
            }
            else
            {
                StoreIndex1.GetComponent<Image>().sprite = indexOff;
                Object1.GetComponent<Animator>().SetBool("isHidden", true);
                Object1.GetComponent<Button>().enabled = false;
            }
            if (ObjectIndex == 2)
            {
                StoreIndex2.GetComponent<Image>().sprite = indexOn;
                Object2.enabled = true;
                Object2.GetComponent<Animator>().SetBool("isHidden", false);
                Object2.GetComponent<Button>().enabled = true;
            }
            else
            {
                StoreIndex2.GetComponent<Image>().sprite = indexOff;
                Object2.GetComponent<Animator>().SetBool("isHidden", true);
                Object2.GetComponent<Button>().enabled = false;
            }
            if (ObjectIndex == 3)
            {
                StoreIndex3.GetComponent<Image>().sprite = indexOn;
                Object3.enabled = true;
                Object3.GetComponent<Animator>().SetBool("isHidden", false);
                Object3.GetComponent<Button>().enabled = true;
            }
            else
            {
                StoreIndex3.GetComponent<Image>().sprite = indexOff;
                Object3.GetComponent<Animator>().SetBool("isHidden", true);
                Object3.GetComponent<Button>().enabled = false;
            }
            if (ObjectIndex == 4)
            {
                StoreIndex4.GetComponent<Image>().sprite = indexOn;
                Object4.enabled = true;
                Object4.GetComponent<Animator>().SetBool("isHidden", false);
                Object4.GetComponent<Button>().enabled = true;
            }
            else
            {
                StoreIndex4.GetComponent<Image>().sprite = indexOff;
                Object4.GetComponent<Animator>().SetBool("isHidden", true);
                Object4.GetComponent<Button>().enabled = false;
            }
        }

		
		void Next()
		{
			// Forward moves start from x = 0, -400 or -800 only, so page 4 at -1200 is the last.
			// For example, from -400 it targets -800 and sets ObjectIndex to 3.
			if(transform.localPosition.x==0 ||transform.localPosition.x==-Offset ||transform.localPosition.x==-Offset*2)
			{
                ObjectIndex += 1;
				target= new Vector3(transform.localPosition.x-Offset ,transform.localPosition.y ,transform.localPosition.z);

			}

		}

		
		void Previous()
		{
			// Backward moves start from -400, -800 or -1200 only, so page 1 at x = 0 ignores
			// Previous and ObjectIndex stays within 1 to 4.
			if(transform.localPosition.x==-Offset||transform.localPosition.x==-(Offset*2)||transform.localPosition.x==(-Offset*3))
			{
                ObjectIndex -= 1;
				target= new Vector3(transform.localPosition.x+Offset,transform.localPosition.y,transform.localPosition.z);
				
			}
			
		}
	}
