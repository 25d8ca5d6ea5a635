using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Soomla;
using Soomla.Store;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    [Header("UI Panels")]
    public GameObject RateUs;
    public GameObject ExitDialog;
    public GameObject LevelSelection;

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;
        Time.timeScale = 1f;
        AudioListener.pause = false;
        ConsoliAds.Instance.HideBanner();
        ConsoliAds.Instance.hideAds = false;

        if (Preferences.Instance.RemoveAds == 0)
        {

            ConsoliAds.Instance.hideAds = true;
            ConsoliAds.Instance.ShowBanner();
            ConsoliAds.Instance.ShowAd(0);
            ConsoliAds.Instance.LogScreen("MainMenu");
        }
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            if (Input.GetKey(KeyCode.Escape))
            {
                ExitDialog.SetActive(true);
            }
        }


    }


    public void PlayBtn()
    {
        LevelSelection.SetActive(true);
    }

    public void Exit()
    {
#if UNITY_EDITOR
        UnityEditor.EditorApplication.isPlaying = false;
#else
        Application.Quit();

#endif
    }

    public void MoreFunBtn()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    public void SendMail()
    {
        Preferences.Instance.isRate = 1;
        string email = ConsoliAds.Instance.supportEmail;
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void RateUsBtn()
    {
        DateTime dt = DateTime.Now.AddDays(3);
        PlayerPrefs.SetString("Ratetime", dt.ToString());
        Preferences.Instance.isRate = 1;
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    public void RateLater()
    {
        Preferences.Instance.isRate = 0;
    }

    public void RemoveAdsUp()
    {
        StoreInventory.BuyItem(SoomlaCore.goods[0].ItemId);

        ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenu", "RemoveAdsBtn", 0);
    }
    public void RestorePurchases()
    {
        SoomlaStore.RestoreTransactions();
    }



}
