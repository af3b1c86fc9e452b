/*
 * Spins the object about vect3 at Speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{

    public int Speed = 50;

    public Vector3 vect3 = new Vector3(0, 0, 1);

	void Update ()
    {
        transform.Rotate(vect3 * Time.deltaTime * Speed);
    }
}
