/*
 * Keeps suspension, camber and wheel tuning for vehicles in a static list of CustomSettings
 * entries and mirrors the values into PlayerPrefs. Until Init runs the list is empty, so every
 * lookup through findCustomSetting returns null and most setters write nothing. The setters update
 * an entry and its PlayerPrefs key without touching the car; setSettingsToCar applies the saved
 * keys to the car through RCC_Customization and then writes the entry back. The keys are not per
 * vehicle, so every matching car reads the same saved values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CustomizerState : MonoBehaviour
{

    /// <summary>
    /// Static, so the entries outlast scene loads and are shared by every caller.
    /// </summary>
    public static List<CustomSettings> customs = new List<CustomSettings>();

    /// <summary>
    /// Defaults are 7 for cambers and 0.2 for suspension distances; -1 is the PlayerPrefs sentinel
    /// for unset that the apply methods check against.
    /// </summary>
    public class CustomSettings
    {
        public string name;
        public float frontCamberAngle = 7f;
        public float rearCamberAngle = 7f;
        public float frontSusspensionDistance = 0.2f;
        public float rearSusspensionDistance = 0.2f;
        public int  changedWheelIndex = 0;
}

    public static void Init()
    {
        if (customs.Count == 0)
        {
            customs.Add(new CustomSettings());
        }
        customs[0].name = "E36MazDrift_01";
    }

    public static void setFrontCamberAngle(RCC_CarControllerV3 car, float frontCamber)
    {
        // With no matching entry nothing happens, not even the PlayerPrefs write; with one, the
        // new camber reaches the car only on the next setSettingsToCar or initSettingsToCar.
        CustomSettings set = findCustomSetting(car);
        if (set != null)
        {
            set.frontCamberAngle = frontCamber;
            PlayerPrefs.SetFloat("frontCamberAngle", frontCamber);
        }
    }

    public static void setRearCamberAngle(RCC_CarControllerV3 car, float rearCamber)
    {
        CustomSettings set = findCustomSetting(car);
        if (set != null)
        {
            set.rearCamberAngle = rearCamber;
            PlayerPrefs.SetFloat("rearCamberAngle", rearCamber);
        }
    }

    public static void setFrontSuspensionsDistances(RCC_CarControllerV3 car, float distances)
    {
        CustomSettings set = findCustomSetting(car);
        if (set != null)
        {
            set.frontSusspensionDistance = distances;
            PlayerPrefs.SetFloat("frontSusspensionDistance", distances);
        }
    }

    public static void setRearSuspensionsDistances(RCC_CarControllerV3 car, float distances)
    {
        CustomSettings set = findCustomSetting(car);
        if (set != null)
        {
            set.rearSusspensionDistance = distances;
            PlayerPrefs.SetFloat("rearSusspensionDistance", distances);
        }
    }

    /// <summary>
    /// Unlike the other setters, the PlayerPrefs write and the wheel swap happen even with no
    /// matching entry, and index must lie inside RCC_ChangableWheels.Instance.wheels.
    /// </summary>
    public static void setChangedWheel(RCC_CarControllerV3 car, int index)
    {
        CustomSettings set = findCustomSetting(car);
        if (set != null)
        {
            set.changedWheelIndex = index;
        }
        PlayerPrefs.SetInt("changedWheelIndex", index);
        RCC_Customization.ChangeWheels(car, RCC_ChangableWheels.Instance.wheels[index].wheel);
    }

    /// <summary>
    /// Returns the first entry in list order whose name appears inside the car's object name, so
    /// E36MazDrift_01 also matches an object named E36MazDrift_01(Clone).
    /// </summary>
    public static CustomSettings findCustomSetting(RCC_CarControllerV3 car)
    {
        if (customs.Count > 0)
        {
            foreach (CustomSettings set in customs)
            {
                if (car.transform.name.Contains(set.name))
                {
                    return set;
                }
            }
        }
        return null;
    }

    public static void setSettingsToCar(RCC_CarControllerV3 car)
    {
        // Applies the saved keys to the car and its entry first, then writes the entry's values
        // back to those keys, so saved tuning outlives a new entry.
        initSettingsToCar(car);
        CustomSettings set = findCustomSetting(car);
        if(set != null)
        {
            // Entries still at their defaults are written back too, so after this call with a
            // matching entry every float key holds a value.
            if(set.frontSusspensionDistance != -1)
            {
                PlayerPrefs.SetFloat("frontSusspensionDistance", set.frontSusspensionDistance);
            }
            if (set.rearSusspensionDistance != -1)
            {
                PlayerPrefs.SetFloat("rearSusspensionDistance", set.rearSusspensionDistance);
            }
            if (set.frontCamberAngle != -1)
            {
                PlayerPrefs.SetFloat("frontCamberAngle", set.frontCamberAngle);
            }
            if (set.rearCamberAngle != -1)
            {
                PlayerPrefs.SetFloat("rearCamberAngle", set.rearCamberAngle);
            }
            // Wheel index 0 is not written, matching the 0 that initSettingsToCar reads for a
            // missing key.
            if (set.changedWheelIndex != 0)
            {
                PlayerPrefs.SetInt("changedWheelIndex", set.changedWheelIndex);
            }
        }
    }

    /// <summary>
    /// Reads each key with -1, or 0 for the wheel, as the missing value and applies only the
    /// present ones, so a first run with no keys leaves the car as it is. For example, with only
    /// frontCamberAngle saved as 3, the front cambers and the entry's frontCamberAngle become 3 and
    /// the rest stay unchanged.
    /// </summary>
    public static void initSettingsToCar(RCC_CarControllerV3 car)
    {
        float frontSusspensionDistance2 =  PlayerPrefs.GetFloat("frontSusspensionDistance", -1);
        float rearSusspensionDistance2 = PlayerPrefs.GetFloat("rearSusspensionDistance", -1);
        float frontCamberAngle2 = PlayerPrefs.GetFloat("frontCamberAngle", -1);
        float rearCamberAngle2 = PlayerPrefs.GetFloat("rearCamberAngle", -1);
        int changedWheelIndex = PlayerPrefs.GetInt("changedWheelIndex", 0);

        CustomSettings set = findCustomSetting(car);
        // Values come from PlayerPrefs, not the entry; the entry gates whether anything is applied
        // and takes the suspensions and cambers applied.
        if (set != null)
        {
            // A saved value of exactly -1 cannot be told apart from a missing key and is skipped.
            if (frontSusspensionDistance2 != -1)
            {
                RCC_Customization.SetFrontSuspensionsDistances(car, frontSusspensionDistance2);
                set.frontSusspensionDistance = frontSusspensionDistance2;
            }
            if (rearSusspensionDistance2 != -1)
            {
                RCC_Customization.SetRearSuspensionsDistances(car, rearSusspensionDistance2);
                set.rearSusspensionDistance = rearSusspensionDistance2;
            }
            if (frontCamberAngle2 != -1)
            {
                RCC_Customization.SetFrontCambers(car, frontCamberAngle2);
                set.frontCamberAngle = frontCamberAngle2;
            }
            if (rearCamberAngle2 != -1)
            {
                RCC_Customization.SetRearCambers(car, rearCamberAngle2);
                set.rearCamberAngle = rearCamberAngle2;
            }
            // Wheel 0 is never applied here, and unlike the floats the entry's changedWheelIndex
            // is not updated.
            if (changedWheelIndex != 0)
            {
                RCC_Customization.ChangeWheels(car, RCC_ChangableWheels.Instance.wheels[changedWheelIndex].wheel);
            }
        }
    }
}
