// Stand-in for the car's physics controller, which Unity's physics would drive: no physics runs
// here, so it only holds the inputs that VehicleControlsHUD sets.
using UnityEngine;

public class CarControllerV1_8 : MonoBehaviour
{
	public float motorInput;
	public float steerInput;
	public bool andHandBrake;
	public bool reversing;
}
