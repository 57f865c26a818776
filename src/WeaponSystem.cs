/*
 * Deals damage for the troop on the same object: SwingSword hits one target for swordDamage, and
 * ThrowGrenade and createEarthquake both blast blastDamage around the target's position.
 */
using UnityEngine;

public class WeaponSystem : MonoBehaviour
{
    public bool attacking;
    public float swordDamage = 10f;
    public float blastDamage = 30f;
    public float blastRadius = 5f;

    public void SwingSword(GameObject target)
    {
        attacking = true;
        target.GetComponent<TroopController>().TakeDamage(swordDamage);
    }

    public void NotAttacking()
    {
        attacking = false;
    }

    public void ThrowGrenade(Transform target)
    {
        Blast(target.position);
    }

    public void createEarthquake(Transform target)
    {
        Blast(target.position);
    }

    void Blast(Vector3 point)
    {
        // The owner's TroopController supplies the team; each troop of another team within
        // blastRadius of the point takes blastDamage, so at radius 5 a troop 6 units away is
        // spared.
        int team = GetComponent<TroopController>().info.team;
        foreach (var troop in FindObjectsOfType<TroopController>())
            if (troop.info.team != team && Vector3.Distance(troop.transform.position, point) <= blastRadius)
                troop.TakeDamage(blastDamage);
    }
}
