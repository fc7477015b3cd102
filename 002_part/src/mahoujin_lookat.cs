using UnityEngine;

public class mahoujin_lookat : MonoBehaviour {

	public float maxTargetDistance = 1000.0f; /* Maximum tracking if the distance */
	
	public int shootAngle = 360; /* Tracking angle if the distance 
                                  If these two conditions are met, to aim  */ 
	
	public void Update (){
		
			Vector3 target = CharacterDamage.hit_Pos;  /* Variable used to keep track of, CharacterDamage underlying substitution */
			// print writes to the Console every frame.
			print (CharacterDamage.hit_Pos);
		
		if(target != null){
			transform.LookAt(target);
			// Debug.DrawLine is an editor aid and draws nothing in a built player.
			Debug.DrawLine(transform.position, target, Color.red);
		}
			
	}
}
