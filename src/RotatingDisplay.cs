/*
 * Eases this object's facing toward the player's horizontal facing, covering rotationSpeed × step
 * of the remaining angle per physics step.
 */
using UnityEngine;

public class RotatingDisplay : MonoBehaviour
{
    public Transform player;
    public float rotationSpeed;

    private void FixedUpdate()
    {
        transform.forward = Vector3.Slerp(transform.forward, new Vector3(player.forward.x, 0, player.forward.z), rotationSpeed * Time.deltaTime);
    }
}
