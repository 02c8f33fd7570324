/*
 * When any collider enters this trigger, the entering object is destroyed and a new c4 character
 * is spawned.
 */
using UnityEngine;

public class SpawnNewCharacter : MonoBehaviour {

	public GameObject c1;
	public GameObject c2;
	public GameObject c3;
	public GameObject c4;
	public GameObject c5;
	public GameObject z1;
	public GameObject z2;
	public GameObject z3;
	public GameObject z4;
	public GameObject z5;

	void OnTriggerEnter(Collider other) { 
		Destroy (other.gameObject);
		CreateRandomCharacter (); }

	public enum DirectionEnum {left = -1, right = 1,cross=2};
	void CreateRandomCharacter(){
		// The spawn sits at x -6 with a random height between -1.8 and 2.3, on the spawner's own
		// z.
		Vector3 newPos=new Vector3(-6,Random.Range(-1.8f, 2.3f),transform.position.z);
		Instantiate (c4, newPos, Quaternion.identity);
		}	

}
