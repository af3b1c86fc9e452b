/*
 * When the player touches this object, it drops to y = -6, the line where its generator destroys
 * it.
 */
using UnityEngine;

public class MoneyDestroyer : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, -6f, 0);
        }
    }
}
