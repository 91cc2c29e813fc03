using UnityEngine;

/// <summary>
/// A sound the opponent places around the player: it plays once and removes itself after its
/// lifetime.
/// </summary>
public class Soundy : MonoBehaviour
{
    public float distance;
    public float lifeTime;

    public void SetUp(Vector3 direction)
    {
        transform.position = direction * distance;
        GetComponent<AudioSource>().Play();
        Destroy(gameObject, lifeTime);
    }
}
