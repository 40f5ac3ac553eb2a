/*
 * Movement and speed key flags, numbered 0 to 7 in declaration order.
 */
using UnityEngine;

public enum PressedKeyCode {
	SpeedUpPressed = 0,
	SpeedDownPressed = 1,
	ForwardPressed = 2,
	BackPressed = 3,
	LeftPressed = 4,
	RightPressed = 5,
	TurnLeftPressed = 6,
	TurnRightPressed = 7
};
