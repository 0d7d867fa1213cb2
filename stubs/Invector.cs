// A plain stand-in for Invector's third-person controller and camera, written from what src/ calls:
// no movement or combat, only the health and the camera's targets.
using UnityEngine;

namespace Invector.CharacterController {

	public class vThirdPersonController : MonoBehaviour {
		public float currentHealth = 100f;
	}

	public class v3rdPersonCamera : MonoBehaviour {
		public Transform target;
		public Transform currentTarget;
	}
}
