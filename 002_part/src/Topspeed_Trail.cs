using UnityEngine;
using System.Collections;

public class TopSpeed_Trail : MonoBehaviour {

	public  Renderer trail_R ; 
	public  Renderer trail_L;
	
	 void  Start (){ 
		 /* Check the contact trail visibility*/
		trail_R.enabled = false;
		trail_L.enabled = false;
	}
	
	 void  Update (){
		 
		 /* Check the contact trail visibility*/
		StartCoroutine (trailVisible ()); 
	}
	
	 public IEnumerator trailVisible () {
		bool flag = true;
		// The check runs one frame after the coroutine starts, so the trails follow the speed one
		// frame late.
		yield return null;
		
		// A speed of exactly 800 counts as slow and hides the trails.
		if(moveairplane.speed > 800){ /* Contact trail display at 800 speed or more */
			 
			 trail_R.enabled = true;
			 trail_L.enabled = true;
	      }
		  else{ /* Changing the appearance of contact trail */
			  
			  if(trail_R.enabled == flag)
					trail_R.enabled = false;
		      
			  if(trail_L.enabled == flag)
				 trail_L.enabled = false;
		  }
	}
	
}
