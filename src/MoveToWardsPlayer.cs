/*
 * Same navigation behaviour as MoveToWards: Start takes a target index from GameController, looks
 * up the Player-tagged transform and caches the NavMeshAgent. Update then keeps the agent headed
 * for the chosen point.
 */
using UnityEngine;

public class MoveToWardsPlayer : MonoBehaviour {

	public Transform Target;	
	private NavMeshAgent agent;
	public Vector3 targetPostion;
	public Transform Direction;
	private int levelindex;
	private int random_Point = 0;
 
	public Transform[] target_Points;
    public static MoveToWardsPlayer myInstance;
 
	public static MoveToWardsPlayer Instance {
		get {
			if (myInstance == null) {
				myInstance =FindObjectOfType(typeof(MoveToWardsPlayer)) as MoveToWardsPlayer;
			}
			return myInstance;
		}
	}

	// Use this for initialization
	void Start () {
		levelindex = MenuUIManager.levelindex;
			// setTarget runs before the agent is fetched. Update needs both, and Start completes
			// before the first Update.
			setTarget ();
			agent = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update(){
		targetPostion = Direction.position;
		 agent.SetDestination(Target.position);
	}

	void setTarget(){
		random_Point = GameController.Instance.get_free_target_index ();
		Target = target_Points [random_Point].transform;
			Direction = GameObject.FindGameObjectWithTag ("Player").transform;
	}
}
