/*
 * Alternates two flame objects by counting frames: fire1 shows from frame 6, fire2 at frame 11,
 * then the count restarts, so the speed depends on frame rate.
 */
using UnityEngine;

public class FireChanger : MonoBehaviour
{
    public GameObject fire1;
    public GameObject fire2;

    int i;

    void Update()
    {
        i++;
        if (i > 5)
        {
            fire1.SetActive(true);
            fire2.SetActive(false);
        }

        if (i > 10)
        {
            fire1.SetActive(false);
            fire2.SetActive(true);
            i = 0;
        }
    }
}
