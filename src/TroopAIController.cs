/*
 * Shared base for troop AI: a subclass supplies the StartAI, StartShooting and
 * StartMovementTowardTarget steps and uses the helpers here. Start caches the WeaponSystem on the
 * same object, EnableAI sets AIActivated and launches StartAI as a coroutine, and every Update
 * turns the object toward the current target. FindTarget and SetTarget fill the target that
 * HasTarget, GetTarget and LookAtFunc read.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public abstract class TroopAIController : MonoBehaviour
{
    protected TroopController troop;
    protected TroopInfo info;
    protected WeaponSystem weaponSystem;
    protected bool AIActivated;
    protected bool IsShooting;
    protected float distanse;
    protected float LimitDistanse = 3f;
    GameObject target;

    protected void Start()
    {
        weaponSystem = GetComponent<WeaponSystem>();
    }

    void Update()
    {
        LookAtFunc();
    }

    public void EnableAI()
    {
        AIActivated = true;
        StartCoroutine(StartAI());
    }

    protected abstract IEnumerator StartAI();

    protected abstract IEnumerator StartShooting(float firingDuration);

    protected abstract bool StartMovementTowardTarget(float time);

    protected GameObject GetTarget()
    {
        return target;
    }

    protected void SetTarget(GameObject newTarget)
    {
        target = newTarget;
    }

    protected bool HasTarget()
    {
        if (!target)
            return false;
        // A destroyed target converts to false above, so distanse is refreshed only for a live
        // one.
        distanse = Vector3.Distance(transform.position, target.transform.position);
        return true;
    }

    protected void FindTarget()
    {
        // Picks the nearest troop whose team differs from info.team, so the troop itself and its
        // allies are skipped; gives null when none is left.
        target = FindObjectsOfType<TroopController>()
            .Where(t => t.info.team != info.team)
            .OrderBy(t => Vector3.Distance(transform.position, t.transform.position))
            .Select(t => t.gameObject)
            .FirstOrDefault();
    }

    protected void StopShooting()
    {
        IsShooting = false;
        weaponSystem.NotAttacking();
    }

    protected virtual void StopMovement()
    {
        troop.Idle();
    }

    protected virtual void LookAtFunc()
    {
        transform.LookAt(target.transform);
    }
}
