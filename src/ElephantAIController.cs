/*
 * Runs an elephant troop's combat loop as a coroutine. After a random 1–3 s delay, each pass
 * checks for a target. With a target, it walks toward it when farther than 8 units and moves in
 * when between 8 units and the inherited limit distance. Inside the limit it randomly picks a
 * charge or a timed attack sequence. Start points both the elephant field and the inherited troop
 * field at the same ElephantController. The run flag, set during a charge, makes LookAtFunc spin
 * the body instead of facing the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ElephantAIController : TroopAIController {
    public bool TestMode;
    int troopid;
    ElephantController ele;
    private bool run;
    private float DistanceToAttack = 8f;

    // Use this for initialization
    void Start() {
        base.Start();
        ele = GetComponent<ElephantController>();
        // troop and ele hold the same component: troop serves the inherited calls, ele the
        // elephant-only ones such as walking and crouching.
        troop = GetComponent<ElephantController>();
        info = troop.info;
        troop.Idle();
        if (TestMode)
            EnableAI();
    }

    protected override IEnumerator StartAI()
    {
        yield return new WaitForSeconds(Random.Range(1f, 3f));
        troopid = info.troop_type;

        while (AIActivated)
        {
            
            // pick a target if we don't have one
            if (HasTarget())
            { 
                // move toward
                if (distanse > DistanceToAttack)
                {
                    if (StartWalkingTowardTarget(0))
                    {
                    }
                }
                else if (distanse > LimitDistanse)
                {
                    if (StartMovementTowardTarget(0))
                    {
                    }
                }
                else
                {
                    
                    // Roughly half the time it charges, otherwise it runs the attack coroutine.
                    if (Random.value > 0.5f)
                    {
                        run = true;
                        
                        // A trigger collider lets the charging elephant pass through other
                        // colliders for the 2.5 s wait, after which solid collisions are restored.
                        GetComponent<Collider>().isTrigger = true;
                        weaponSystem.SwingSword (GetTarget ());
                        StartMovementTowardTarget (0);
                        yield return new WaitForSeconds (2.5f);
                        GetComponent<Collider> ().isTrigger = false;
                        run = false;
                    }
                    else
                    {
                        // start shooting
                        StartCoroutine (StartShooting (info.attack_rate));

                        // Polls every 0.2 s until StartShooting clears IsShooting, so no new
                        // decision is made mid-attack.
                        while (IsShooting) {
                            //let shooting complete
                            yield return new WaitForSeconds (0.2f);
                        }
                        StopShooting();
                    }
                    
                }
            }
            else
            {
                StopShooting();
                StopMovement();
                FindTarget ();
            }
            yield return new WaitForSeconds(Random.Range(0.2f, 0.5f)); 
        }
    }

    protected override IEnumerator StartShooting(float firingDuration)
    {
        IsShooting = true;
        float time = 0;
        
        // Each pass adds attack_rate to time, so when firingDuration equals attack_rate (as
        // StartAI passes it), e.g. 1.5, there is one swing: 0 < 1.5 runs, then 1.5 < 1.5 stops.
        while(time < firingDuration)
        {
            if (HasTarget())
            {
                weaponSystem.SwingSword (GetTarget());
                troop.StartFiring();
                yield return new WaitForSeconds(info.attack_rate);
                weaponSystem.NotAttacking ();
            }
            else
            {
                // Losing the target ends the attack early and clears it, so the next StartAI pass
                // searches again.
                IsShooting = false;
                SetTarget(null);
                break;
            }                
            time += info.attack_rate;
        }
        
        IsShooting = false;
        StopShooting();
    }

    protected override void LookAtFunc()
    {
        if (GetTarget () && AIActivated) {
            if (!run) {
                base.LookAtFunc ();
                // Keeps only the yaw from the base look-at so the body stays upright.
                transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
            } else {
                // Lerp(0, 45, t) equals 45 × t for t ≤ 1, so each call adds 45 × deltaTime
                // degrees, e.g. 0.75 at 1/60 s.
                transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y + Mathf.Lerp(0, 45, Time.deltaTime)  , 0));
            }
        }
    }

    public void ThrowGrenade()
    {
        if (HasTarget()) 
        {
            weaponSystem.ThrowGrenade(GetTarget().transform);
        }
    }

    /// <summary>
    /// The time argument is ignored; movement starts at once and success is always reported.
    /// </summary>
    protected override bool StartMovementTowardTarget(float time)
    {
        troop.StartMovement();
        return true;
    }

    protected bool StartWalkingTowardTarget(float time)
    {
        ele.StartWalking();

        return true;
    }

    public void OnEarthQuake()
    {
        if (GetTarget())
        {
            weaponSystem.createEarthquake(GetTarget().transform);
        }
    }

    protected override void StopMovement()
    {
        base.StopMovement();
        
    }

    public void StopCrouch()
    {
        ele.EnableCrouch(false);
    }
}
