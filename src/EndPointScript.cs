/*
 * Spawns a firework at each child of blastobj, 0.1 seconds apart, and destroys each one after 2
 * seconds. GameController runs this as a coroutine when the level is completed.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable CS0168, CS0219

public class EndPointScript : MonoBehaviour {

	public Transform blastobj;
	public GameObject _FireWorksPrefab;
	
	public IEnumerator waitforblast() {
		foreach( Transform t in blastobj ) {

			GameObject blast = Instantiate (_FireWorksPrefab, t.transform.position, t.transform.rotation );
			Destroy (blast, 2f);
			
			yield return new WaitForSeconds (0.1f);
			
		}
	}
}
