/*
 * Deactivates this object and its children once the local player is farther than _activateRange on
 * the ground plane.
 */
using UnityEngine;

public class RangeBasedActivator : MonoBehaviour
{
    public float _activateRange = 15f;
	
	Vector3		_distToPC = Vector3.zero;

    void LateUpdate()
    {
        Transform pc = ObjectManager.Instance.GetLocalPC();

        if (null != pc)
        {
			_distToPC = transform.position - pc.position;
			_distToPC.y = 0f;

			// Squared lengths avoid a square root, so a range of 15 is compared against 225.
			if (_distToPC.sqrMagnitude > _activateRange * _activateRange)
            {
				transform.gameObject.SetActiveRecursively(false);
            }
        }
    }

}
