/*
 * Five goal effect values; none, being zero, is the enum default.
 */
using UnityEngine;

public enum goalEffect {
	none, activateObject, deactivateObject, playSound, lightning
}
