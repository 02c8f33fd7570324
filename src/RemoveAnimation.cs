/*
 * Destroys its own GameObject when DestroyAfeteranimation is called.
 */
using UnityEngine;

public class RemoveAnimation : MonoBehaviour {

	void DestroyAfeteranimation()
	{
		Destroy (gameObject);
	}

}
