/*
 * Any collision schedules this object's destruction one second later.
 */
using UnityEngine;

public class colihit_destroy : MonoBehaviour {

    void OnCollisionEnter( Collision collision  ){

        Destroy(this.gameObject, 1);

    }


}
