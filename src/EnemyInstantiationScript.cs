/*
 * On Awake, loads the opponent prefab named after ControllerScript.team2, parents it under this
 * object with a fixed scale, offset and rotation, then asks this object's scripts to play the idle
 * animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {



    void Awake() { 
				GameObject opponent = Instantiate(Resources.Load("Prefabs/Opponents/Opponent_" + ControllerScript.team2))  as GameObject;
				opponent.name = "mixamorig:Hips";
				opponent.transform.parent = 			 gameObject.transform;
				opponent.transform.localScale = 		 new Vector3(0.8372937f,0.8372937f,0.8372937f);
				opponent.transform.localPosition = 		 new Vector3(0f, 1.142179f, 0f);
				opponent.transform.eulerAngles =  		 new Vector3(0f, 0.0001f, 0f);
				
				gameObject.SendMessage("playIdleAnimation");
    }
	
}
