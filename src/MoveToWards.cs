/*
 * Steers this object's NavMeshAgent toward one of target_Points, chosen at Start from the index
 * GameController hands out, and resends that destination every frame. It also copies the
 * Player-tagged object's position into targetPostion each frame. The returned index must fall
 * inside target_Points.
 */
using UnityEngine;

public class MoveToWards : MonoBehaviour {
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

	void Start()
	{
		levelindex = MenuUIManager.levelindex;
			setTarget ();
			agent = GetComponent<NavMeshAgent>();
	}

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
