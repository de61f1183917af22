/*
 * Drops a burst of randomly chosen prefab pieces around a ground point over time and applies area
 * damage while they fall. Start snaps the object onto the background layer below targetOffset,
 * computes the spawn interval, and starts the auto-destroy timer and, if enabled, the hit sweep.
 * Update spawns one piece each time timeCounter passes the interval, placing pieces on a widening
 * ring in four directions. The first spawn also sets hitDetectEnabled, which releases
 * Process_GlobalHitDetect, and the sweep then tests a sphere at the object's centre at fixed
 * intervals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class FallingProjectileUpdater : ProjectileBase {	
	Vector3 currPos;
	float currXRot;
	float currYRot;
	float currZRot;
	
	float timeCounter = 0;
	int effectCounter = 0;
	
	float trigger;
	
	int randNumber;
	
	// periodic projectile prefabs
	public GameObject[] projectilePrefabs;
	public int thisManyTimes;
	public float overThisTime;
	public float spawnRadii;

	public float xRotMax;
	public float yRotMax;
	public float zRotMax;
	
	public bool allUseSameRotation;
	public bool detachToWorld;

	IsometricCameraController camController;
	private bool allRotationDecided;

	public Vector3 targetOffset;

	// for global hit detection	
	public bool applyGlobalHitDetect = true;
	public bool applyMultipleHitDetectOnSameTarget = true;
	public float hitDetectRadii = 1.0f;
	public float hitDetectInterval = 0.3f;
	public float hitDetectDelay = 0.1f;
	public float hitDetectEndTime = 1.0f;
	public float destroyDelay = 1.5f;
	private bool hitDetectEnabled = false;

	/// <summary>
	/// Spawn directions are cycled in this order, and their count sets how fast the ring radius
	/// grows.
	/// </summary>
	private Vector3[] spawnDirs = new Vector3[4]{Vector3.forward, Vector3.left, Vector3.right, Vector3.back}; 
	
	private	List<Transform> _targetList = new List<Transform>();
	// Use this for initialization
	void Start () {
		camController = Camera.mainCamera.transform.GetComponent<IsometricCameraController>();
		// Seconds between spawns: 2 seconds over 8 pieces gives 0.25 s. With thisManyTimes at 0
		// the float division gives infinity or NaN, so no piece ever spawns.
		trigger = overThisTime / thisManyTimes;
		
		// force projectile onto ground
		Vector3 newPos = transform.position + (transform.rotation) * targetOffset;
		
		RaycastHit hit;
		// Casts down over 5 units from 3 units above, so ground is found between 3 units above and
		// 2 below the offset point; if nothing is hit, the height is kept.
		if (Physics.Raycast(newPos + 3.0f * Vector3.up, Vector3.down, out hit, 5.0f, TorchCharacterController.bgLayerMask)) {
			newPos .y = hit.point.y;
		}
		
		transform.position = newPos;

		StartCoroutine("Process_AutoDestroy");
		if( applyGlobalHitDetect )
		{
			StartCoroutine("Process_GlobalHitDetect");
		}
	}

	IEnumerator Process_AutoDestroy()
	{
		// The lifetime covers the whole spawn period plus destroyDelay, however many pieces have
		// spawned.
		yield return new WaitForSeconds(overThisTime + destroyDelay);
		Destroy(transform.gameObject);
	}

	// it does hit detection globally
	IEnumerator Process_GlobalHitDetect()
	{
		// Waits for the first spawn in Update before counting hitDetectDelay.
		while(!hitDetectEnabled)
		{
			yield return null;
		}
		if( hitDetectDelay > 0f )
		{
			yield return new WaitForSeconds(hitDetectDelay);
		}
		_targetList.Clear();
		float accumTime = 0f;
		// Sweeps at 0, one interval, two intervals and so on while the sum stays below
		// hitDetectEndTime; with 0.3 and 1.0 that is four sweeps.
		while(accumTime < hitDetectEndTime)
		{
			Collider[] targetColliders = Physics.OverlapSphere(transform.position,hitDetectRadii, TorchCharacterController.charLayerMask);
			foreach(Collider target in targetColliders)
			{
				bool isHitDetected = false;
				// The list of targets already hit is checked only when repeated hits are turned
				// off; otherwise a target can be hit on every sweep.
				if(!applyMultipleHitDetectOnSameTarget)
				{
					for(int i=0;i<_targetList.Count;i++)
					{
						if(target.transform == _targetList[i])
						{
							isHitDetected = true;
							break;
						}
					}
				}

				if(isHitDetected)
					continue;	// do not hit

				TorchCharacterController controller = target.transform.GetComponent<TorchCharacterController>();
				if (controller != null && controller.GetCharState() != TorchCharacterController.eCharState.e_Dead) {
					int damage = _damage;
					TorchCharacterController ownerController = _Owner.GetComponent<TorchCharacterController>();
					// compare team mate
					if( ownerController.GetTeamID() == controller.GetTeamID())
					{
						continue;
					}
					TorchPCLocalController pcController = ownerController as TorchPCLocalController;
					if( pcController != null )
					{
						damage = pcController.CalcAttack(_damage);
					}
					// The hit direction comes from the owner's position and facing at cast time,
					// not from this object.
					if (controller.ProcessHit_Local(_Owner, _skillIndex, _comboIndex, 0, damage,
						                                _applyAttr, true, _critical, _skillStartPos, _skillStartRotY)) {
						if( pcController != null )
						{
							pcController.AddRageCount();
						}
					}
					_targetList.Add(target.transform);
					// Only the first damaged target keeps the critical flag.
					_critical = false;
				}				
			}
			// camera effect
			camController.ShakeCamera_iTweenPath("Critical",Mathf.Min(0.3f,hitDetectInterval),0);
			yield return new WaitForSeconds(hitDetectInterval);
			accumTime += hitDetectInterval;
		}
	}	
	// Update is called once per frame
	void Update () {
		timeCounter += Time.deltaTime;
		
		// Leftover time carries over because trigger is subtracted, so a long frame keeps the
		// schedule; at most one piece spawns per frame.
		if (timeCounter > trigger && effectCounter <= thisManyTimes) {
			hitDetectEnabled = true;
			randNumber = Random.Range(0, projectilePrefabs.Length);
			if( effectCounter == 0 )
			{
				currPos = transform.position;
			}
			else
			{
				// The ring radius grows once every four spawns. With thisManyTimes at 8,
				// divideCount is 3: spawns 1–3 sit at 1/3 of spawnRadii, 4–7 at 2/3 and spawn 8 at
				// the full radius, each rotated into the object's frame.
				int divideCount = thisManyTimes / spawnDirs.Length + 1;
				int effectCount = effectCounter / spawnDirs.Length + 1;
				float radiiRatio = (float)effectCount / (float)divideCount;
				currPos = transform.position +  (transform.rotation * (radiiRatio * spawnRadii * spawnDirs[effectCounter % spawnDirs.Length]));
			}
			// Random rotation offsets are rolled for each spawn, or once for all spawns when
			// allUseSameRotation is set.
			if (!allUseSameRotation || !allRotationDecided) {
				currXRot = transform.rotation.x + Random.value * xRotMax * 2 - xRotMax;
				currYRot = transform.rotation.y + Random.value * yRotMax * 2 - yRotMax;
				currZRot = transform.rotation.z + Random.value * zRotMax * 2 - zRotMax;
				allRotationDecided = true;
			}
			
			GameObject newObj = Instantiate(projectilePrefabs[randNumber], currPos, transform.rotation) as GameObject;
			
			newObj.transform.Rotate(currXRot , currYRot , currZRot ); 
			// Unless detachToWorld is set, pieces are parented here and are destroyed with this
			// object.
			if (!detachToWorld) {
			 newObj.transform.parent = transform;
			}
			timeCounter = timeCounter - trigger;
			effectCounter++;
		}
	}
}
