/*
 * Drives a rewarded-ad button and two day-long timers kept in PlayerPrefs. Start initializes Unity
 * Ads with gameId. It then clears the stored ad charges once 23 hours have passed since
 * LastEnergyTime, and refills SweetsLeft to 10 once 23 hours have passed since LastLoginTime.
 * Releasing the button requests a rewardedVideo ad, and a fully watched ad grants 2 sweets and
 * adds a charge.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BtnShowAd : MonoBehaviour
{

    float StartScale;

    public string gameId;

    public MenuData MenuDat;

    /// <summary>
    /// Count of rewarded views in the current window, mirrored to the AdCharges key.
    /// </summary>
    public int Charges;

    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize(gameId);
        StartScale = this.transform.localScale.x;
        Charges = PlayerPrefs.GetInt("AdCharges");
        // A missing AdCharges key reads as 0, so a first run skips this reset.
        if (PlayerPrefs.GetInt("AdCharges") > 0)
        {
            if (PlayerPrefs.GetString("LastEnergyTime") != "")
            {
                // Timestamps are written and read with Convert in the invariant culture's date
                // format, so a change of the device's regional format does not break the parse.
                TimeSpan SinceLastAd = DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("LastEnergyTime"), CultureInfo.InvariantCulture);
                // Example: a stamp from 20:00 read at 19:30 the next day is 23.5 hours old, so
                // charges return to 0 and the window restarts now.
                if (SinceLastAd.TotalHours >= 23)
                {
                    PlayerPrefs.SetInt("AdCharges", 0);
                    PlayerPrefs.SetString("LastEnergyTime", Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture));
                    Charges = 0;
                }
            }
            else
            {
                PlayerPrefs.SetString("LastEnergyTime", Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture));
                PlayerPrefs.SetInt("AdCharges", 0);
                Charges = 0;
            }
        }
        // The login window is restamped only after 23 hours, so opening the game more often does
        // not push the refill later.
        if (PlayerPrefs.GetString("LastLoginTime") != "")
        {
            TimeSpan SinceLastLogin = DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("LastLoginTime"), CultureInfo.InvariantCulture);
            if (SinceLastLogin.TotalHours >= 23)
            {
                PlayerPrefs.SetInt("SweetsLeft", 10);
                PlayerPrefs.SetString("LastLoginTime", Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture));
            }
        }
        else
        {
            PlayerPrefs.SetString("LastLoginTime", Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt("SweetsLeft", 10);
        }

    }

    public void DownState()
    {
        this.transform.localScale = new Vector3(StartScale * 0.95f, StartScale * 0.95f, StartScale * 0.95f);
    }

    public void UpState()
    {
        this.transform.localScale = new Vector3(StartScale * 1f, StartScale * 1f, StartScale * 1f);
        ShowRewardedAd();
    }


    // Implement a method to execute when the user clicks the button.
    public void ShowRewardedAd ()
    {
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            // The result arrives later in HandleShowResult; if no ad is ready, the press does
            // nothing.
            Advertisement.Show("rewardedVideo", options);
        }
    }


    private void HandleShowResult (ShowResult result)
    {
        // Only a finished view pays out and restarts the 23-hour window; skipped or failed views
        // just log.
        if(result == ShowResult.Finished) 
        {
            Debug.Log("The ad was successfully shown.");
            MenuDat.ChangeSweets(2);
            PlayerPrefs.SetString("LastEnergyTime", Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture));
            Charges++;
            PlayerPrefs.SetInt("AdCharges", Charges);
        }
        else if (result == ShowResult.Skipped) 
        {
            Debug.Log("The ad was skipped before reaching the end.");
        }
        else if(result == ShowResult.Failed) 
        {
            Debug.LogError("The ad failed to be shown.");
        }
    }
}
