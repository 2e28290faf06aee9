/*
 * Reads the device's default Java locale through Unity's Android bridge and checks its country
 * against two word lists. The lowercased country is matched as a whole word in locales to set
 * available, and in specialLocales to set isSpecial. The result goes into a static field, which is
 * then returned. If the Locale class or its default object is null, the previous result is
 * returned, and that is null before any successful lookup. Gdpr calls this from Start.
 */
using System;
using UnityEngine;

public class LocalGdpr : MonoBehaviour
{
    private static GdprCountry foundLocale = null;
    public static GdprCountry GetLocaleCodeAvailability()
    {
        string locale = "en_GB";

        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("java.util.Locale"))
        {
            
            if (androidJavaClass != null)
            {
                using (AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getDefault"))
                {
                    if (androidJavaObject != null)
                    {
                        locale = androidJavaObject.Call<string>("getLanguage") + "_" + androidJavaObject.Call<string>("getCountry");
                       
                        // Whole-word match against the list, so a code never matches inside a
                        // country name or another code, and an empty country matches nothing.
                        if (Array.IndexOf(locales.ToLower().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries), androidJavaObject.Call<string>("getCountry").ToLower()) >= 0)
                        {
                            // Example: a device country of "NO" becomes "no", which is in both
                            // lists, so available and isSpecial are both true; "DE" is only in
                            // locales, so isSpecial is false.
                            foundLocale = new GdprCountry(androidJavaObject.Call<string>("getCountry").ToLower(),true,Array.IndexOf(specialLocales.ToLower().Split(' '), androidJavaObject.Call<string>("getCountry").ToLower()) >= 0);
                        }else { foundLocale = new GdprCountry(androidJavaObject.Call<string>("getCountry").ToLower(),false,false); }
                    }
                    else
                        Debug.Log("locale null");
                }
                    
            }else
                Debug.Log("cls null");
            
        }
        return foundLocale;
    }
    /// <summary>
    /// Mixes names, two- and three-letter codes and numeric codes; any word of it counts as a listed
    /// country.
    /// </summary>
    public static string locales = "\t\tAustria  Belgium\tBulgaria Croatia Cyprus Czech Republic Denmark Estonia Finland France Germany Greece Hungary Iceland Ireland Italy Latvia  Liechtenstein Lithuania Luxembourg Malta Netherlands\t Norway Poland Portugal\tRomania Slovakia Slovenia Spain\t Sweden\t Acceded Switzerland United Kingdom 352 438 578 756  IS LI NO CH ISL LIE NOR CHE AUT   BEL   BGR   HRV   CYP   CZE   DNK   EST   FIN   FRA   DEU   GRC   HUN   IRL   ITA   LVA   LTU   LUX   MLT   NLD   POL   PRT   ROU   SVK   SVN   ESP   SWE   GBR   AT   BE BG HR    CY   CZ   DK   EE   FI   FR   DE   GR   HU   IE   IT   LV   LT   LU   MT   NL   PL   PT   RO   SK   SI   ES   SE   GB   040   056   100   191   196   203   208   233   246   250   276   300   348   372   380   428   440   442   470   528   616   620   642   703   705   724   752   826 ";
    /// <summary>
    /// Lowercased and split on single spaces at lookup time, so letter case here does not matter.
    /// </summary>
    public static string specialLocales = "352 438 578 756  IS LI NO CH ISL LIE NOR CHE";

    /// <summary>
    /// Holds the result: code is the lowercased country, available marks a country in locales, and
    /// isSpecial marks one that is also in specialLocales.
    /// </summary>
    public class GdprCountry { 
        public string code;
        public bool available, isSpecial;
    /// <summary>
    /// With no arguments, code is null and both flags are false.
    /// </summary>
    public GdprCountry(string code=null,bool availble=false,bool isSpecial=false){
            this.code=code;
            available=availble;
            this.isSpecial=isSpecial;
    }
}
}
