/*
 * Moves this object to the entry of position matching the player spawn index GameController picked
 * in Awake, so both arrays must line up.
 */
using UnityEngine;

public class PlaceObjectAccordinToPlayerPos : MonoBehaviour {
	public Vector3 [] position;
	private int Player_Pos_index ;
	// Use this for initialization
	void Start () 
	{
		Player_Pos_index = GameController.Instance.asigned_Position;
		this.gameObject.transform.position = new Vector3(position[Player_Pos_index].x,position[Player_Pos_index].y,position[Player_Pos_index].z);

		
	}
	
	
}
