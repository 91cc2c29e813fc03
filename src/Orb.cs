using UnityEngine;

/// <summary>
/// An orb shot by the player. It flies the arc that BentLaser predicts, one step a frame, and stops
/// at the first collider a step meets, hitting it when it is a monster. It is gone under the ground
/// or after lifeTime seconds.
/// </summary>
public class Orb : MonoBehaviour
{
    public float lifeTime = 5;

    Vector3 velocity;

    public void Launch(Vector3 velocity)
    {
        this.velocity = velocity;
        Destroy(gameObject, lifeTime);
    }

    void Update()
    {
        Vector3 lastPosition = transform.position;

        // The step of BentLaser.CalculatePath, with the frame's time for dt.
        Vector3 newPosition = lastPosition + velocity * Time.deltaTime + 0.5f * Physics.gravity * Mathf.Pow(Time.deltaTime, 2);

        velocity = velocity + Physics.gravity * Time.deltaTime;

        RaycastHit hit;

        if (Physics.Raycast(lastPosition, newPosition - lastPosition, out hit, Vector3.Distance(newPosition, lastPosition)))
        {
            MobBehaviour mob = hit.collider.GetComponent<MobBehaviour>();
            if (mob != null)
            {
                mob.Hit();
            }
            Destroy(gameObject);
        }
        else
        {
            transform.position = newPosition;

            // The player and the monsters stand on the ground at height 0.
            if (newPosition.y < 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
