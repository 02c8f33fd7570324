/*
 * On start, logs entry, creates one enemy at the world origin with this object's rotation, and
 * logs its name.
 */
using UnityEngine;

public class TestSpawn : MonoBehaviour
{
	public GameObject enemy;
	void Start ()
	{
		Debug.Log ("Entered start");
		var enemyInstance = Instantiate (enemy, new Vector2 (0,0), transform.rotation);
		Debug.Log (enemyInstance.name);
	}

	void Update ()
	{
		
	}

}
