/*
 * Keeps a 2D ball bouncing by reflecting its velocity off each collision, with a floor on the
 * speed after every bounce.
 */
using UnityEngine;

public class BallBouncer : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Just for debugging, adds some velocity during OnEnable")]
    Vector3 initialVelocity;

    [SerializeField]
    float minVelocity = 10f;

    Vector3 lastFrameVelocity;
    Rigidbody2D rb;

    void OnEnable()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = initialVelocity;
    }

    void Update()
    {
        // Velocity is cached each frame because by OnCollisionEnter2D the physics step has already
        // changed it.
        lastFrameVelocity = rb.velocity;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Bounce(collision.contacts[0].normal);
    }

    void Bounce(Vector3 collisionNormal)
    {
        var speed = lastFrameVelocity.magnitude;
        var direction = Vector3.Reflect(lastFrameVelocity.normalized, collisionNormal);

        // Example: at speed 4 with minVelocity 10 the ball leaves at 10 along the reflected
        // direction, while a speed of 15 stays 15.
        rb.velocity = direction * Mathf.Max(speed, minVelocity);
    }
}
