/*
 * An arrow that points at a gate for a short flicker period while blending its color and scale,
 * then hides itself.
 */
using UnityEngine;
using System.Collections;

public class DirectionArrowBehaviour : MonoBehaviour {

	private Transform _targetGate;
	public float	_flickerInterval = 0.2f;

	public Color	_startColor = Color.white;
	public Color 	_endColor = Color.white;
	public Vector3	_startScale = Vector3.one;
	public Vector3	_endScale = Vector3.one;

	private Vector3 _initialTargetDir = Vector3.zero;

	void Start () {
	
	}

	/// <summary>
	/// Stores the flat direction to the gate at the start; the flicker ends early if the gate ever
	/// falls behind that direction.
	/// </summary>
	public void SetTargetGate(Transform targetGate)
	{
		_targetGate = targetGate;

		_initialTargetDir = _targetGate.position - transform.position;
		_initialTargetDir.y = 0;

		StartCoroutine("Process_ArrowFlicker");
	}
	
	protected IEnumerator Process_ArrowFlicker()
	{
		float accumTime = 0f;
		float ratio = 0;

		while(accumTime < _flickerInterval)
		{
			ratio = accumTime / _flickerInterval;
			transform.renderer.material.color = Color.Lerp(_startColor, _endColor, ratio);
			transform.localScale = Vector3.Lerp(_startScale, _endScale, ratio);

			Vector3 currDirToTarget = _targetGate.position - transform.position;
			currDirToTarget.y = 0;
			// A negative dot product means the arrow has moved past the gate relative to where it
			// started, so the loop ends early.
			if(0 > Vector3.Dot(_initialTargetDir, currDirToTarget))
				break;

			transform.rotation = Quaternion.LookRotation(currDirToTarget);

			yield return null;

			accumTime += Time.deltaTime;
		} 

		// After _flickerInterval seconds, or once the gate is passed, the target is dropped and
		// the arrow is deactivated.
		_targetGate = null;
		transform.gameObject.active = false;
	}
}
