/*
 * Drives the player each physics step: reads movement and sprint keys, spends or regains energy,
 * eases the motor's speed caps toward a target, and blends hand and camera animations, firing
 * footsteps from the run clip's progress. Start sets the energy cap from the "DFCT" string and,
 * for a loaded game, restores the position that saveGame stored.
 */
using UnityEngine;

public class player : MonoBehaviour {
	public static player instance;
	
	public characterMotor motor;
	public GameObject camHolder;

	public characterMovementState _state = characterMovementState.idle;
	
	private int energy;
	/// <summary>
	/// Energy cap is 2000, 1000 or 500 by the "DFCT" string; any other value leaves it 0, so sprint
	/// never starts.
	/// </summary>
	private int basicEnergy;
	
	private float destSpeed;
	/// <summary>
	/// Cleared when energy reaches 0 and set again only once energy exceeds 200, so an exhausted
	/// player must recover first.
	/// </summary>
	private bool canRun = true;
	void Start () {
		instance = this;
		if(motor == null)
		{
			motor = gameObject.transform.GetComponent<characterMotor>();
		}
		if(PlayerPrefs.GetString("DFCT") == "easy")
		{
			basicEnergy = 2000;
		}
		else if(PlayerPrefs.GetString("DFCT") == "normal")
		{
			basicEnergy = 1000;		
		}
		else if(PlayerPrefs.GetString("DFCT") == "hard")
		{
			basicEnergy = 500;		
		}	
		energy = basicEnergy;
		pawnAnimation["idle_free"].layer = 0;
		pawnAnimation["idle_flashlight"].layer = 0;
		pawnAnimation["run"].layer = 5;
		pawnAnimation["run_flashlight"].layer = 5;
		pawnAnimation["hide"].layer = 0;
		if(SL_saveStateManager.instance.loadedGame==true)
		{
			Vector3 oldPos = new Vector3(PlayerPrefs.GetFloat(PlayerPrefs.GetString("DFCT") + "_playerXpos"),
			                             PlayerPrefs.GetFloat(PlayerPrefs.GetString("DFCT") + "_playerYpos"),
			                             PlayerPrefs.GetFloat(PlayerPrefs.GetString("DFCT") + "_playerZpos"));
			gameObject.transform.position = oldPos;
		}
	}
	
	void FixedUpdate () {
		// Nothing here runs while the file book is open, so energy and speed stay frozen.
		if(motor != null && SL_fileBook.instance.opened == false)
		{
			_state = characterMovementState.idle;
			if(Input.GetKey(SL_inputManager.instance.inputs[0].key) ||
			   Input.GetKey(SL_inputManager.instance.inputs[1].key) ||
			   Input.GetKey(SL_inputManager.instance.inputs[2].key) ||
			   Input.GetKey(SL_inputManager.instance.inputs[3].key))
			{
				_state = characterMovementState.run;			
			}
			// Sprint needs the fifth input key, energy left, the latch set and a moving motor;
			// each sprinting step costs one energy.
			if(Input.GetKey(SL_inputManager.instance.inputs[4].key) && energy > 0 && canRun == true && motor.movement.velocity != Vector3.zero)
			{
				_state = characterMovementState.sprint;
				energy--;
				camHolder.animation.CrossFade("camera_sprint", 5);
				destSpeed = 6.5f;
				if(energy<=0)
				{
					canRun = false;
				}
			}
			else if(energy>basicEnergy/20)
			{
				// Above a twentieth of the cap (50 on normal), energy regenerates, tired breathing
				// fades and the target speed is 3.
				breathing_tired.audio.volume -= Time.fixedDeltaTime*0.25f;
				if(energy < basicEnergy)
				{
					energy++;
				}
				returnIdleAnimation();
				destSpeed = 3;
			}
			else
			{
				// At or below that twentieth, speed drops to 1.5 and tired breathing grows louder.
				if(energy < basicEnergy)
				{
					energy++;
				}
				breathing_tired.audio.volume +=  Time.fixedDeltaTime;
				returnIdleAnimation();
				destSpeed = 1.5f;
			}
			// Lerp with t = fixedDeltaTime eases toward destSpeed; with t 0.02, going from 3
			// toward 6.5 gives 3.07 on the first step.
			float veloc= Mathf.Lerp(motor.movement.maxForwardSpeed,destSpeed,Time.fixedDeltaTime);
			motor.movement.maxForwardSpeed = veloc;
			motor.movement.maxSidewaysSpeed = veloc;
			if(energy > 200)
			{
				canRun = true;
			}
			if(_state == characterMovementState.sprint)
			{
				pawnAnimation["run"].speed = 2f;
				pawnAnimation["run_flashlight"].speed = 2f;
				camHolder.animation["camera_sprint"].speed = 1;
				if(SL_flashLight.instance.light.enabled==false)
				{
					// Normalized velocity has magnitude 1 when moving and 0 when still, so the run
					// clip blends either fully or not at all.
					pawnAnimation.Blend("run", motor.movement.velocity.normalized.magnitude);	
				}
				else
				{
					pawnAnimation.Blend("run_flashlight", motor.movement.velocity.normalized.magnitude);	
				}
			}
			else
			{
				pawnAnimation["run"].speed = 1f;
				pawnAnimation["run_flashlight"].speed = 1f;
				pawnAnimation["run_flashlight"].weight -= 0.05f;
				camHolder.animation["camera_sprint"].speed = 0.5f;
				pawnAnimation.Blend("run", motor.movement.velocity.normalized.magnitude/10);		
			}
			// Past the cycle end, a footstep plays and both run clips wrap to 0 together; another
			// footstep fires between 0.5 and 0.55.
			if(pawnAnimation["run"].normalizedTime >1)
			{
				if(motor.movement.velocity.normalized.magnitude > 0.1f)
				{
					SL_Player.instance.playFootstep();
				}
				pawnAnimation["run"].normalizedTime = 0;
				pawnAnimation["run_flashlight"].normalizedTime = 0;				
			}
			if(pawnAnimation["run"].normalizedTime <0)
			{
				pawnAnimation["run"].normalizedTime = 1;
				pawnAnimation["run_flashlight"].normalizedTime = 1;
			}
			if(pawnAnimation["run"].normalizedTime >0.5f && pawnAnimation["run"].normalizedTime <0.55f)
			{
				if(motor.movement.velocity.normalized.magnitude > 0.1f)
				{
					SL_Player.instance.playFootstep();
				}
			}
			if(SL_flashLight.instance.flashl.enabled==true && SL_fileBook.instance.opened == false)
			{
				pawnAnimation.CrossFade("idle_flashlight", 0.5f);
			}
			else if(SL_fileBook.instance.opened == false)
			{
				pawnAnimation.CrossFade("idle_free", 0.5f);
			}
		}
	}
	public GameObject breathing_normal;
	public GameObject breathing_tired;
	void returnIdleAnimation()
	{
		// Below 250 energy the camera snaps to its tired clip in 0.1 seconds instead of easing to
		// idle over 2.
		if(energy >= 250)
		{
			camHolder.animation.CrossFade("camera_idle", 2);
		}
		else
		{
			camHolder.animation.CrossFade("camera_tired", 0.1f);	
		}
	}
	public Animation pawnAnimation;
	public void hideHands()
	{
		pawnAnimation.CrossFade("hide", 0.25f);
	}
	public void showHands()
	{

	}
	void saveGame()
	{
		PlayerPrefs.SetFloat(PlayerPrefs.GetString("DFCT") + "_playerXpos", gameObject.transform.position.x);
		PlayerPrefs.SetFloat(PlayerPrefs.GetString("DFCT") + "_playerYpos", gameObject.transform.position.y);
		PlayerPrefs.SetFloat(PlayerPrefs.GetString("DFCT") + "_playerZpos", gameObject.transform.position.z);
	}

}
