/*
 * Drives the stalking figure. A coroutine started in Start rolls against agro every hauntDelay
 * seconds and, on a hit, picks a haunt type by difficulty. FixedUpdate keeps the figure facing the
 * player and snapped to the ground, and raises or lowers screen noise and a noise sound with the
 * player's distance. The DFCT difficulty string sets agro, the chase countdown and the delay.
 * Other scripts call haunt or forceHaunt and touch destroyScreen and noiseSound through the static
 * instance. Setting slenderActive false makes the lottery hide the figure, stop its coroutines and
 * disable the component.
 */
using UnityEngine;
using System.Collections;

public class SL_slender : MonoBehaviour {
	public static SL_slender instance;
	public GameObject pawn;
	/// <summary>
	/// Gates the noise build-up in FixedUpdate. It is cleared when the pawn leaves view and set
	/// again as soon as the pawn is seen.
	/// </summary>
	public bool destroyScreen = true;
	public Camera mainCameraObject;
	bool chasing;
	bool tricking;
	GameObject playerObject;
	Transform playerGround;
	DistortionAndNoise noise;
	public GameObject[] spotRoots;
	public bool slenderActive = true;
	bool chasingCoroutine;

	public Collider deathColllider;

	/// <summary>
	/// Counts physics steps of clear sight left before a chase starts. It resets to
	/// basicChasingTime each time it runs out.
	/// </summary>
	int chasingTime;
	int basicChasingTime;

	public AudioSource noiseSound;

	int hauntDelay;
	/// <summary>
	/// Blocks repeated FACE, SPY and indoor-spot haunts until a HIDE clears it.
	/// </summary>
	bool alreadyHaunted;

	public AudioSource hideSound;

	public AudioSource hauntSound;



	/// <summary>
	/// Percentage chance of a haunt on each lottery roll, and a gate for several haunt types. Start
	/// overwrites it for the three known difficulties.
	/// </summary>
	public int agro = 10;

	int layerMask;

	int teleportCount;
	void Start () {
		instance = this; 
		noise = Camera.main.GetComponent<DistortionAndNoise>();
		playerObject = GameObject.Find("PLAYER");

		playerGround = playerObject.transform.Find("playerGround");
		
		// If DFCT holds none of the three strings, agro keeps its inspector value while
		// basicChasingTime and hauntDelay stay 0. The chase countdown then trips on the first
		// visible step, and the lottery waits zero seconds between rolls.
		if (PlayerPrefs.GetString("DFCT") == "easy") {
			agro = 1; 
			basicChasingTime = 500;
			hauntDelay = 3;
		}
		if (PlayerPrefs.GetString("DFCT") == "normal") {
			agro = 5; 
			basicChasingTime = 250;
			hauntDelay = 2;
		}
		if (PlayerPrefs.GetString("DFCT") == "hard") {
			agro = 10;
			basicChasingTime = 100;
			hauntDelay = 1;
		}

		chasingTime = basicChasingTime;
		// Inverting the single-bit mask selects every layer except 11, so the ground ray passes
		// through layer-11 objects.
		layerMask = 1 << 11;
		layerMask = ~layerMask;
		StartCoroutine(hauntLottery());
	}
	float playerDistance = 9999;
	void FixedUpdate () {

			if (!noiseSound.isPlaying) {
				noiseSound.Play();
			}
			
			// The target uses the figure's own height, so LookAt turns it only around the vertical
			// axis.
			Vector3 destinationPosition = playerGround.position;
			destinationPosition.y = transform.position.y;
			
			gameObject.transform.LookAt(destinationPosition, Vector3.up);
			
			if (pawn.renderer.isVisible && !destroyScreen) {
				destroyScreen = true;
			}
			
				if (SL_Game.instance.alive) {

				RaycastHit hit;
				
				// Both rays start 2 units above the figure. The downward ray drops the figure onto
				// the first surface outside layer 11, which grounds it again after each teleport.
				Vector3 position = transform.position;
				position.y += 2;
				if (Physics.Raycast(position , -Vector3.up, out hit, Mathf.Infinity, layerMask))
				{
					Debug.Log(hit.point);
					transform.position = hit.point;
				}

					// viewClear stays true only when the 5-unit forward ray hits nothing. That ray
					// has no layer mask, and hitting the player with it starts a chase at once.
					bool viewClear = true;
					
					Vector3 forward = transform.TransformDirection(Vector3.forward);
					if (Physics.Raycast(position, forward, out hit, 5))
					{
						if (hit.collider.name == "PLAYER") {
							chasing = true;
						}
						viewClear = false;
					}
		
					

				
				playerDistance = Vector3.Distance(gameObject.transform.position, playerObject.transform.position);
		
				if (playerDistance < 30 && !tricking && this.destroyScreen) {
					// The caps shrink with distance. At 10 units grain is capped at 0.5 and
					// distortion at 0.025. Past about 14.5 units both hold at the far floors of 0.05
					// and 0.002. Below the cap each value grows by 1 per second.
					float grainMax = Mathf.Max(1.5f - playerDistance * 0.1f, 0.05f);
					float distortionMax = Mathf.Max((1.5f - playerDistance * 0.1f) * 0.05f, 0.002f);
					noise.grainIntensityMax += Time.fixedDeltaTime;
					noise.distortionAmplitudeScale += Time.fixedDeltaTime;
					if (noise.grainIntensityMax > grainMax) {
						noise.grainIntensityMax = grainMax;
					}
					
					if (noise.distortionAmplitudeScale > distortionMax) {
						noise.distortionAmplitudeScale = distortionMax;
					}
					
					// The volume rises by 1 per second while the figure is near.
					noiseSound.volume += Time.fixedDeltaTime;

					// While the figure is on screen and the forward ray is clear, chasingTime
					// drops by one per physics step. On hard that is 100 steps, or 2 seconds at
					// Unity's default 0.02-second step, before chasing begins.
					if (pawn.renderer.isVisible && viewClear) {
						chasingTime -- ;
						if (chasingTime <= 0) {
							chasingTime = basicChasingTime;
							chasing = true;
						}
					}else if (!pawn.renderer.isVisible) {
						chasing = false;
						destroyScreen = false;
					}
				
				}else {
					// When far away or during a trick, grain and distortion fall by 1 per second
					// to floors of 0.05 and 0.002. The volume falls half as fast, to a floor of
					// 0.15.
					noise.grainIntensityMax -= Time.fixedDeltaTime;
					noise.distortionAmplitudeScale -= Time.fixedDeltaTime;
					noiseSound.volume -= Time.fixedDeltaTime * 0.5f;
					if (noise.grainIntensityMax < 0.05f) {
						noise.grainIntensityMax = 0.05f;
					}
					if (noise.distortionAmplitudeScale < 0.002f) {
						noise.distortionAmplitudeScale = 0.002f;
					}
					if (noiseSound.volume < 0.15f) {
						noiseSound.volume = 0.15f;
					}
				}

					
					if (chasing) {
						// Integer Random.Range excludes its maximum, so each physics step moves
						// the figure -0.1 or 0 sideways and 0 to 0.4 forward in its local space.
						gameObject.transform.Translate(Random.Range(-1, 1) * 0.1f, 0, Random.Range(0, 5) * 0.1f);

					}
			
				}else if (!SL_Game.instance.alive) {
					noise.grainIntensityMax = 10;
					noiseSound.volume = 0.1f;
				}

			
		
	}
	/// <summary>
	/// Applies one haunt type behind guards. HIDE needs the pawn off screen, and CHASE, FACE, SPY
	/// and TRICK need the player outside a building. When the player is inside and not yet haunted,
	/// any type instead tries an indoor spot. TELEPORT is checked last, whatever those branches
	/// did.
	/// </summary>
	public void haunt(string type) {
		if (playerObject == null) {
			playerObject = GameObject.Find("PLAYER");
		}
		if (type == "HIDE" && !pawn.renderer.isVisible) {
			hideSound.gameObject.transform.position = gameObject.transform.position;
			hideSound.Play();
			chasing = false;
			Debug.Log("hide");
			// HIDE moves the figure 15 units behind the player's facing direction and re-arms FACE
			// and SPY. FACE puts it 30 units ahead, and SPY puts it 10 units behind.
			Vector3 farDestination = playerObject.transform.position - playerObject.transform.forward * 15;
			gameObject.transform.position = farDestination;
			alreadyHaunted = false;
		}else if(!SL_Player.instance.insideBuilding){
				 if (type == "CHASE") {
					chasing = true;
				}
				if (type == "FACE" && !alreadyHaunted) {
					Vector3 playerDestination = playerObject.transform.position + playerObject.transform.forward * 30;
					gameObject.transform.position = playerDestination;
					hauntSound.gameObject.transform.position = gameObject.transform.position;
					hauntSound.Play();
					alreadyHaunted = true;
				}
				if (type == "SPY" && !alreadyHaunted) {
					Vector3 spyDestination = playerObject.transform.position - playerObject.transform.forward * 10;
					gameObject.transform.position = spyDestination;
					hauntSound.gameObject.transform.position = gameObject.transform.position;
					hauntSound.Play();
					alreadyHaunted = true;
				}
				if (type == "TRICK") {
					StartCoroutine(trick());
				}
		}else if(SL_Player.instance.insideBuilding && !alreadyHaunted){
			Debug.Log("Can't trick - player is inside of the building! Looking for spot...");
			// Only the first active root is used. One spot is drawn from it, and the figure moves
			// there only if that spot is off screen and at least 2 units from the player. The loop
			// stops after this root either way.
			foreach (GameObject root in spotRoots) {
				if (root.active) {
					SL_homeSlenderSpot[] spots = root.GetComponentsInChildren<SL_homeSlenderSpot>();
					GameObject spotObject = spots[Random.Range(0, spots.Length)].gameObject;
					if (!spotObject.renderer.isVisible) {
						float distance = Vector3.Distance(spotObject.transform.position, SL_Player.instance.gameObject.transform.position);
				
						if (distance >= 2.0f) {
							gameObject.transform.position = spotObject.transform.position;
							alreadyHaunted = true;

						}
					}
					break;
				}
			}
		}
		
		// TELEPORT also runs TRICK through the guarded path, returns the player to SL_Player's
		// positionRecord and counts toward the per-difficulty limit in haunt().
		if (type == "TELEPORT") {
			teleportCount++;
			haunt("TRICK");
			SL_Player.instance.transform.position = SL_Player.instance.positionRecord;
			SL_GUI.instance.printCharacter("What?! Where am I?!", 7);
		}
	}
	/// <summary>
	/// Unguarded variant with no visibility, building or alreadyHaunted checks. Here HIDE sends the
	/// figure to the fixed world point (0, 0, 100), and TELEPORT is not handled.
	/// </summary>
	public void forceHaunt(string type) {
		if (type == "HIDE") {
			hideSound.gameObject.transform.position = gameObject.transform.position;
			hideSound.Play();
			chasing = false;
			Debug.Log("hide");
			Vector3 farDestination = new Vector3(0, 0, 100);
			gameObject.transform.position = farDestination;
			alreadyHaunted = false;
		}
		if (type == "CHASE") {
			chasing = true;
		}
		if (type == "FACE") {
			Vector3 playerDestination = playerObject.transform.position + playerObject.transform.forward * 30;
			gameObject.transform.position = playerDestination;
			hauntSound.gameObject.transform.position = gameObject.transform.position;
			hauntSound.Play();
			alreadyHaunted = true;
		}
		if (type == "SPY") {
			Vector3 spyDestination = playerObject.transform.position - playerObject.transform.forward * 10;
			gameObject.transform.position = spyDestination;
			hauntSound.gameObject.transform.position = gameObject.transform.position;
			hauntSound.Play();
			alreadyHaunted = true;
		}
		if (type == "TRICK") {
			StartCoroutine(trick());
		}
	}
	/// <summary>
	/// Draws 0 to 7 and maps the draw to a type. Draws 6 and 7 never act, and 3 acts only on hard.
	/// On easy, Start sets agro to 1, so SPY, FACE and TELEPORT stay off unless agro is raised
	/// above that.
	/// </summary>
	public void haunt() {
		int draw = Random.Range(0, 8); 
		if (PlayerPrefs.GetString("DFCT") == "easy") {
			if (draw == 0 && agro >= 15) {
				haunt("SPY");
			}
			if (draw == 1) {
				haunt("TRICK");
			}
			if (draw == 2 && agro >= 15) {
				haunt("FACE");
			}
			if (draw == 4) {
				haunt("HIDE");
			}
			if (draw == 5 && teleportCount < 1 && agro > 50) {
				haunt("TELEPORT");
			}
		}
		if (PlayerPrefs.GetString("DFCT") == "normal") {
			if (draw == 0 && agro >= 5) {
				haunt("SPY");
			}
			if (draw == 1) {
				haunt("TRICK");
			}
			if (draw == 2 && agro >= 5) {
				haunt("FACE");
			}
			if (draw == 4) {
				haunt("HIDE");
			}
			if (draw == 5 && teleportCount < 3 && agro > 30) {
				haunt("TELEPORT");
			}
		}
		if (PlayerPrefs.GetString("DFCT") == "hard") {
			if (draw == 0) {
				haunt("SPY");
			}
			if (draw == 1) {
				haunt("TRICK");
			}
			if (draw == 2) {
				haunt("FACE");
			}
			if (draw == 3 && agro >= 45) {
				haunt("CHASE");
			}
			if (draw == 4) {
				haunt("HIDE");
			}
			if (draw == 5 && teleportCount < 5 && agro > 10) {
				haunt("TELEPORT");
			}
		}
	}
	/// <summary>
	/// Flashes full grain for one second while tricking pauses FixedUpdate's build-up. Afterwards
	/// the grain is set to 0 rather than restored.
	/// </summary>
	IEnumerator trick() {
		tricking = true;
		noise.grainIntensityMax = 10;
		yield return new WaitForSeconds(1);
		noise.grainIntensityMax = 0;
		tricking = false;
	}

	/// <summary>
	/// Each roll draws 0 to 99 and haunts when the draw is above 100 minus agro. For example, agro
	/// 10 haunts on draws 91 to 99, nine times in a hundred. The shutdown check runs before every
	/// roll.
	/// </summary>
	public IEnumerator hauntLottery() {
		for (;;) {
			if (!slenderActive) {
				Debug.Log("slender shutdown");
				// Hiding first, then disabling the component, also ends FixedUpdate's movement and
				// noise.
				forceHaunt("HIDE");
				StopAllCoroutines();
				enabled = false;
				break;
			}
			int draw = Random.Range(0, 100);
			if (draw > 100 - agro) {
				haunt();
			}
			yield return new WaitForSeconds(hauntDelay);
		}
	}
}
