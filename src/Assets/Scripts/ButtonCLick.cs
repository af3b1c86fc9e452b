/*
 * Handles taps on menu and shop objects, choosing what to do from the tapped object's name: load a
 * scene, show an ad for a reward, or buy and pick one of four space backgrounds. Purchases and the
 * chosen background are stored in the PlayerPrefs keys Money, Buy1 to Buy3 and Space, which other
 * scripts read. The first tap on a locked background buys it if Money covers the price, and a
 * later tap selects it and shows its matching object.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonCLick : MonoBehaviour
{
    /// <summary>
    /// obj1 to obj4 are shown one at a time and match Space values 1 to 4.
    /// </summary>
    public GameObject obj1, obj2, obj3, obj4;

    /// <summary>
    /// Prices for backgrounds 2, 3 and 4; GetText displays its own copies of these numbers, so
    /// change both together.
    /// </summary>
    int count1 = 50, count2 = 100, count3 = 150;

    private void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
    }

    private void OnMouseDown()
    {
        switch (gameObject.name)
        {
            case "ButtonImage":
                SceneManager.LoadScene("PlayScene");
                break;
            case "Replay":
                SceneManager.LoadScene("PlayScene");
                break;
            case "Home":
                SceneManager.LoadScene("MenuScene");
                break;
            case "AdsButton":
                // The 50 coins are added as soon as Show is called, and AdsCount is reset, which
                // restarts the 25-finish counter that ObjectCollision uses.
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    PlayerPrefs.SetInt("AdsCount", 0);
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 50);
                }
                break;
            case "space1":
                // Background 1 needs no purchase and is always selectable.
                PlayerPrefs.SetInt("Space", 1);
                obj1.SetActive(true);
                obj2.SetActive(false);
                obj3.SetActive(false);
                obj4.SetActive(false);
                break;
            case "space2":
                if(PlayerPrefs.GetInt("Buy1") == 1)
                {
                    PlayerPrefs.SetInt("Space", 2);
                    obj1.SetActive(false);
                    obj2.SetActive(true);
                    obj3.SetActive(false);
                    obj4.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("Money") >= count1)
                {
                    PlayerPrefs.SetInt("Buy1", 1);
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - count1);
                }
                break;
            case "space3":
                if(PlayerPrefs.GetInt("Buy2") == 1)
                {
                    PlayerPrefs.SetInt("Space", 3);
                    obj1.SetActive(false);
                    obj2.SetActive(false);
                    obj3.SetActive(true);
                    obj4.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("Money") >= count2)
                {
                    PlayerPrefs.SetInt("Buy2", 1);
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - count2);
                }
                break;
            case "space4":
                if(PlayerPrefs.GetInt("Buy3") == 1)
                {
                    PlayerPrefs.SetInt("Space", 4);
                    obj1.SetActive(false);
                    obj2.SetActive(false);
                    obj3.SetActive(false);
                    obj4.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("Money") >= count3)
                {
                    PlayerPrefs.SetInt("Buy3", 1);
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - count3);
                }
                break;
        }
    }
}
