// Stand-in for the outside car-camera package's RCC_Camera: a plain behaviour that camRotation
// switches off and on. It moves no camera.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
}
