using UnityEngine;

/// <summary>
/// A monster that walks from its spawn point straight at the player, who stands at the origin. It
/// moves only during play; within reach of the player it ends the game. Orbs take its health one a
/// hit; a harmless one only vanishes at the player, until a hit turns it harmful.
/// </summary>
public class MobBehaviour : MonoBehaviour
{
    public float reach = 1;
    public int health = 1;
    public bool harmless;

    float moveSpeed;
    Vector3 direction;
    int id;

    GameHandler gameHandler;

    void Start()
    {
        gameHandler = FindObjectOfType<GameHandler>();
    }

    /// <summary>
    /// Placed at -direction × spawnDistance, facing and walking along direction.
    /// </summary>
    public void SetUp(float moveSpeed, Vector3 direction, float spawnDistance, int id)
    {
        this.moveSpeed = moveSpeed;
        this.direction = direction;
        this.id = id;

        transform.position = -direction * spawnDistance;
        transform.forward = direction;
    }

    void Update()
    {
        if (GameHandler.gameState == GameHandler.GAMESTATES.PLAY)
        {
            transform.position = transform.position + direction * moveSpeed * Time.deltaTime;

            if (transform.position.magnitude <= reach)
            {
                if (harmless)
                {
                    Destroy(gameObject);
                }
                else
                {
                    gameHandler.MobReachedPlayer();
                }
            }
        }
    }

    public void Hit()
    {
        if (harmless)
        {
            harmless = false;
            gameHandler.MobTransformed(id);
        }
        else
        {
            health = health - 1;

            if (health <= 0)
            {
                Destroy(gameObject);
                gameHandler.MobKilled(id);
            }
        }
    }

    public void ChangeSpeed(float speed)
    {
        moveSpeed = speed;
    }
}
