/*
 * Moves a bird backwards along its own forward axis each frame. It grows during a start-up period,
 * then turns by a random 15-degree step every few seconds. Each bird is destroyed when it leaves a
 * fixed rectangle in the x/z plane, or ten seconds after its random trip length ends, shrinking
 * slowly in between.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

    public float startFlyDuration = 3f;
    public float speed = 1f;
    private float timeToChangeDirection = 3f;
    private float currentStartFlyDuration = 0f;
    private float timeOnDirection = 0f;
    private int lastTurn = 0;
    public float tripDuration;
    private float timeOnTrip = 0f;

    void Start()
    {
        // Integer overload of Random.Range, so the trip lasts a whole number of seconds from 30 to
        // 179.
        tripDuration = Random.Range(30, 180);
    }

    void Update()
    {
        if (currentStartFlyDuration < startFlyDuration)
        {
            currentStartFlyDuration += Time.deltaTime;
            // Grows by a factor of (1 + deltaTime) each frame until the x scale reaches 5, which
            // at 60 fps is about 1.7% per frame.
            if (transform.localScale.x < 5f)
                transform.localScale *= 1 + Time.deltaTime;
        }
        else
        {
            if (timeOnDirection < timeToChangeDirection)
            {
                timeOnDirection += Time.deltaTime;
            }
            else
            {
                timeOnDirection = 0f;
                ChangeDirection();
            }
        }

        Move();
        if (transform.position.x < -150f || transform.position.x > 150f || transform.position.z > 130f || transform.position.z < -120f)
        {
            Destroy(gameObject);
        }
        timeOnTrip += Time.deltaTime;
        if (timeOnTrip > tripDuration)
        {
            // Shrinks during the ten seconds between tripDuration and removal; dividing by (1 +
            // deltaTime/10) is far gentler than the growth rate.
            transform.localScale /= 1 + (Time.deltaTime / 10);
        }
        if (timeOnTrip > tripDuration + 10)
        {
            Destroy(gameObject);
        }
    }

    void Move()
    {
        Vector3 direction = -transform.forward;

        transform.position = transform.position + direction * Time.deltaTime * speed;
    }

    void ChangeDirection()
    {
        int action = 0;

        // Half the turns keep the heading (action 2, no rotation). Of the rest, 80% repeat the
        // last turn side and 20% flip it, so overall 50% straight, 40% same side and 10% opposite
        // side.
        if (UnityEngine.Random.Range(0, 10) < 5)
        {
            action = 2;
        }
        else if (UnityEngine.Random.Range(0, 10) < 8)
        {
            action = lastTurn;
        }
        else
        {
            action = 1 - lastTurn;
            lastTurn = 1 - lastTurn;
        }

        if (action == 0)
        {
            transform.Rotate(Vector3.down, 15);
        }
        else if (action == 1)
        {
            transform.Rotate(Vector3.up, 15);
        }

    }
    
}
