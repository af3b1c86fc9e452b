/*
 * Scrolls the background by keeping one copy of space moving down. Once it falls below y = -8, it
 * is destroyed and a new copy spawns on the next frame.
 */
using UnityEngine;

public class SpaceAnimation : MonoBehaviour
{
    public Transform space;

    Transform clone;

    public int Speed = 1;

    bool destroy = true;

    void Update ()
    {
        if (destroy)
        {
            clone = Instantiate(space, transform.position, transform.rotation);
            clone.gameObject.tag = "Space";
            destroy = false;
        }

        if (!destroy)
        {
            clone.transform.Translate(Vector2.down * Time.deltaTime * Speed);
        }

        if (clone.transform.position.y < -8)
        {
            // Destroyed by its Space tag, so only this clone should carry that tag.
            Destroy(GameObject.FindWithTag("Space"));
            destroy = true;
            
        }
    }
}
