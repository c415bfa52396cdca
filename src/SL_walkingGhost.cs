/*
 * Walks a NavMeshAgent around wayPoints in a loop, moving to the next point within 0.5 units and
 * wrapping after the last. While ultra vision is on it heads for the player instead, and it stops
 * the agent once the player dies.
 */
using UnityEngine;

public class SL_walkingGhost : MonoBehaviour {
	
	public Transform[] wayPoints;
	int currWaypoint = 0;
	NavMeshAgent _agent;
	
	void Start () {
		_agent = gameObject.GetComponent<NavMeshAgent>();
		_agent.destination = wayPoints[0].position;
	}
	
	void Update () {
		if (SL_Game.instance.alive) {
			// The distance is measured to the current destination, so while the ghost chases the
			// player, getting within 0.5 units of the player also advances the waypoint index.
			float distance = Vector3.Distance(gameObject.transform.position, _agent.destination);
			if (distance <= 0.5f) {
				currWaypoint ++;
				if (currWaypoint > wayPoints.Length - 1) {
					currWaypoint = 0;
				}
			}
			
			if (SL_ultraVision.instance.ultraLightOn) {
				_agent.destination = SL_Player.instance.gameObject.transform.position;
			}else {
				_agent.destination = wayPoints[currWaypoint].position;
			}
		}else {
			_agent.Stop();
		}
	}
}
