/*
 * Tracks one run on the player: the score rises every ten frames, and each bonus touched adds a
 * coin. A Finish collision banks the coins into Money, saves a new record, counts toward an ad
 * shown after 25 finishes, removes three objects and shows the end panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ObjectCollision : MonoBehaviour
{
    public GameObject Panel;
    /// <summary>
    /// i counts coins this run, and scoreAdder counts frames toward the next point.
    /// </summary>
    int i, scoreAdder, score;

    public GameObject obj, obj1, obj2;

    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
    }

    private void Update()
    {
        scoreAdder++;
        if(scoreAdder == 10)
        {
            scoreAdder = 0;
            score++;
            PlayerPrefs.SetInt("CurScore", score);
        }
    }

    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.gameObject.tag == "BonusObj" || col.gameObject.tag == "BonusObj2" || col.gameObject.tag == "BonusObj3" || col.gameObject.tag == "BonusObj4")
        {
            // Example: touching three bonuses makes CurMoney 3, and at Finish Money grows by 3.
            i++;
            PlayerPrefs.SetInt("CurMoney", i);
        }
        if(col.gameObject.tag == "Finish")
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + i);
            PlayerPrefs.SetInt("CurMoney", 0);
            
            if(score > PlayerPrefs.GetInt("Score"))
            {            
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.DeleteKey("CurScore");
            }

            PlayerPrefs.SetInt("AdsCount", PlayerPrefs.GetInt("AdsCount") + 1);

            // AdsCount grows on every finish but resets only when an ad is actually shown.
            if (Advertisement.IsReady() && PlayerPrefs.GetInt("AdsCount") >= 25)
            {
                Advertisement.Show();
                PlayerPrefs.SetInt("AdsCount", 0);
            }

            Destroy(obj);
            Destroy(obj1);
            Destroy(obj2);

            Panel.SetActive(true);

        }
    }
}
