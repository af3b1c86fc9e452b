/*
 * Rewrites a Text label every frame from PlayerPrefs, choosing the content from the object's name:
 * total money, this run's money, the score with its record, or a shop price or "Bought" state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetText : MonoBehaviour
{
    /// <summary>
    /// Display only; ButtonCLick holds the prices actually charged.
    /// </summary>
    int count1 = 50, count2 = 100, count3= 150;
    void Update ()
    {
        switch(gameObject.name)
        {
            case "MoneyMenu":
                GetComponent<Text>().text = "RocketBaks: " + PlayerPrefs.GetInt("Money").ToString();
                break;
            case "Money":
                GetComponent<Text>().text = "RocketBaks: " + PlayerPrefs.GetInt("CurMoney");
                break;
            case "Score":
                // CurScore is updated by ObjectCollision during a run, and Score holds the best
                // run it has saved.
                GetComponent<Text>().text = "Score: " + PlayerPrefs.GetInt("CurScore") + " \n(Record: " + PlayerPrefs.GetInt("Score") + ")";
                break;
            case "BuyText1":
                if (PlayerPrefs.GetInt("Buy1") == 1)
                    GetComponent<Text>().text = "Bought";
                else
                    GetComponent<Text>().text = "Buy " + count1;
                break;
            case "BuyText2":
                if (PlayerPrefs.GetInt("Buy2") == 1)
                    GetComponent<Text>().text = "Bought";
                else
                    GetComponent<Text>().text = "Buy " + count2;
                break;
            case "BuyText3":
                if (PlayerPrefs.GetInt("Buy3") == 1)
                    GetComponent<Text>().text = "Bought";
                else
                    GetComponent<Text>().text = "Buy " + count3;
                break;
        }
    }
}
