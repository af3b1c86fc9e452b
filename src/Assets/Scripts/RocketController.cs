/*
 * While one of two controller objects is dragged, moves the rocket sideways and tilts its image
 * toward the motion. Releasing the controller sets the tilt upright again. The x limit is checked
 * before each move, so the rocket can pass 3 or -3 by one frame's step.
 */
using UnityEngine;

public class RocketController : MonoBehaviour
{
    GameObject Rocket, RocketImg;
    public int Speed = 5, RotationSpeed =  80;

    void Start ()
    {
        // Looked up by name once, so the scene must contain objects named Rocket and RocketImage.
        Rocket = GameObject.Find("Rocket");
        RocketImg = GameObject.Find("RocketImage");
    }

    void OnMouseUp()
    {
        RocketImg.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    private void OnMouseDrag()
    {
        switch (gameObject.name)
        {
            case "ControllerRight":
                if(Rocket.transform.position.x <= 3)
                {
                    Rocket.transform.Translate(Vector2.right * Speed * Time.deltaTime);
                    RocketImg.transform.rotation = Quaternion.Euler(0, 0, -19);
                }
                break;
            case "ControllerLeft":
                if (Rocket.transform.position.x >= -3)
                {
                    Rocket.transform.Translate(Vector2.left * Speed * Time.deltaTime);
                    RocketImg.transform.rotation = Quaternion.Euler(0, 0, 19);
                }
                break;
        }
    }
}
