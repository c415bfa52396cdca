/*
 * Each physics step reads the four movement slots from SL_inputManager and moves the object
 * directly by their sum, so opposite keys cancel to zero.
 */
using UnityEngine;

/// <summary>
/// Moves its object by the movement keys along its own forward and right axes.
/// </summary>
public class characterMotor : MonoBehaviour {
	public movementSettings movement = new movementSettings();

	void FixedUpdate () {
		SL_inputManager.input[] inputs = SL_inputManager.instance.inputs;
		float ahead = 0;
		float aside = 0;
		if (Input.GetKey(inputs[0].key)) ahead += 1;
		if (Input.GetKey(inputs[1].key)) ahead -= 1;
		if (Input.GetKey(inputs[2].key)) aside -= 1;
		if (Input.GetKey(inputs[3].key)) aside += 1;
		// Diagonals are not normalized: W and D together give a speed of about 4.24, which is 3 ×
		// √2.
		movement.velocity = transform.forward * ahead * movement.maxForwardSpeed + transform.right * aside * movement.maxSidewaysSpeed;
		transform.position += movement.velocity * Time.fixedDeltaTime;
	}

	[System.Serializable]
	public class movementSettings {
		public float maxForwardSpeed = 3;
		public float maxSidewaysSpeed = 3;
		public Vector3 velocity;
	}
}
