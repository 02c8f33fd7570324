/*
 * Walks a character along x each frame by direction times speed times the frame's time.
 */
using UnityEngine;

public class MoveCharacter : MonoBehaviour {

	public float direction;
	public float speed;

	void Update () {
		transform.Translate (Vector3.right * direction * speed * Time.deltaTime);
	}

}
