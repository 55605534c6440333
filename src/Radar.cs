/*
 * Draws a radar overlay in OnGUI: a square background plus a 2x2 blip for every object whose tag
 * appears in RadaObjects. Each blip is placed by its distance and bearing from the Player-tagged
 * object and turns with that object's yaw.
 */
using UnityEngine;
using UnityEngine.UI;

public class Radar : MonoBehaviour
{

	public Texture radarBG;
	public Transform centerObject; 
	[System.Serializable]
	public class RComp 
	{
		public Texture OnRadar;
		public string TagName;
	}
	public RComp[] RadaObjects;
	
	private Vector2 mapCenter;
	public  float mapScale = .3f;
	public float RadarSize = 150f;
	public float maxDist = 200f;


	private void Start()
		{
		centerObject = GameObject.FindGameObjectWithTag ("Player").transform;
		}

	public void OnGUI(){
		if  (centerObject) 
		{
			Rect radarArea = new Rect (RadarSize - 85f, 100f, RadarSize, RadarSize);
			GUI.DrawTexture (radarArea, radarBG);
		
			// The center of the background: with RadarSize 150 it sits at (65, 100), centered at (140, 175).
			mapCenter = new Vector2(radarArea.x + RadarSize/2, radarArea.y + RadarSize/2);
			foreach  (RComp c in RadaObjects)
			{
				GameObject[] array = GameObject.FindGameObjectsWithTag (c.TagName);
				foreach (GameObject tempgo in array)
				{
					drawBlip (tempgo,c.OnRadar);
				}
			}
			
		} 
	}
	
	private void drawBlip(GameObject go, Texture aTexture)
	{
		Vector3  centerPos = centerObject.position;
		Vector3 objectPos = go.transform.position;
		float distanceToObject = Vector3.Distance(centerPos, objectPos);
		float deltaY = centerPos.x - objectPos.x;
		float deltaX = centerPos.z - objectPos.z;
		// The bearing comes from the x and z offsets and is shifted by 270 degrees and by the
		// player's y rotation, so the map turns with the player.
		float angleInDegrees = (Mathf.Atan2(deltaY, deltaX)*180 / Mathf.PI) - 270  - centerObject.eulerAngles.y;
		float newX =1 * distanceToObject * Mathf.Cos(angleInDegrees * Mathf.PI / 180);
		float newY = distanceToObject * Mathf.Sin(angleInDegrees * Mathf.PI / 180);
		newX *= mapScale;
		newY *= mapScale;
		// With mapScale 0.3 and maxDist 200, a blip lands at most 60 px from the center, inside
		// the 75 px half-width. For example, an object 100 units away is drawn 30 px out.
		if (distanceToObject <= maxDist)
		{
			GUI.DrawTexture(new Rect(mapCenter.x + newX, mapCenter.y + newY,2,2),aTexture);
			}
	}
}
