/*
 * Downloads an XML ad configuration once when the component starts, copies each listed element's
 * text into PlayerPrefs under the same key name, and lets game events read the stored values back.
 * Start fetches and parses the document, then passes the AdIDS nodes and the AdDetail nodes to two
 * processors in that order. The six handlers at the end parse a stored placement value as an
 * integer and branch on it. PlayerPrefs is the only state shared between the download and the
 * handlers, so the handlers see values from an earlier run until a download succeeds.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using UnityEngine.UI;

public class XmlAds : MonoBehaviour
{
    /// <summary>
    /// Cached instance, filled on the first access to Instance rather than by this class's own
    /// lifecycle methods.
    /// </summary>
    public static XmlAds myInstance;

    public static XmlAds Instance
    {
        get
        {
            // Searches the scene only while nothing is cached. The result is null if no XmlAds
            // exists, and a later access searches again.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(XmlAds)) as XmlAds;
            }
            return myInstance;
        }
    }

    /// <summary>
    /// Where the ad configuration is fetched from; a run may point it at another server.
    /// </summary>
    public string url = "https://config.example/AdsData.xml";

    /// <summary>
    /// Runs as a coroutine: the yield suspends until the request finishes, so parsing never sees a
    /// partial download.
    /// </summary>
    IEnumerator Start()
    {
        WWW www = new WWW(url);
        yield return www;
        // On failure only the error is logged, and PlayerPrefs keeps whatever an earlier run
        // stored.
        if (www.error == null)
        {

            Debug.Log("Loaded following XML " + www.data);

            //load using XmlDocument 

            XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.

            // Malformed XML throws here, which ends the coroutine before any value is stored.
            xmlDoc.LoadXml(www.text);

            Debug.Log(www.text);              

            // The paths start at the document, so the root element must be rss, and a path with no
            // matches makes the processor loop zero times. AdIDS runs first, so an exception there
            // means AdDetail is never processed.
            ProcessAdIDS(xmlDoc.SelectNodes("rss/AdsData/AdIDS"));

            ProcessAdDetail(xmlDoc.SelectNodes("rss/AdsData/AdDetail"));

        }
        else
        {
            Debug.Log("ERROR: " + www.error);
        }
    }

    void ProcessAdIDS(XmlNodeList nodes)
    {

        // Every matching element writes the same keys, so when there are several AdIDS elements
        // the last one wins.
        foreach (XmlNode node in nodes)
        {

            // SelectSingleNode returns null for a missing child, and reading InnerText then
            // throws. Values read earlier in this iteration are not yet stored, but values from
            // earlier elements are.
            string Admob = node.SelectSingleNode("AdmobBanner").InnerText;
            string AdmobInterstitial = node.SelectSingleNode("AdmobInterstitial").InnerText;
            string Analytics = node.SelectSingleNode("Analytics").InnerText;
            string Heyzap = node.SelectSingleNode("Heyzap").InnerText;
            string Unity = node.SelectSingleNode("Unity").InnerText;
            string Chartboost_AppID = node.SelectSingleNode("CBAPPKey").InnerText;
            string Chartboost_AppSign = node.SelectSingleNode("CBAPIKey").InnerText;

            PlayerPrefs.SetString("AdmobBanner", Admob);
            PlayerPrefs.SetString("AdmobInterstitial", AdmobInterstitial);
            PlayerPrefs.SetString("Analytics", Analytics);
            PlayerPrefs.SetString("Heyzap", Heyzap);
            PlayerPrefs.SetString("Unity", Unity);
            PlayerPrefs.SetString("CBAPPKey", Chartboost_AppID);
            PlayerPrefs.SetString("CBAPIKey", Chartboost_AppSign);


            Debug.Log("Admob = " + Admob);
            Debug.Log("AdmobInterstitial =" + AdmobInterstitial);
            Debug.Log("Analytics =" + Analytics);
            Debug.Log("Heyzap = " + Heyzap);
            Debug.Log("Unity =" + Unity);
            Debug.Log("CBAPPKey = " + Chartboost_AppID);
            Debug.Log("CBAPIKey loaded");
           
        }
    }

    void ProcessAdDetail(XmlNodeList nodes)
    {

        foreach (XmlNode node in nodes)
        {

            // The same rules hold as in ProcessAdIDS: the last AdDetail element wins, and a
            // missing child throws part-way through. These are the placement numbers that the
            // handlers below parse.
            string Banner = node.SelectSingleNode("Banner").InnerText;
            string Play = node.SelectSingleNode("OnPlay").InnerText;
            string Exit = node.SelectSingleNode("OnExit").InnerText;
            string Replay = node.SelectSingleNode("Replay").InnerText;
            string Next = node.SelectSingleNode("Next").InnerText;
            string Home = node.SelectSingleNode("Home").InnerText;
            string Pause = node.SelectSingleNode("OnPause").InnerText;

            PlayerPrefs.SetString("Banner", Banner);
            PlayerPrefs.SetString("OnPlay", Play);
            PlayerPrefs.SetString("OnExit", Exit);
            PlayerPrefs.SetString("Replay", Replay);
            PlayerPrefs.SetString("Next", Next);
            PlayerPrefs.SetString("Home", Home);
            PlayerPrefs.SetString("OnPause", Pause);


            Debug.Log("Banner = " + Banner);
            Debug.Log("OnPlay =" + Play);
            Debug.Log("OnExit =" + Exit);
            Debug.Log("Replay = " + Replay);
            Debug.Log("Next =" + Next);
            Debug.Log("Home =" + Home);

        }
    }

    /// <summary>
    /// An absent or non-numeric value under "OnPlay" (no configuration downloaded yet) reads as 0,
    /// which matches no placement.
    /// </summary>
    public void OnPlay()
    {
        //ONPlay 
        int.TryParse(PlayerPrefs.GetString("OnPlay"), out int ONPlay);
        switch (ONPlay)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }

    public void OnExit()
    {
        // As in OnPlay, a failed parse yields 0. For example, a stored "3" parses to 3 and selects
        // case 3.
        int.TryParse(PlayerPrefs.GetString("OnExit"), out int ONExit);
        switch (ONExit)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }

    public void OnReplay()
    {
        //Replay 
        int.TryParse(PlayerPrefs.GetString("Replay"), out int ONReplay);
        switch (ONReplay)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }

    public void OnNext()
    {
        //Next 
        int.TryParse(PlayerPrefs.GetString("Next"), out int ONNext);
        switch (ONNext)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }

    public void OnHome()
    {
        //Home 
        int.TryParse(PlayerPrefs.GetString("Home"), out int ONHome);
        switch (ONHome)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }

    public void OnPause()
    {
        //Pause 
        int.TryParse(PlayerPrefs.GetString("OnPause"), out int ONPause);
        switch (ONPause)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }
}
