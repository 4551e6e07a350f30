// Stand-in for the Oculus Touch controllers' input, which can't be had here: reports what the host sets.
using System.Collections.Generic;
using UnityEngine;

public static class OVRInput
{
	public enum Controller { LTouch, RTouch }
	public enum RawButton { LIndexTrigger, RIndexTrigger }
	public static Dictionary<Controller, Vector3> acceleration = new();
	public static Dictionary<RawButton, bool> held = new();
	public static Vector3 GetLocalControllerAcceleration(Controller controller) => acceleration.GetValueOrDefault(controller);
	public static bool Get(RawButton button) => held.GetValueOrDefault(button);
}
