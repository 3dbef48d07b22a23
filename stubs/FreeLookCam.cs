// A small replacement for Standard Assets' UnityStandardAssets.Cameras.FreeLookCam, written from
// its callers: the rig follows one target, which setTarget changes.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class FreeLookCam : MonoBehaviour
	{
		public Transform target;

		public void setTarget(Transform newTarget)
		{
			target = newTarget;
		}

		void Update()
		{
			if (target != null) transform.position = target.position;
		}
	}
}
