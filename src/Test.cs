using UnityEngine;

public class Test : MonoBehaviour {
	private float farLeft=-8f;
	private float farRight=8f;
	private float farTop=7f;
	 private float farbottom=-7f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves one unit per second along its local x. It is destroyed once it leaves x in [-8, 8]
		// or y in [-7, 7].
		transform.Translate (Vector3.right *Time.deltaTime);
		if (transform.position.x < farLeft || transform.position.x > farRight || transform.position.y > farTop || transform.position.y < farbottom) {
			Destroy (this.transform.gameObject);

		}
	}
}
