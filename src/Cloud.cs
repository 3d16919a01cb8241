/*
 * Drifts a cloud along its local x axis at a random 1 to 3 units per second, removes it past x =
 * 150 while decrementing the shared cloud count, and stops its emission when it rains.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

    Vector3 direction = Vector3.right;
    float speed = 1;

    void Start()
    {
        speed = Random.Range(1f, 3f);
    }

    void Update()
    {
        transform.Translate(direction * speed * Time.deltaTime);
        if (transform.position.x > 150)
        {
            WorldEnvirontment.numberOfClouds--;
            Destroy(gameObject);
        }
        if(WorldEnvirontment.raining && particleEmitter.emit)
        {
            particleEmitter.emit = false;
        }
    }

}
