/*
 * Handles single-finger touch input for shooting and dragging. When a touch begins, it raycasts
 * through the touch point. If the nearest object hit is a civilian or zombie with a Draggable
 * object directly behind it, that character is removed, an effect and sound play, and the score,
 * lives or game state change according to GameConstants.gameMode. The same touch start can grab a
 * Draggable object, which then follows the finger at its own depth until the touch ends. An
 * interstitial ad is loaded on Awake and shown only on a mode-3 game over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Movecrosshair : MonoBehaviour
{
	private float dist;
	private bool dragging = false;
	/// <summary>
	/// World-space gap between the grabbed object and the touch point at grab time, so the object
	/// keeps its place relative to the finger instead of snapping its centre to it.
	/// </summary>
	private Vector3 offset;
	private Transform toDrag;
	public GameObject deathSplash;
	public GameObject deathSmoke;
	public AudioClip deathClip;
	public AudioClip pointClip;
	private AudioSource playerAudio;
	public Image damageImage;
	public Color flashColor = new Color (1f, 0f, 0f, 0.5f);
	public float flashSpeed = 2f;
	/// <summary>
	/// Set by a civilian hit late in one frame and read at the top of the next, so the flash colour
	/// is applied for one frame and then fades.
	/// </summary>
	bool damageTaken = false;
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    

    /// <summary>
    /// Requesting the interstitial here gives it time to load before a mode-3 game over tries to
    /// show it.
    /// </summary>
    void Awake()
	{
        RequestInterstitial ();
    }

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Create an interstitial.
        this.interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID")
            .Build();

        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }

  


    void Update ()
	{
		if (damageTaken) {
			damageImage.color = flashColor;
		} else {
			// Each frame moves the colour a fraction flashSpeed*deltaTime toward clear, so the
			// fade slows as it nears clear. For example, 2 at 60 fps moves it about 3% of the
			// remaining way.
			damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed *
				Time.deltaTime);
		}
		damageTaken = false;
		if (Input.touchCount == 1) {
		Touch ourfinger = Input.touches [0];
	
		Vector3 newPosition;
		Vector3 guiPosition = ourfinger.position;
		if (Input.GetTouch(0).phase == TouchPhase.Began)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch (0).position);
			RaycastHit[] hits;
			// Sorting by distance makes hits[0] the nearest object and hits[1] the one directly
			// behind it.
			hits = Physics.RaycastAll(ray,Mathf.Infinity).OrderBy (h => h.distance).ToArray ();
			if (hits.Length > 1) {
			Debug.Log ("HitTag"+hits[0].transform.tag);
			Debug.Log ("HitTag"+hits[1].transform.tag);
				// A hit only counts when a Draggable object lies right behind the character along
				// the touch ray.
				if (hits[0].transform.gameObject.tag == "civilian"&&hits[1].transform.tag == "Draggable") {
					Instantiate (deathSmoke, hits[0].transform.position, hits[0].transform.rotation);
					Destroy (hits[0].transform.gameObject);
						damageTaken = true;
						// Mode 1 costs a point and a life, mode 2 costs only a point, and mode 3
						// ends the game.
						if(GameConstants.gameMode==1)
						{
						GameScore.Removepoint ();
						Lives.lifeCount=Lives.lifeCount-1;
						}
						else if(GameConstants.gameMode==2){
							GameScore.Removepoint ();
							
						}
						else if(GameConstants.gameMode==3){
							if (this.interstitial.IsLoaded()) 
							{
								this.interstitial.Show();
							}
                            Application.LoadLevel ("GameOver");
						}
					
					GetComponent<AudioSource> ().PlayOneShot (deathClip);
					}
				
				if (hits[0].transform.gameObject.tag == "zombie"&&hits[1].transform.tag == "Draggable") {
					Instantiate (deathSplash, hits[0].transform.position, hits[0].transform.rotation);
					Destroy (hits[0].transform.gameObject);
					GameScore.Addpoint ();
					GetComponent<AudioSource> ().PlayOneShot (pointClip);
				}
			}
		}
		// A drag starts only when the nearest collider under the finger is itself Draggable.
		if (ourfinger.phase == TouchPhase.Began) {
			RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (guiPosition);
				if (Physics.Raycast (ray, out hit)) 
				{

				if (hit.collider.tag == "Draggable") 
					{
						toDrag = hit.transform;
						// This z distance from the camera is passed as the screen point's depth,
						// so ScreenToWorldPoint lands at the object's depth. For example, camera
						// at z -10 and object at z 0 gives 10.
						dist = hit.transform.position.z- Camera.main.transform.position.z;
						newPosition = new Vector3(guiPosition.x, guiPosition.y, dist);
						newPosition = Camera.main.ScreenToWorldPoint(newPosition);
						offset = toDrag.position - newPosition;
						dragging = true;
					}
				
			}
		}

		if(dragging && ourfinger.phase==TouchPhase.Moved)
		{

			// Recomputes the point at the stored depth and reapplies the grab offset.
			newPosition = new Vector3 (Input.mousePosition.x,Input.mousePosition.y, dist);
			newPosition = Camera.main.ScreenToWorldPoint (newPosition) ;
			toDrag.position = newPosition + offset ;


		}
		if (dragging) {
		
			if (ourfinger.phase == TouchPhase.Ended || ourfinger.phase == TouchPhase.Canceled) {
				dragging = false;
			}
		}
		} else {
			// Any touch count other than exactly one drops the current drag.
			dragging = false;		
		}

	}

}
