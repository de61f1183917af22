using UnityEngine;

// root motion of the legacy animations: the pelvis movement on the ground plane since the last
// computation, in the character's local space. The pelvis is put back over the character root,
// so the controllers move the character by deltaPosition instead.
public class RootMotionComputer : MonoBehaviour
{
	public Transform	pelvis;
	[HideInInspector]
	public Vector3		deltaPosition		= Vector3.zero;

	private Vector3		_prevPelvisPos		= Vector3.zero;
	private int			_lastComputedFrame	= -1;

	public void ComputeRootMotion()
	{
		deltaPosition = Vector3.zero;
		if( null == pelvis )
			return;

		Vector3 pelvisPos = transform.InverseTransformPoint( pelvis.position );

		// not computed in the previous frame: the motion starts from here
		if( _lastComputedFrame == Time.frameCount - 1 )
		{
			deltaPosition.x = pelvisPos.x - _prevPelvisPos.x;
			deltaPosition.z = pelvisPos.z - _prevPelvisPos.z;
		}

		_prevPelvisPos = pelvisPos;
		_lastComputedFrame = Time.frameCount;

		pelvis.position = transform.TransformPoint( new Vector3( 0f, pelvisPos.y, 0f ) );
	}
}
