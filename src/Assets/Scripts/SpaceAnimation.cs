using UnityEngine;

public class SpaceAnimation : MonoBehaviour
{
    public Transform space;

    public int Speed = 1;

    bool destroy = true;

    void Update ()
    {
        if (destroy)
        {
            space = Instantiate(space, transform.position, transform.rotation);
            space.gameObject.tag = "Space";
            destroy = false;
        }

        if (!destroy)
        {
            space.transform.Translate(Vector2.down * Time.deltaTime * Speed);
        }

        if (space.transform.position.y < -8)
        {
            Destroy(GameObject.FindWithTag("Space"));
            destroy = true;
            
        }
    }
}
