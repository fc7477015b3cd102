using UnityEngine;

/// <summary>
/// OnGUI also draws in the editor. There centerObject keeps its Inspector value while no player is
/// selected, and drawBlip needs it set.
/// </summary>
[ExecuteInEditMode]
public class rader : MonoBehaviour
{
	
	public Texture blip;         /* Enemy radar display */ 
	
	public Texture pblip;        /* Ally radar display */ 
	
	public Texture radarBG;      /* Backgrounds displayed on the radar main body */ 
	
	public Transform centerObject;  /* Where radar is located  */ 

	public float mapScale = 1.0f;   /* Radar on map scale change make it became more detailed*/ 
	
	public Vector2 mapCenter = new Vector2(80,80); /* Of original radar location's point */ 
	
	public int mapSize =160;   /* Radar map size */ 

     public int playerDisp=0;  /* Ally radar on north, south, east, and west  */

     void Start()
     {
		 if( SelectCharacter.currentPlayer == null )return;
         centerObject = SelectCharacter.currentPlayer.transform;
     }

	void Update () {
		if( SelectCharacter.currentPlayer == null )return;

        centerObject = SelectCharacter.currentPlayer.transform;
		}


	 public void OnGUI(){

		// The background is centred on mapCenter. With (80,80) and size 160 it covers 0 to 160 on
		// both axes.
		GUI.DrawTexture (new Rect (mapCenter.x-mapSize/2, mapCenter.y-mapSize/2, mapSize, mapSize), radarBG, ScaleMode.ScaleToFit, true, 0);
		/*backgrounds displayed on the radar main body */
		
		DrawBlipsForEnemies();
		
		// When playerDisp is 0, ally blips are hidden.
		if(playerDisp!=0)
		DrawBlipsForPlayers();
	}
	
	
	
	
	/* Method of cursor display on the radar*/
	
	public void drawBlip (object go, object aTexture) {
			
		Vector3 playerPos = centerObject.position;
		
		Transform aTransform = ((GameObject)go).transform;
		Vector3 p = aTransform.position;
		float distanceToPlayer = Vector3.Distance(playerPos, p);//Distance
		

		float dy = playerPos.x - p.x;
		float dx = playerPos.z - p.z;
		// Worked example: a target 100 units along +z with player yaw 0 gives Atan2(0,-100)=180.
		// Subtracting 270 leaves -90, so vecx is 0 and vecy is -100. The blip appears above the
		// centre, because GUI y grows downward.
		float angleToTarget = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y ;
		float vecx = distanceToPlayer * Mathf.Cos(angleToTarget * Mathf.Deg2Rad);
		float vecy = distanceToPlayer * Mathf.Sin(angleToTarget * Mathf.Deg2Rad); 
		vecx *= mapScale;
		vecy *= mapScale;

		// The cutoff is the radar's radius on the map, after mapScale. The player's own tagged
		// object is at distance 0 and draws at mapCenter.
		if(distanceToPlayer * mapScale <= mapSize/2){
			GUI.DrawTexture(new Rect(mapCenter.x+vecx ,mapCenter.y+vecy, 8, 8), (Texture)aTexture);
		
		}
	
	}
	
	/* Ready for the display of all objects on the enemy tags */
	public void DrawBlipsForEnemies(){

    GameObject[] targets = null;
    targets = GameObject.FindGameObjectsWithTag("Enemy"); /* Confirmation of all objects on the enemy tags */
		
		foreach(GameObject go in targets){
		
		drawBlip(go,blip);
		}
		
	}
	
	
	
	/* Ready for the display of all objects on the ally tags */
public void DrawBlipsForPlayers(){

    GameObject[] targets = null;
    targets = GameObject.FindGameObjectsWithTag("Player"); /* Confirmation of all objects on the ally tags */
		
		foreach(GameObject go in targets){
		
		drawBlip(go,pblip);
		}
		
	}
	
	
	
}
