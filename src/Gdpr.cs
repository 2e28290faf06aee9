/*
 * Decides whether to show the consent panel and privacy button, using LocalGdpr's country verdict,
 * the "gdpr" PlayerPrefs value and a web request's response. Start applies the locale rules and
 * starts the request when no choice is stored. LateUpdate starts the request once if the device
 * was offline at Start. WaitForRequest shows or hides the panel from the response. onSubmit stores
 * the toggle as 0 or 1, and onShowToggle sets the toggle back from that stored value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Gdpr : MonoBehaviour {
    public Toggle personalizedToggle;
    public GameObject privacyButton;
    public GameObject panelForGdpr;
    /// <summary>
    /// Kept so that WaitForRequest can tell whether a negative response may hide the panel.
    /// </summary>
    private LocalGdpr.GdprCountry gdprResult;
    /// <summary>
    /// Set when LateUpdate starts its request, so that it does not start a new request every frame.
    /// </summary>
    public bool panelFromUpdatedDone=false;

    void Start()
    {

        gdprResult = LocalGdpr.GetLocaleCodeAvailability();
        // 100 is the GetInt fallback, meaning no choice is saved yet; special countries see the
        // consent panel at once, before any response.
        if(gdprResult.isSpecial && (PlayerPrefs.GetInt("gdpr", 100)==100))
        {
            privacyButton.SetActive(false);
            panelForGdpr.SetActive(true);
        }
        // 88 is what WaitForRequest stores after a response without "true" for a non-special
        // country.
        if (PlayerPrefs.GetInt("gdpr", 100) == 88)
        {
            privacyButton.SetActive(false);
        }
        // An unlisted country hides both objects, overriding the steps above.
        if (!gdprResult.available)
        {
            privacyButton.SetActive(false);
            panelForGdpr.SetActive(false);
        }
        if (Application.internetReachability==NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
        }
        else
        {
            if (PlayerPrefs.GetInt("gdpr", 100) == 100)
            {
                personalizedToggle.isOn = true;
                string url = "http://adservice.google.com/getconfig/pubvendors";
                WWW www = new WWW(url);
                StartCoroutine(WaitForRequest(www));
            }
            // With no default, GetInt returns 0 for a missing key, so only a stored 1 turns the
            // toggle off.
            if (PlayerPrefs.GetInt("gdpr") == 1)
            {
                personalizedToggle.isOn = false;
            }
            else
            {
                personalizedToggle.isOn = true;
            }
        }

    }

    public void onShowToggle()
    {
        if (PlayerPrefs.GetInt("gdpr") == 1)
        {
            personalizedToggle.isOn = false;
        }
        else
        {
            personalizedToggle.isOn = true;
        }
    }
    /// <summary>
    /// Saves 0 for personalized and 1 otherwise; either value keeps Start and LateUpdate from
    /// sending the request again.
    /// </summary>
    public void onSubmit()
    {
        if (personalizedToggle.isOn)
        {
            PlayerPrefs.SetInt("gdpr", 0);
        }
        else
        {
            PlayerPrefs.SetInt("gdpr", 1);
        }
    }

    /// <summary>
    /// Once the device is reachable and no choice is stored, this starts the request a single time.
    /// </summary>
    private void LateUpdate()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (PlayerPrefs.GetInt("gdpr", 100) == 100)
            {
                if (!panelFromUpdatedDone)
                {
                    panelFromUpdatedDone = true;
                    personalizedToggle.isOn = true;
                    string url = "http://adservice.google.com/getconfig/pubvendors";
                    WWW www = new WWW(url);
                    StartCoroutine(WaitForRequest(www));
                }
            }
            
        }
    }
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.data);
            Debug.Log(www.text.Contains("true"));

            // Any "true" in the body shows the panel, whatever the locale.
            if (www.text.Contains("true"))
            {
                privacyButton.SetActive(false);
                panelForGdpr.SetActive(true);
            }
            else
            {
                // Special countries keep what Start chose; other countries hide both objects and
                // store 88, so later runs skip the request.
                if (!gdprResult.isSpecial)
                {
                    privacyButton.SetActive(false);
                    panelForGdpr.SetActive(false);
                    PlayerPrefs.SetInt("gdpr", 88);
                }
            }
                
            
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
        
    }
}
