/*
 * Keeps a local copy of an ad list and its images in the persistent data folder, and refreshes
 * them when a remote version number rises. Start runs as a coroutine. At most every 12 hours, or
 * whenever the local list file is absent, it fetches the version number. If that number is higher
 * than the stored one, or the file is absent, it downloads the JSON list, saves each entry's image
 * as Ad{i}.png, and then stores the list file, TotalAdFiles and the new version, all of which
 * ImageAdLoader reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
                    using LitJson;
public class AdTexturesDownloader : MonoBehaviour {

    string jsonString;
    string AdsFileString;
    JsonData adsData;
    public string AdsFileVersionURL = "http://ads.example/Unityonlineads/versionads";
    public string AdsFileurl = "http://ads.example/Unityonlineads/get_ads.php?key=YOUR_API_KEY";
	// Use this for initialization
	IEnumerator Start () {

        System.DateTime lastVersionUpdateTime;
        // If the stored time is missing or cannot be parsed, TryParse leaves DateTime.MinValue, so
        // the 12-hour check below passes and the version is fetched.
        System.DateTime.TryParse(PlayerPrefs.GetString("LastVUpdateTime", string.Empty), out lastVersionUpdateTime);
        int lastversion = PlayerPrefs.GetInt("AdsFileVersion", 0);
        // Starting from the stored version means that, when no check is made, the comparison below
        // is false unless the list file is missing.
        int versionFileInt = lastversion;
        if ((System.DateTime.Now - lastVersionUpdateTime).TotalHours > 12 || !File.Exists(Application.persistentDataPath + "/LocalGameLinks.txt"))
        {
            print("Checking version");
            WWW versionFile = new WWW(AdsFileVersionURL);
            yield return versionFile;
            versionFileInt = System.Convert.ToInt32(versionFile.text.Trim());
            print("TIme Updated");
            // The check time is saved as soon as the version is read, so the next check waits
            // another 12 hours even when no download follows.
            PlayerPrefs.SetString("LastVUpdateTime", System.DateTime.Now.ToString());
        }
        if(versionFileInt>lastversion || !File.Exists(Application.persistentDataPath + "/LocalGameLinks.txt"))
        {
            print("startin donlowd");
            WWW AdsFile = new WWW(AdsFileurl);
            yield return AdsFile;
            AdsFileString = AdsFile.text;
            adsData = JsonMapper.ToObject(AdsFileString);
            print("File Contains: " + AdsFileString);

            // Images are fetched one after another, and entry i goes to Ad{i}.png, so image names
            // follow list positions.
            for (int i = 0; i < adsData.Count; i++)
            {
                WWW adTexture = new WWW(adsData[i]["AdLink"].ToString());
                yield return adTexture;
                byte[] texBytes = adTexture.texture.EncodeToPNG();
                File.WriteAllBytes(Application.persistentDataPath + "/Ad" + i + ".png", texBytes);
            }
            print("All Tex downloaded");
            PlayerPrefs.SetInt("TotalAdFiles", adsData.Count);
            // The list file and version are written only after every image is saved, so an
            // interrupted run keeps the old version number and the download is tried again on a
            // later start.
            File.WriteAllText(Application.persistentDataPath + "/LocalGameLinks.txt", AdsFileString);
            PlayerPrefs.SetInt("AdsFileVersion", versionFileInt);
        }
	}

}
