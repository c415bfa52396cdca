/*
 * Movement states; player.FixedUpdate sets its _state to idle, run or sprint.
 */
using UnityEngine;

public enum characterMovementState {
	run, sprint, idle, jump
}
