/*
 * Each generator keeps one falling object alive at a time, spawned at its own position, moved down
 * each frame, and destroyed at y = -6 before the next spawn. A random roll picks either an
 * obstacle or a bonus. The clone is tagged by generator name so each of the four generators finds
 * and destroys only its own. The destroyed and bonuscreated flags together record whether a clone
 * is live and which kind it is.
 */
using UnityEngine;

public class GenerationObjects : MonoBehaviour
{
    /// <summary>
    /// obj is the obstacle prefab and BonusObj the bonus prefab.
    /// </summary>
    public Transform  obj, BonusObj;

    Transform clone, BonusClone;

    public int Speed = 3;

    GameObject DestroyObj;

    /// <summary>
    /// destroyed starts true so the very first frame spawns an object.
    /// </summary>
    bool destroyed = true, bonuscreated;

    int rand;

    void Update()
    {
        if (destroyed)
        {
            // The integer Range excludes its upper bound, so rand is 1 to 99, and 60 of those 99
            // values give an obstacle.
            rand = Random.Range(1, 100);

            if (rand <= 60)
            {
                switch(gameObject.name)
                {
                    case "Generator1":
                        clone = Instantiate(obj, transform.position, transform.rotation);
                        clone.gameObject.tag = "Clone1";
                        break;
                    case "Generator2":
                        clone = Instantiate(obj, transform.position, transform.rotation);
                        clone.gameObject.tag = "Clone2";
                        break;
                    case "Generator3":
                        clone = Instantiate(obj, transform.position, transform.rotation);
                        clone.gameObject.tag = "Clone3";
                        break;
                    case "Generator4":
                        clone = Instantiate(obj, transform.position, transform.rotation);
                        clone.gameObject.tag = "Clone4";
                        break;
                }
                
            }
            else
            {
                switch (gameObject.name)
                {
                    case "Generator1":
                        BonusClone = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusClone.gameObject.tag = "BonusObj";
                        break;
                    case "Generator2":
                        BonusClone = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusClone.gameObject.tag = "BonusObj2";
                        break;
                    case "Generator3":
                        BonusClone = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusClone.gameObject.tag = "BonusObj3";
                        break;
                    case "Generator4":
                        BonusClone = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusClone.gameObject.tag = "BonusObj4";
                        break;
                }
                
                bonuscreated = true;
            }

            // Cleared after spawning so nothing new spawns until the current clone is removed.
            destroyed = false;

        }

        // bonuscreated chooses which reference to move; only one of the two is live at a time.
        if (!bonuscreated)
        {
            clone.transform.Translate(Vector2.down * Time.deltaTime * Speed);
        }
        else
        {
            BonusClone.transform.Translate(Vector2.down * Time.deltaTime * Speed);
        }

        // -6 is also the y that MoneyDestroyer moves a collected bonus to, so a picked-up bonus
        // gets removed here on the next check.
        if (!bonuscreated && clone.transform.position.y <= -6f)
            {
                switch (gameObject.name)
                {
                    case "Generator1":
                        // The clone is found again by its tag rather than through the stored
                        // reference, so the tag must be unique to this generator.
                        Destroy(GameObject.FindWithTag("Clone1"));
                        destroyed = true;
                        break;
                    case "Generator2":
                        Destroy(GameObject.FindWithTag("Clone2"));
                        destroyed = true;
                        break;
                    case "Generator3":
                        Destroy(GameObject.FindWithTag("Clone3"));
                        destroyed = true;
                        break;
                    case "Generator4":
                        Destroy(GameObject.FindWithTag("Clone4"));
                        destroyed = true;
                        break;
                }
            }
        // Clearing both flags makes the next frame roll and spawn again.
        if (bonuscreated && BonusClone.transform.position.y <= -6f)
            {
                switch (gameObject.name)
                {
                    case "Generator1":
                        Destroy(GameObject.FindWithTag("BonusObj"));
                        bonuscreated = false;
                        destroyed = true;
                        break;
                    case "Generator2":
                        Destroy(GameObject.FindWithTag("BonusObj2"));
                        bonuscreated = false;
                        destroyed = true;
                        break;
                    case "Generator3":
                        Destroy(GameObject.FindWithTag("BonusObj3"));
                        bonuscreated = false;
                        destroyed = true;
                        break;
                    case "Generator4":
                        Destroy(GameObject.FindWithTag("BonusObj4"));
                        bonuscreated = false;
                        destroyed = true;
                        break;
                }
            }
    }
}
