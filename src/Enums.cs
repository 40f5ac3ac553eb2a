/*
 * Shared game enumerations; TrafficMode, WayMove and ControlMode start at 1, so a default zero
 * matches none of their members.
 */
using UnityEngine;

public enum TrafficMode{
	Go=1,Wait=2,Stop=3
};

public enum VehicleStatus{
	EmptyOff=0, EmptyOn=1, AI=2, Player=3
}

public enum WayMove{
	Center=1, Right=2, Left=3
};

public enum ControlMode{
	simple=1, touch=2
};


public enum ItemId{
	item1=0, item2=1, item3=2
};

public enum GizmoShape{
	Cube=0, Sphere=1,
};
