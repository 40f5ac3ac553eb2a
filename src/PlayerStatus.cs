/*
 * Numbered step states for getting into and out of a car or bike.
 */
using UnityEngine;

public enum PlayerCarStatus
{
	Idle = 0,
	OpenDoor = 1,
	inCar = 2,
	RollDoor = 3,
	Sit = 4,
	OutCar = 5,
	CloseDoor =6
};

public enum PlayerBikeStatus
{
	Idle = 0,
	GettingOn = 1,
	Sit = 2,
	GettingOff = 3,
};
