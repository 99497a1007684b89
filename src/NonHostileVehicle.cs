/*
 * Drives a non-hostile vehicle along the road grid in a randomly chosen lane, picking a new
 * direction at each junction without regard to the player. SetStartValues sets the heading, the
 * lane and the first target junction. MyUpdate then steers toward that junction on each call and,
 * once within 20 units of it, chooses the next direction and junction. A change of direction
 * starts the TurnCar coroutine, which steers through waypoints and clears the shared turning flag
 * when it arrives; MyUpdate does not drive while that flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NonHostileVehicle : Vehicle {

	/// <summary>
	/// Sideways lane offset in world units: 13, or 7 for about half of the vehicles.
	/// </summary>
	private float laneOffset = 13;

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		VehicleOnPhotonSerializeView(stream, info);
	}

	override public void SetStartValues(RoadInfo spawnSpot, Tile StartTile, List<Tile> tiles, Vector3 playerLocation)
	{
		// Random.Range with int bounds excludes the upper bound, so this is an even choice between
		// 0 and 1.
		if(Random.Range(0,2) == 1)
		{
			laneOffset = 7;
		}
		RoadInfo.Direction startDirection = spawnSpot.GetStartDirection(playerLocation);
		
		switch(startDirection)
		{
			case RoadInfo.Direction.NORTH: { transform.localRotation = Quaternion.Euler( new Vector3(0, 180, 0)); } break;
			case RoadInfo.Direction.EAST: { transform.localRotation = Quaternion.Euler( new Vector3(0, 270, 0)); } break;
			case RoadInfo.Direction.SOUTH: { transform.localRotation = Quaternion.Euler( new Vector3(0, 0, 0)); } break;
			case RoadInfo.Direction.WEST: { transform.localRotation = Quaternion.Euler( new Vector3(0, 90, 0)); } break;
		}

		// The shift is in local space, so it moves the vehicle sideways relative to the heading
		// just set; the rotation must therefore be applied first.
		transform.Translate(new Vector3(-laneOffset,0,0));
		currentDirection = startDirection;
		targetJunction = GetTargetJunction(currentDirection, spawnSpot, StartTile, tiles);
		previousJunction = null;

		rigidbody.centerOfMass = centerOfGravity.transform.localPosition;
	}

	override public bool MyUpdate(List<Tile> tiles, Vector3 playerLocation, Transform playerTransform)
	{
		if(dead)
		{
		}

		if(targetJunction == null) return false;


		if(turning)
		{
		}
		else if(OnGround() && !IsVehicleInFront())
		{
			DriveTowards(targetJunction, currentDirection, speed, laneOffset);
		
			RoadInfo oldJunction = targetJunction;
			bool needsTurning = false;

			if(targetJunction != null)
			{
				switch(currentDirection)
				{
					case RoadInfo.Direction.NORTH:
					{
						// The turn decision fires 20 units before the junction along the heading;
						// the other directions mirror this test.
						if(transform.position.z > targetJunction.location.z - 20)
						{
							needsTurning = true;
							prevDirection = currentDirection;
							currentDirection = targetJunction.GetNewDirection(currentDirection);
							targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
						}
					}
					break;
					case RoadInfo.Direction.EAST:
					{
						if(transform.position.x > targetJunction.location.x - 20)
						{
							needsTurning = true;
							prevDirection = currentDirection;
							currentDirection = targetJunction.GetNewDirection(currentDirection);
							targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
						}
					}
					break;
					case RoadInfo.Direction.SOUTH:
					{
						if(transform.position.z < targetJunction.location.z + 20)
						{
							needsTurning = true;
							prevDirection = currentDirection;
							currentDirection = targetJunction.GetNewDirection(currentDirection);
							targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
						}
					}
					break;
					case RoadInfo.Direction.WEST:
					{
						if(transform.position.x < targetJunction.location.x + 20)
						{
							needsTurning = true;
							prevDirection = currentDirection;
							currentDirection = targetJunction.GetNewDirection(currentDirection);
							targetJunction = GetTargetJunction(currentDirection, targetJunction, GetCurrentTile(tiles), tiles);
						}

						break;
					}
				}
			}
		
			// Only a real change of direction starts a turn. oldJunction is the junction just
			// reached, because targetJunction has already moved on.
			if(needsTurning && prevDirection != currentDirection)
			{
				turning = true;
				StartCoroutine(TurnCar(oldJunction));
			}
		}
		return true;
	}
	
	/// <summary>
	/// Steers to a point 20 units past the junction along the new direction, offset sideways by
	/// laneOffset, and then clears turning. For example, with laneOffset 7 and a junction at
	/// (100,0,200), a turn onto NORTH aims for (107,0,220).
	/// </summary>
	IEnumerator TurnCar(RoadInfo prevJunction)
	{
		Vector3 midPoint = Vector3.zero;

		bool useMidPoint = false;

		Vector3 targetPos = Vector3.zero;
		Vector3 targetRotation = Vector3.zero;

		bool giveWay = false;

		switch(currentDirection)
		{
			case RoadInfo.Direction.NORTH:
			{
				targetPos = prevJunction.location + new Vector3(laneOffset,0,20f);
				targetRotation = new Vector3(0,180,0);
				
				// For EAST to NORTH and the three matching pairs, the vehicle first drives to a
				// midpoint near the junction before heading to the exit point.
				if(prevDirection == RoadInfo.Direction.EAST)
				{
					giveWay = true;
					midPoint = prevJunction.location + new Vector3(laneOffset/2f,0,-laneOffset);
					useMidPoint = true;
				}
			}
			break;
			case RoadInfo.Direction.EAST:
			{
				targetPos = prevJunction.location + new Vector3(20f,0,-laneOffset);
				targetRotation = new Vector3(0,270,0);
				
				if(prevDirection == RoadInfo.Direction.SOUTH)
				{
					giveWay = true;
					midPoint = prevJunction.location + new Vector3(-laneOffset,0,-laneOffset/2f);
					useMidPoint = true;
				}
			}
			break;
			case RoadInfo.Direction.SOUTH:
			{
				targetPos = prevJunction.location + new Vector3(-laneOffset,0,-20f);
				targetRotation = new Vector3(0,0,0);
				if(prevDirection == RoadInfo.Direction.WEST)
				{
					giveWay = true;
					midPoint = prevJunction.location + new Vector3(laneOffset/2f,0,laneOffset);
					useMidPoint = true;
				}
			}
			break;
			case RoadInfo.Direction.WEST:
			{
				targetPos = prevJunction.location + new Vector3(-20f,0,laneOffset);
				targetRotation = new Vector3(0,90,0);
				if(prevDirection == RoadInfo.Direction.NORTH)
				{
					giveWay = true;
					midPoint = prevJunction.location + new Vector3(laneOffset,0,laneOffset/2f);
					useMidPoint = true;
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

		float turnTime = 0;
		Vector3 startPos = transform.position;
		Vector3 startRotation = transform.localEulerAngles;


		if(useMidPoint)
		{
			// Each loop ends once the vehicle is within 3 units of its point. While a vehicle is
			// in front it keeps yielding each frame without moving, so a blocked turn keeps
			// turning set.
			while( (midPoint - transform.position).magnitude > 3)
			{
				if(!IsVehicleInFront())
				{
					DriveTowards(midPoint, speed);
				}
				yield return new WaitForEndOfFrame();
			}
		}

		while( (targetPos - transform.position).magnitude > 3)
		{
			if(!IsVehicleInFront())
			{
				DriveTowards(targetPos, speed);
			}
			yield return new WaitForEndOfFrame();
		}

		// Clearing turning returns control to the driving branch of MyUpdate.
		turning = false;
	}
}
