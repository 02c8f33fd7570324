/*
 * Spawns a random prefab from enemies at this object's position on a self-repeating timer. The
 * first spawn comes after spawnDelay seconds, and each one after that waits the random time drawn
 * in Spawn. Each spawned enemy's MoveCharacter gets this spawner's direction and a random speed.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public GameObject[] enemies;
	public float spawnTime = 5f;
	public float spawnDelay = 3f;
	public float direction=1;
	void Start ()
	{
		Invoke ("Spawn", spawnDelay);

	
	}
	void Spawn ()
	{
		// A whole 5, 6 or 7 seconds between spawns.
		float randtime = Random.Range(5, 8);
		float randspeed =Random.Range(1f, 4f);
		int randomIndex = Random.Range (0, enemies.Length);
		// The z is the chosen index, so index 2 spawns at z 2.
		Vector3 randPos = new Vector3(transform.position.x,transform.position.y,randomIndex);
		GameObject instantiatedEnemy = Instantiate (enemies [randomIndex], randPos , transform.rotation);
		// Every prefab in enemies needs a MoveCharacter component, or the assignments below fail.
		MoveCharacter instanceScript = instantiatedEnemy.GetComponent<MoveCharacter>();
		instanceScript.direction = direction;
		instanceScript.speed = randspeed;

		Invoke ("Spawn",randtime);
	}

}
