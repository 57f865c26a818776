/*
 * A troop that can also walk at walkSpeed instead of runSpeed and keeps a crouch flag.
 */
using UnityEngine;

public class ElephantController : TroopController
{
    public float walkSpeed = 2f;
    public bool crouch;

    public void StartWalking()
    {
        state = "Walk";
        speed = walkSpeed;
    }

    public void EnableCrouch(bool enable)
    {
        crouch = enable;
    }
}
