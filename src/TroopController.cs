/*
 * Keeps a troop's team and health and moves it: Idle, StartMovement and StartFiring set a state
 * name and a speed, and each Update moves the object along transform.forward by speed times
 * deltaTime. TakeDamage lowers health and destroys the object once health reaches zero or below.
 */
using UnityEngine;

[System.Serializable]
public class TroopInfo
{
    public int troop_type;
    public float attack_rate = 1f;
    public int team;
    public float health = 100f;
}

public class TroopController : MonoBehaviour
{
    public TroopInfo info = new TroopInfo();
    public string state;
    public float runSpeed = 6f;
    protected float speed;

    public void Idle()
    {
        state = "Idle";
        speed = 0;
    }

    public void StartMovement()
    {
        state = "Run";
        speed = runSpeed;
    }

    public void StartFiring()
    {
        state = "Attack";
        speed = 0;
    }

    void Update()
    {
        transform.position += transform.forward * speed * Time.deltaTime;
    }

    public void TakeDamage(float damage)
    {
        info.health -= damage;
        if (info.health <= 0)
            Destroy(gameObject);
    }
}
