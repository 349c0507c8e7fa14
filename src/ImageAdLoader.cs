/*
 * Shows one cross-promotion image ad, picked at random from the list and images that
 * AdTexturesDownloader saves. Start hides the ad image, then checks three conditions: the list
 * file exists, no ad has been shown yet (a static flag), and the list names another game. If all
 * hold, it picks an entry whose GameName differs from thisGameName, loads the matching
 * Ad{index}.png into the RawImage and sends an impression record. GetTheGame sends a click record,
 * saves the chosen name through DownloadTracerSaver and opens that game's link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
                    using LitJson;
public class ImageAdLoader : MonoBehaviour {


	
    public string thisGameName;
    string AdsFileString;
    JsonData adsData;
    string GameLink;
    string GameName;
    /// <summary>
    /// Because this flag is static, every instance shares it and it survives scene loads, so after
    /// the first ad later Start calls keep the image hidden.
    /// </summary>
    static bool AdShown = false;
    RawImage adImg;

	// Use this for initialization
	IEnumerator  Start () {
        
        adImg = GetComponentInChildren<RawImage>();
        // The image is hidden first so that it stays hidden whenever no ad applies.
        HideAd();
        if (System.IO.File.Exists(Application.persistentDataPath + "/LocalGameLinks.txt") && !AdShown && OtherGameListed())
        {
            ShowAd();
            AdShown = true;
            int adIndex;
            do
            {
                // Integer Range excludes its upper bound, so with TotalAdFiles 4 the index runs
                // from 0 to 3, matching Ad0.png to Ad3.png.
                adIndex = Random.Range(0, PlayerPrefs.GetInt("TotalAdFiles"));
                AdsFileString = System.IO.File.ReadAllText(Application.persistentDataPath + "/LocalGameLinks.txt");
                adsData = JsonMapper.ToObject(AdsFileString);
                GameLink = adsData[adIndex]["GameLink"].ToString();
                GameName = adsData[adIndex]["GameName"].ToString();
            }
            while (thisGameName == GameName);
            WWW adFile = new WWW("file://" + Application.persistentDataPath + "/Ad" + adIndex + ".png");
			yield return adFile;
            // LoadImageIntoTexture replaces the 2x2 starting size with the image's own size.
            Texture2D adTexture = new Texture2D(2, 2);
            adFile.LoadImageIntoTexture(adTexture);
            adImg.texture = adTexture;
            StartCoroutine("UpdateRecord");
        }
        else
        {
            HideAd();
        }
    }
    // The pick below loops until it finds another game, so it only starts when the list holds one.
    bool OtherGameListed()
    {
        JsonData ads = JsonMapper.ToObject(System.IO.File.ReadAllText(Application.persistentDataPath + "/LocalGameLinks.txt"));
        // Only the first TotalAdFiles entries are checked, the same range the random pick draws
        // from.
        for (int i = 0; i < PlayerPrefs.GetInt("TotalAdFiles"); i++)
            if (ads[i]["GameName"].ToString() != thisGameName)
                return true;
        return false;
    }
    IEnumerator UpdateRecord()
    {
        // The impression record sends ad_impression=1 with zero clicks and installs, and both game
        // names are URL-escaped.
        WWW analyticRecord = new WWW("http://ads.example/Unityonlineads/insert_imp.php?ad_clicks=0&ad_impression=1&game_installs=0&game_ad=" + WWW.EscapeURL(GameName) + "&game_name=" + WWW.EscapeURL(thisGameName) + "&key=YOUR_API_KEY");
        yield return analyticRecord;
    }
    public void GetTheGame()
    {
        StartCoroutine("UpdateClicks");
        // GameName and GameLink are the values Start picked, and GetComponent expects a
        // DownloadTracerSaver on this same object.
        GetComponent<DownloadTracerSaver>().SaveTrack(GameName);
        Application.OpenURL(GameLink);
    }
    IEnumerator UpdateClicks()
    {
        // The click record differs from the impression record only in sending ad_clicks=1 and
        // ad_impression=0.
        WWW analyticRecord = new WWW("http://ads.example/Unityonlineads/insert_imp.php?ad_clicks=1&ad_impression=0&game_installs=0&game_ad=" + WWW.EscapeURL(GameName) + "&game_name=" + WWW.EscapeURL(thisGameName) + "&key=YOUR_API_KEY");
        yield return analyticRecord;
    }
    public void ShowAd()
    {
        adImg.gameObject.SetActive(true);
    }
    public void HideAd()
    {
        adImg.gameObject.SetActive(false);
    }
}
