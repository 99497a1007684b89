/*
 * Drives a hostile vehicle along the road grid and switches it to chasing the player when the
 * player is within range and visible. MyUpdate picks one of four modes in a fixed order: returning
 * to road, reversing, chasing, then normal road driving. Road driving is paused while the TurnCar
 * coroutine holds the shared turning flag. SetStartValues must run first, because it sets the
 * heading, the speed and the first target junction that MyUpdate relies on. Forward motion is
 * along local -Z, so driving uses a negative Z translation and reversing uses a positive one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MilitaryVehicle : Vehicle {

	public bool canTurnOnSpot = false;

	public int threatLevel = 1;
	public float attackSpeed = 20f;
	public float turnSpeed = 1f;
	public float ramDamage = 0.5f;
	/// <summary>
	/// Distance in world units within which a visible player switches road driving into chasing.
	/// </summary>
	public float range = 20f;

	/// <summary>
	/// Speed used while chasing. It starts at speed, drops to 0 when blocked or reversing, and
	/// climbs by 10 per second up to attackSpeed.
	/// </summary>
	private float currentSpeed = 0f;

	public float reverseSpeed = 10f;
	private bool reversing = false;
	/// <summary>
	/// Seconds left in the current reverse; each reverse starts at 0.5.
	/// </summary>
	private float reverseTime = 0;

	/// <summary>
	/// Set when a chase ends in a reverse, and cleared only when the player is again within range
	/// and visible.
	/// </summary>
	private bool returnToRoad = false;

	private bool targetingPlayer = false;
	private Vector3 targetLocation;
	public float stuckTime = 0;

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		VehicleOnPhotonSerializeView(stream, info);
	}

	override public void SetStartValues(RoadInfo spawnSpot, Tile StartTile, List<Tile> tiles, Vector3 playerLocation)
	{
		// Each start direction maps to a yaw whose local -Z points along that direction; NORTH
		// maps to 180, so the vehicle drives toward world +Z.
		RoadInfo.Direction startDirection = spawnSpot.GetStartDirection(playerLocation);

		switch(startDirection)
		{
			case RoadInfo.Direction.NORTH: { transform.localRotation = Quaternion.Euler( new Vector3(0, 180, 0)); } break;
			case RoadInfo.Direction.EAST: { transform.localRotation = Quaternion.Euler( new Vector3(0, 270, 0)); } break;
			case RoadInfo.Direction.SOUTH: { transform.localRotation = Quaternion.Euler( new Vector3(0, 0, 0)); } break;
			case RoadInfo.Direction.WEST: { transform.localRotation = Quaternion.Euler( new Vector3(0, 90, 0)); } break;
		}
		currentSpeed = speed;
		targetingPlayer = false;
		currentDirection = startDirection;
		targetJunction = GetTargetJunction(currentDirection, spawnSpot, StartTile, tiles);

		gameObject.layer = GameLayers.HOSTILE_VEHICLE_LAYER;
	}

	override public bool MyUpdate(List<Tile> tiles, Vector3 playerLocation, Transform playerTransform)
	{
		// With no target junction nothing moves and false is returned; every other path returns
		// true.
		if(targetJunction == null)
			return false;

		if(returnToRoad)
		{
			float distToPlayer = (playerLocation - transform.position).magnitude;
			if(distToPlayer < range && CanSeePlayer(playerLocation))
			{
				targetingPlayer = true;
				targetLocation = playerLocation;
				returnToRoad = false;
			}
			else
			{

			}
		}
		else if(reversing)
		{
			// Speed is zeroed so that a chase after the reverse restarts from rest and accelerates
			// again.
			currentSpeed = 0;
			reverseTime -= Time.deltaTime;
			if(reverseTime <= 0)
			{
				reversing = false;
				// A reverse that interrupted a chase drops the chase and waits in returnToRoad
				// mode until the player is seen again.
				if(targetingPlayer)
				{
					targetingPlayer = false;
					returnToRoad = true;
				}
			}

			// The vehicle backs away only if nothing is within 4 units behind it. The timer still
			// runs down when it is blocked, so a blocked reverse just waits out its 0.5 seconds.
			if(!IsSomethingBehind(4))
			{
				transform.Translate(new Vector3(0,0, reverseSpeed*Time.deltaTime));
			}
		}
		else if(targetingPlayer)
		{
			// targetLocation keeps the last seen player position, so a hidden player is chased to
			// where it was last visible.
			if(CanSeePlayer(playerLocation))
			{
				targetLocation = playerLocation;
			}

			float distToPlayer = (targetLocation - transform.position).magnitude;

			if(currentSpeed < attackSpeed)
			{
				currentSpeed += Time.deltaTime *10;
			}

			if(!IsSomethingInFront(true,2))
			{
				Vector3 pos = transform.position;
				// Atan2 of the vector from the target to the vehicle gives the yaw whose local -Z
				// faces the target; for a target straight ahead along +Z the result is 180
				// degrees.
				Vector3 targetRot = new Vector3(0, Mathf.Atan2(pos.x - targetLocation.x, pos.z - targetLocation.z)*180/Mathf.PI, 0);
				float currentRot = transform.localEulerAngles.y;
				// Shifting the target by 360 keeps the interpolation on the short way round. With
				// current 350 and target 10 the difference is -340, so the target becomes 370 and
				// the turn is 20 degrees.
				if(targetRot.y - currentRot > 180)
				{
					targetRot.y -= 360;
				}
				if(targetRot.y - currentRot <-180)
				{
					targetRot.y += 360;
				}
				// Lerping by deltaTime * turnSpeed closes a fraction of the remaining angle each
				// frame, so the turn slows as the heading lines up.
				transform.localRotation = Quaternion.Euler(Vector3.Lerp(transform.localEulerAngles, targetRot, Time.deltaTime * turnSpeed));

				transform.Translate(new Vector3(0,0,-currentSpeed*Time.deltaTime));
			}
			else
			{
				// When blocked, the chase stops. It backs off for 0.5 seconds only if the player
				// is more than 40 units away; otherwise it stays stopped at the obstacle.
				distToPlayer = (playerLocation - transform.position).magnitude;
				currentSpeed = 0;
				if(distToPlayer > 40)
				{
					reversing = true;
					reverseTime = 0.5f;
				}
			}
		}
		else if(!turning)
		{
			float distToPlayer = (playerLocation - transform.position).magnitude;
			bool inFront = IsSomethingInFront(false,2);

			// Spotting the player sets chase mode for the next call, but this call still finishes
			// its road step.
			if(distToPlayer < range && CanSeePlayer(playerLocation))
			{
				targetingPlayer = true;
				targetLocation = playerLocation;
			}

			if(!inFront)
			{
				stuckTime = 0;
				transform.Translate(new Vector3(0,0,-speed*Time.deltaTime));
			
				// The junction being crossed is kept here because targetJunction is replaced below
				// and TurnCar needs the old one.
				RoadInfo oldJunction = targetJunction;

				bool needsTurning = false;

				if(targetJunction != null)
				{
					switch(currentDirection)
					{
						case RoadInfo.Direction.NORTH:
						{
							// The turn decision fires once the vehicle is within 8.4 units of the
							// junction along its heading. The same offset is mirrored for the
							// other directions and reused by TurnCar.
							if(transform.position.z > targetJunction.location.z - 8.4f)
							{
								needsTurning = true;
								prevDirection = currentDirection;
								currentDirection = targetJunction.GetNewHostileDirection(currentDirection, playerLocation);
								targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
							}
						}
						break;
						case RoadInfo.Direction.EAST:
						{
							if(transform.position.x > targetJunction.location.x - 8.4f)
							{
								needsTurning = true;
								prevDirection = currentDirection;
								currentDirection = targetJunction.GetNewHostileDirection(currentDirection, playerLocation);
								targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
							}
						}
						break;
						case RoadInfo.Direction.SOUTH:
						{
							if(transform.position.z < targetJunction.location.z + 8.4f)
							{
								needsTurning = true;
								prevDirection = currentDirection;
								currentDirection = targetJunction.GetNewHostileDirection(currentDirection, playerLocation);
								targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
							}
						}
						break;
						case RoadInfo.Direction.WEST:
						{
							if(transform.position.x < targetJunction.location.x + 8.4f)
							{
								needsTurning = true;
								prevDirection = currentDirection;
								currentDirection = targetJunction.GetNewHostileDirection(currentDirection, playerLocation);
								targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
							}

							break;
						}
					}
				}

				// No coroutine starts when the junction keeps the same direction, so the vehicle
				// simply drives on toward the new target junction.
				if(needsTurning && prevDirection != currentDirection)
				{
					turning = true;
					StartCoroutine(TurnCar(oldJunction));
				}
			}
			else
			{
				// An obstacle in front during road driving starts a 0.5 second reverse.
				reversing = true;
				reverseTime = 0.5f;
			}
		}
		return true;
	}

	Vector3 GetTarget(Vector3 playerLocation)
	{
		return playerLocation + new Vector3(Random.Range(-10,10),0,Random.Range(-10,10));
	}

	/// <summary>
	/// Moves the vehicle onto the new road 8.4 units past the junction and faces it along the new
	/// direction, first waiting for the junction to clear on some turns. Clearing turning at the
	/// end hands control back to the road branch of MyUpdate.
	/// </summary>
	IEnumerator TurnCar(RoadInfo prevJunction)
	{

		Vector3 targetPos = Vector3.zero;
		Vector3 targetRotation = Vector3.zero;

		bool giveWay = false;

		switch(currentDirection)
		{
			case RoadInfo.Direction.NORTH:
			{
				targetPos = prevJunction.location + new Vector3(0,0, 8.4f);
				targetRotation = new Vector3(0,180,0);

				// Only four direction pairs wait for the junction to clear: EAST to NORTH, SOUTH
				// to EAST, WEST to SOUTH and NORTH to WEST.
				if(prevDirection == RoadInfo.Direction.EAST)
				{
					giveWay = true;
				}
			}
			break;
			case RoadInfo.Direction.EAST:
			{
				targetPos = prevJunction.location + new Vector3(8.4f,0,0);
				targetRotation = new Vector3(0,270,0);

				if(prevDirection == RoadInfo.Direction.SOUTH)
				{
					giveWay = true;
				}
			}
			break;
			case RoadInfo.Direction.SOUTH:
			{
				targetPos = prevJunction.location + new Vector3(0,0, -8.4f);
				targetRotation = new Vector3(0,0,0);
				if(prevDirection == RoadInfo.Direction.WEST)
				{
					giveWay = true;
				}
			}
			break;
			case RoadInfo.Direction.WEST:
			{
				targetPos = prevJunction.location + new Vector3(-8.4f,0, 0);
				targetRotation = new Vector3(0,90,0);
				if(prevDirection == RoadInfo.Direction.NORTH)
				{
					giveWay = true;
				}
				break;
			}
		}

		var rotationY = transform.localEulerAngles.y;
		if(targetRotation.y - rotationY > 180)
		{
			targetRotation.y -= 360;
		}

		if(targetRotation.y - rotationY <-180)
		{
			targetRotation.y += 360;
		}

		if(giveWay)
		{
			// Polls every 0.3 seconds; the turning check lets the wait end if the flag is cleared
			// elsewhere.
			while(IsSomethingInIntersection(prevJunction) && turning)
			{
				yield return new WaitForSeconds(0.3f);
			}
		}

		float turnTime = 0;
		Vector3 startPos = transform.position;
		Vector3 startRotation = transform.localEulerAngles;
		while(turning && turnTime < 1f)
		{
			if(!IsVehicleInFront())
			{
				// Progress advances by speed/10 per second, so at speed 10 the turn takes one
				// second and at speed 20 half a second. Progress freezes while a vehicle is in
				// front.
				turnTime += Time.deltaTime * speed/10;
				transform.position = Vector3.Lerp(startPos, targetPos, turnTime);
				transform.localRotation = Quaternion.Euler(Vector3.Lerp(startRotation, targetRotation, turnTime));
			}
			yield return new WaitForEndOfFrame();
		}
		turning = false;
	}
}
