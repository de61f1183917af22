/*
 * Spawns a widening wall of projectiles in front of the owner. It places one projectile 1.5 units
 * ahead, then _perDirSpawnCount rows of three copies: one straight ahead and one turned 40 degrees
 * to each side. Each row lies one step farther out after a delay, and the generator destroys
 * itself at the end.
 */
using UnityEngine;
using System.Collections;

public class ProjectileWallGenerator : ProjectileBase 
{
    public Transform _singleProjectilePrefab = null;

    public float _perSpawnDelay = 0.3f;
    public float _perSpawnDist = 1.2f;
    public int _perDirSpawnCount = 10;

    void Start()
    {
        StartCoroutine("Process_SpawnWall");
    }

    IEnumerator Process_SpawnWall()
    {
        // Reads _Owner in the coroutine's first step, so Initialize must have run before Start.
        Quaternion spawnDir = _Owner.rotation;

        Vector3 spawnPos = _Owner.position + _Owner.rotation * (1.5f * Vector3.forward);
        Transform wallComp = Instantiate(_singleProjectilePrefab, spawnPos, spawnDir) as Transform;
        if (null != wallComp)
        {
            wallComp.GetComponent<ProjectileBase>().Initialize(_damage, _Owner, _target, _skillIndex, _comboIndex, _applyAttr, _Socket, _critical, _isChargeAttack, _chargePct, _speedModifier);
        }

        float[] spawnEulerAngles = { 0.0f, 40.0f, -40.0f };

        // With the defaults, 10 rows of 3 plus the first projectile make 31 in total, with the
        // last row 12 units from the first spawn point, spread over about 3 seconds.
        for (int i = 1; i <= _perDirSpawnCount; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                Quaternion subSpawnDir = Quaternion.Euler(0.0f, spawnEulerAngles[j], 0.0f) * spawnDir;

                wallComp = Instantiate(_singleProjectilePrefab, spawnPos + subSpawnDir * (_perSpawnDist * i * Vector3.forward), subSpawnDir) as Transform;
                if (null != wallComp)
                {
                    wallComp.GetComponent<ProjectileBase>().Initialize(_damage, _Owner, _target, _skillIndex, _comboIndex, _applyAttr, _Socket, _critical, _isChargeAttack, _chargePct, _speedModifier);
                }
            }

            yield return new WaitForSeconds(_perSpawnDelay);
        }

        Destroy(transform.gameObject, 0.0f);
    }

}
