using UnityEngine;

public class GenerationObjects : MonoBehaviour
{
    public Transform  obj, BonusObj;

    public int Speed = 3;

    GameObject DestroyObj;

    bool destroyed = true, bonuscreated;

    int rand;

    void Update()
    {
        if (destroyed)
        {
            rand = Random.Range(1, 100);

            if (rand <= 60)
            {
                switch(gameObject.name)
                {
                    case "Generator1":
                        obj = Instantiate(obj, transform.position, transform.rotation);
                        obj.gameObject.tag = "Clone1";
                        break;
                    case "Generator2":
                        obj = Instantiate(obj, transform.position, transform.rotation);
                        obj.gameObject.tag = "Clone2";
                        break;
                    case "Generator3":
                        obj = Instantiate(obj, transform.position, transform.rotation);
                        obj.gameObject.tag = "Clone3";
                        break;
                    case "Generator4":
                        obj = Instantiate(obj, transform.position, transform.rotation);
                        obj.gameObject.tag = "Clone4";
                        break;
                }
                
            }
            else
            {
                switch (gameObject.name)
                {
                    case "Generator1":
                        BonusObj = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusObj.gameObject.tag = "BonusObj";
                        break;
                    case "Generator2":
                        BonusObj = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusObj.gameObject.tag = "BonusObj2";
                        break;
                    case "Generator3":
                        BonusObj = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusObj.gameObject.tag = "BonusObj3";
                        break;
                    case "Generator4":
                        BonusObj = Instantiate(BonusObj, transform.position, transform.rotation);
                        BonusObj.gameObject.tag = "BonusObj4";
                        break;
                }
                
                bonuscreated = true;
            }

            destroyed = false;

        }

        if (!bonuscreated)
        {
            obj.transform.Translate(Vector2.down * Time.deltaTime * Speed);
        }
        else
        {
            BonusObj.transform.Translate(Vector2.down * Time.deltaTime * Speed);
        }

        if (obj.transform.position.y <= -6f && !bonuscreated)
            {
                switch (gameObject.name)
                {
                    case "Generator1":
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
        if (BonusObj.transform.position.y <= -6f && bonuscreated)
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
