/*
 * Each frame, activates the background object matching the stored Space value, with 0 or unset
 * choosing space1. It never deactivates the others, so backgrounds already active stay on.
 */
using UnityEngine;

public class TextureChanger : MonoBehaviour
{
    public GameObject space1, space2, space3, space4;

    void Update ()
    {
        if(PlayerPrefs.GetInt("Space")<= 1)
        {
            space1.SetActive(true);
        }
        if(PlayerPrefs.GetInt("Space") == 2)
        {
            space2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Space") == 3)
        {
            space3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Space") == 4)
        {
            space4.SetActive(true);
        }
    }
}
