/*
 * Runs a vehicle showroom: one GameObject from objects is shown at a time, and Next and Previous
 * cycle through it. UI callbacks recolor body and rim materials, raise the wheel suspension,
 * toggle panels and load the play scene. Body color is not set at once: carColor only stores a
 * target in colorChanged and raises isColorChanged, and Update blends the chosen material toward
 * it every frame. The chosen body and rim indices persist in PlayerPrefs under "car" and "rim" and
 * are read again in Start and on each vehicle switch. Which kind of vehicle is shown is decided
 * throughout by substrings of the active object's name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Manager : MonoBehaviour {

    /// <summary>
    /// Every vehicle the showroom can show; Next and Previous wrap around both ends of this array,
    /// so it must hold at least one entry.
    /// </summary>
    public GameObject[] objects;
    /// <summary>
    /// Index of the shown vehicle; it starts at 0 and is also handed to RCC_Demo.selectedCarIndex
    /// when a level loads.
    /// </summary>
    private int activeObjectIdx = 0;

    /// <summary>
    /// Copied into size by SetActiveObject.
    /// </summary>
    public float cameraDistance = 15f;
    public float turnAnglePerSecond = 90f;
    public Vector3 cameraOffset = new Vector3( 0f, 1f, 0f );


    /// <summary>
    /// Body materials looked up by fixed index: GetMaterialForCar reads 0 to 3, 5, 6 and 7, and the
    /// Truck path in Update paints 4, 5 and 6, so at least eight entries are needed. Materials are
    /// shared assets, so painting 5 or 6 for a Truck also recolors the materials GetMaterialForCar
    /// returns for ICC and Motor1 names.
    /// </summary>
    public Material[] car_materials;

    /// <summary>
    /// Rim materials by fixed index: carRimColor writes 4 and 5 for Truck names and 6 and 7 for atv
    /// names, and GetMaterialForCarRim returns 0 to 3, 6 and 7, so at least eight entries are
    /// needed.
    /// </summary>
    public Material[] car_rims_materials;

    private GameObject activeObject;
    private Quaternion originalRotation;
    private float size = 0;

    public Light lightSpot;

    int totalVertexCount;
    int totalTriangles;
    int lodCount;
    int meshCount;


    public GameObject colorChassis, colorWheels;

    public GameObject hideUIGameObject;

    /// <summary>
    /// Camera local position captured in Start; Next and Previous restore it for every vehicle
    /// whose name holds neither Truck nor VAN.
    /// </summary>
    private Vector3 localCameraPosition = Vector3.zero;



    public Text colorChassisText, colorWheelsText;

    /// <summary>
    /// Fetched at the end of Start from colorWheels and colorChassis; the toggle methods read their
    /// alpha, so those must not run before Start has set them.
    /// </summary>
    private CanvasGroup colorChassisCanvasGroup, colorRimsCanvasGroup;
    /// <summary>
    /// Target body color set by carColor and approached gradually by Update, which blends only
    /// while isColorChanged is true.
    /// </summary>
    public Color colorChanged;
    public bool isColorChanged = false;

    public GameObject doorsControlImage;

    public GameObject upWeeelsImage;


    public GameObject colorsPane;

    public GameObject levels;

    void Start()
    {

        // Captured before any vehicle-specific camera move, so Next and Previous can return to it.
        localCameraPosition = Camera.main.transform.localPosition;


        // Must run before CanColor and carColor below, which read activeObject's name.
        SetActiveObject( objects[activeObjectIdx] );

        // Color pane visibility follows CanColor here, as it does in Next and Previous; the door
        // and wheel controls keep their scene state until the first switch.
        if (CanColor(activeObject.transform.name))
        {
            colorsPane.SetActive(true);
        }else
        {
            colorsPane.SetActive(false);

        }

        // A missing key reads as -1 and gets 2; a stored index, 0 included, is kept.
        if (PlayerPrefs.GetInt("car", -1) == -1)
        {
            PlayerPrefs.SetInt("car",2);
        }


        // Same missing-key rule as "car": no saved rim index gives 1.
        if (PlayerPrefs.GetInt("rim", -1) == -1)
        {

            PlayerPrefs.SetInt("rim", 1);


        }

        // Applies the saved choices to the starting vehicle; carColor also writes the index back
        // to PlayerPrefs.
        carColor(PlayerPrefs.GetInt("car"));

        carRimColor(PlayerPrefs.GetInt("rim"));


        colorRimsCanvasGroup = colorWheels.GetComponent<CanvasGroup>();
        colorChassisCanvasGroup = colorChassis.GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Opens the chassis color panel, or closes it if open, after closing the wheel panel, so
    /// opening one closes the other. A panel counts as open whenever its CanvasGroup alpha is above
    /// zero; a green outline marks the open panel's label and white marks a closed one.
    /// </summary>
    public void toggleColorChassis()
    {
        if (colorRimsCanvasGroup.alpha>0)
        {
                colorWheelsText.GetComponent<Outline>().effectColor = Color.white;
                Fade.Out(colorWheels, 1f);
        }

        if (colorChassisCanvasGroup.alpha > 0)
        {
            colorChassisText.GetComponent<Outline>().effectColor = Color.white;
            Fade.Out(colorChassis, 1f);
        }
        else
        {
            colorChassisText.GetComponent<Outline>().effectColor = Color.green;

            Fade.In(colorChassis, 1f);
        }
    }


    /// <summary>
    /// Mirror of toggleColorChassis with the roles swapped: the chassis panel is closed first, then
    /// the wheel panel is toggled.
    /// </summary>
    public void toggleColorWheels()
    {
        if (colorChassisCanvasGroup.alpha > 0)
        {
            colorChassisText.GetComponent<Outline>().effectColor = Color.white;
            Fade.Out(colorChassis, 1f);
        }

        if (colorRimsCanvasGroup.alpha > 0)
        {
            colorWheelsText.GetComponent<Outline>().effectColor = Color.white;
            Fade.Out(colorWheels, 1f);
        }
        else
        {
            colorWheelsText.GetComponent<Outline>().effectColor = Color.green;

            Fade.In(colorWheels, 1f);
        }
    }

    /// <summary>
    /// Flips the static CloseDoorC.open flag; this class only flips it and never reads it.
    /// </summary>
    public void toggleDoors()
    {

        CloseDoorC.open = !CloseDoorC.open;
    }







    /// <summary>
    /// Toggles the front suspension between two heights. Colliders are picked by "FL" and "FR" in
    /// their names, with the last match winning. If both exist and the left one's
    /// suspensionDistance is at most 0.2, both gain 0.8; otherwise both lose 0.8. For example, 0.2
    /// becomes 1.0 on one call, and the next call sees 1.0 above 0.2 and returns both to 0.2. Only
    /// the left wheel decides, so the pair stays level only if both start equal.
    /// </summary>
    public void toggleUpFrontWheels()
    {
        WheelCollider[] wc = activeObject.transform.GetComponentsInChildren<WheelCollider>();
        WheelCollider frontLeft = null;
        WheelCollider frontRight = null;
    
        for (var i = 0; i < wc.Length; i++)
        {

            if (wc[i].transform.name.Contains("FL"))
            {
                frontLeft = wc[i];
            }
            if (wc[i].transform.name.Contains("FR"))
            {
                frontRight = wc[i];
            }
        }
        if (frontLeft && frontRight  && frontLeft.suspensionDistance <=0.2f)
        {
      

            frontLeft.suspensionDistance = frontLeft.suspensionDistance + 0.8f;
            frontRight.suspensionDistance = frontRight.suspensionDistance + 0.8f;



        }else
        {


            frontLeft.suspensionDistance = frontLeft.suspensionDistance - 0.8f;
            frontRight.suspensionDistance = frontRight.suspensionDistance -0.8f;
        }

    }
    /// <summary>
    /// Same toggle for the rear pair, found by "RR" and "RL" in their names, with the rear-left
    /// distance deciding whether both rise or drop by 0.8.
    /// </summary>
    public void toggleUpBackWheels()
    {
        WheelCollider[] wc = activeObject.transform.GetComponentsInChildren<WheelCollider>();
        WheelCollider rearRight = null;
        WheelCollider rearLeft = null;

        for (var i = 0; i < wc.Length; i++)
        {


            if (wc[i].transform.name.Contains("RR"))
            {
                rearRight = wc[i];

            }
            if (wc[i].transform.name.Contains("RL"))
            {
                rearLeft = wc[i];

            }
        }
        if (rearLeft && (rearRight && rearLeft.suspensionDistance <= 0.2f))
        {
            rearRight.suspensionDistance = rearRight.suspensionDistance + 0.8f;
            rearLeft.suspensionDistance = rearLeft.suspensionDistance + 0.8f;
        }
        else
        {
            rearLeft.suspensionDistance = rearLeft.suspensionDistance - 0.8f;
            rearRight.suspensionDistance = rearRight.suspensionDistance - 0.8f;
        }
    }

    /// <summary>
    /// Started from every Update, so its body runs once per frame: StartCoroutine runs it at once
    /// up to the yield, widening the spot by 2 degrees while under 75 and raising intensity by 0.2
    /// while under 1. After that the coroutine only waits and ends. After Next or Previous sets the
    /// angle to 11, it reaches 75 after 32 frames (11 + 2 × 32) and then stays there.
    /// </summary>
    IEnumerator doLight()
    {

        if (lightSpot.spotAngle < 75)
        {lightSpot.spotAngle += 2f;

        }
        if (lightSpot.intensity < 1f)
        {
            lightSpot.intensity += 0.2f;

        }


      


        yield return new WaitForSeconds(0.2f);


    }
    // Update is called once per frame
    void Update()
    {
        
        // Turns the current vehicle back on if anything else switched it off.
        if (!objects[activeObjectIdx].activeSelf)
        {
            objects[activeObjectIdx].SetActive(true);
        }
        StartCoroutine(doLight());



        // Truck names paint body materials 4, 5 and 6 directly instead of using GetMaterialForCar,
        // and this test comes first, so a blending Truck never reaches the branches below.
        if (isColorChanged && activeObject.transform.name.Contains("Truck"))
        {
            // t rises with Time.time from 0 to 1 over the first 100 seconds, then falls back over
            // the next 100. At Time.time = 10, each frame moves the color 10% of the remaining way
            // from its current value to colorChanged, so it nears the target with no fixed end. At
            // Time.time = 0 it does not move.
            float t = Mathf.PingPong(Time.time, 100) / 100f;
        
            car_materials[4].SetColor("_Color", Color.Lerp(car_materials[4].color, colorChanged, t));
            car_materials[5].SetColor("_Color", Color.Lerp(car_materials[5].color, colorChanged, t));
            car_materials[6].SetColor("_Color", Color.Lerp(car_materials[6].color, colorChanged, t));
        }
        else if (isColorChanged && CanColor(activeObject.transform.name) && GetMaterialForCar(activeObject.transform.name) != null)
        {
            float t = Mathf.PingPong(Time.time, 100) / 100f;

            // GetMaterialForCar returns null for names CanColor accepts but it does not map, such
            // as "Maz" or "PBR"; those are left unpainted.
            GetMaterialForCar(activeObject.transform.name).SetColor("_Color", Color.Lerp(GetMaterialForCar(activeObject.transform.name).color, colorChanged, t));
        }else
        {
            // Stops blending once the mapped material's color compares equal to the target.
            if (CanColor(activeObject.transform.name) && GetMaterialForCar(activeObject.transform.name) != null)
            {
                if (colorChanged == GetMaterialForCar(activeObject.transform.name).color)
                {
                    print("DISABLE COLORING");

                    isColorChanged = false;

                }




            }
        }
    }

    /// <summary>
    /// Paints the rims for palette index 0 to 8 and stores the index under "rim"; any other index
    /// is stored but paints nothing. Truck names write rim materials 5 and 4, atv names write 6 and
    /// 7, and all other names go through GetMaterialForCarRim, which is called again for each
    /// assignment. All three branches use the same nine colors. Rim materials are shared, so a
    /// choice made on one vehicle shows on every vehicle using that material.
    /// </summary>
    public void carRimColor(int index)
    {
        print("index is " + index + " and object active name is " + activeObject.transform.name);
        if (activeObject.transform.name.Contains("Truck"))
        {


            PlayerPrefs.SetInt("rim", index);
            if (index == 0)
            {
                car_rims_materials[5].color = Color.blue;
                car_rims_materials[4].color = Color.blue;

            }
            if (index == 1)
            {
                car_rims_materials[5].color = Color.green;
                car_rims_materials[4].color = Color.green;


            }
            if (index == 2)
            {
                car_rims_materials[5].color = Color.yellow;
                car_rims_materials[4].color = Color.yellow;

            }
            if (index == 3)
            {
                car_rims_materials[5].color = Color.red;
                car_rims_materials[4].color = Color.red;

            }
            if (index == 4)
            {
                car_rims_materials[5].color = Color.black;
                car_rims_materials[4].color = Color.black;

            }
            if (index == 5)
            {
                // Custom shades are parsed from HTML hex strings by
                // ColorUtility.TryParseHtmlString; its boolean result is not checked, and the out
                // value is used as is.
                Color wood = new Color();
                ColorUtility.TryParseHtmlString("#B98600FF", out wood);
                ColorUtility.TryParseHtmlString("#B98600FF", out wood);
                car_rims_materials[5].color = wood;
                car_rims_materials[4].color = wood;

            }
            if (index == 6)
            {
                Color orange = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out orange);
                car_rims_materials[5].color = orange;
                car_rims_materials[4].color = orange;

            }
            if (index == 7)
            {

                Color aqua = new Color();
                ColorUtility.TryParseHtmlString("#00FFF4FF", out aqua);
                car_rims_materials[5].color = aqua;
                car_rims_materials[4].color = aqua;

            }
            if (index == 8)
            {

                Color purple = new Color();
                ColorUtility.TryParseHtmlString("#F400D9FF", out purple);
                car_rims_materials[5].color = purple;
                car_rims_materials[4].color = purple;

            }
        }
        else if (activeObject.transform.name.Contains("atv"))
        {


            PlayerPrefs.SetInt("rim", index);
            if (index == 0)
            {
                car_rims_materials[6].color = Color.blue;
                car_rims_materials[7].color = Color.blue;

            }
            if (index == 1)
            {
                car_rims_materials[6].color = Color.green;
                car_rims_materials[7].color = Color.green;


            }
            if (index == 2)
            {
                car_rims_materials[6].color = Color.yellow;
                car_rims_materials[7].color = Color.yellow;

            }
            if (index == 3)
            {
                car_rims_materials[6].color = Color.red;
                car_rims_materials[7].color = Color.red;

            }
            if (index == 4)
            {
                car_rims_materials[6].color = Color.black;
                car_rims_materials[7].color = Color.black;

            }
            if (index == 5)
            {
                Color wood = new Color();
                ColorUtility.TryParseHtmlString("#B98600FF", out wood);
                ColorUtility.TryParseHtmlString("#B98600FF", out wood);
                car_rims_materials[6].color = wood;
                car_rims_materials[7].color = wood;

            }
            if (index == 6)
            {
                Color orange = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out orange);
                car_rims_materials[6].color = orange;
                car_rims_materials[7].color = orange;

            }
            if (index == 7)
            {

                Color aqua = new Color();
                ColorUtility.TryParseHtmlString("#00FFF4FF", out aqua);
                car_rims_materials[6].color = aqua;
                car_rims_materials[7].color = aqua;

            }
            if (index == 8)
            {

                Color purple = new Color();
                ColorUtility.TryParseHtmlString("#F400D9FF", out purple);
                car_rims_materials[6].color = purple;
                car_rims_materials[7].color = purple;

            }
        } else
        {

            PlayerPrefs.SetInt("rim", index);
            // The index is kept, but a name GetMaterialForCarRim has no entry for has no rims to
            // paint.
            if (GetMaterialForCarRim(activeObject.transform.name) == null)
            {
                return;
            }
            if (index == 0)
            {
                GetMaterialForCarRim(activeObject.transform.name).color = Color.blue;

            }
            if (index == 1)
            {
                GetMaterialForCarRim(activeObject.transform.name).color = Color.green;


            }
            if (index == 2)
            {
                GetMaterialForCarRim(activeObject.transform.name).color = Color.yellow;

            }
            if (index == 3)
            {
                GetMaterialForCarRim(activeObject.transform.name).color = Color.red;

            }
            if (index == 4)
            {
                GetMaterialForCarRim(activeObject.transform.name).color = Color.black;

            }
            if (index == 5)
            {
                Color wood = new Color();
                ColorUtility.TryParseHtmlString("#B98600FF", out wood);
                ColorUtility.TryParseHtmlString("#B98600FF", out wood);
                GetMaterialForCarRim(activeObject.transform.name).color = wood;

            }
            if (index == 6)
            {
                Color orange = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out orange);
                GetMaterialForCarRim(activeObject.transform.name).color = orange;

            }
            if (index == 7)
            {

                Color aqua = new Color();
                ColorUtility.TryParseHtmlString("#00FFF4FF", out aqua);
                GetMaterialForCarRim(activeObject.transform.name).color = aqua;

            }
            if (index == 8)
            {
                    
                Color purple = new Color();
                ColorUtility.TryParseHtmlString("#F400D9FF", out purple);
                GetMaterialForCarRim(activeObject.transform.name).color = purple;

            }


        }
    }



    /// <summary>
    /// Stores the body palette index under "car" at once, then only sets colorChanged and raises
    /// isColorChanged; Update does the painting over the following frames. Indices 0 to 8 map to
    /// the same nine colors for Truck, atv and all other names. Any other index is still saved but
    /// leaves the current target and flag as they were. For example, index 4 sets colorChanged to
    /// black, and the next Update starts blending toward it.
    /// </summary>
    public void carColor(int index)
    {

        PlayerPrefs.SetInt("car", index);

        print("index is " + index + " and object active name is " + activeObject.transform.name);
        if (activeObject.transform.name.Contains("Truck"))
        {
            print("AM INTRAT la truck");


            if (index == 0)
            {

                colorChanged = Color.blue;
                isColorChanged = true;
            }
            if (index == 1)
            {
                Color wood = new Color();
                ColorUtility.TryParseHtmlString("#744F00FF", out wood);
                colorChanged = wood;

                isColorChanged = true;
            }
            if (index == 2)
            {
                Color grey = new Color();
                ColorUtility.TryParseHtmlString("#5C6200FF", out grey);
                colorChanged = grey;

                isColorChanged = true;
            }
            if (index == 3)
            {
                Color orange = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out orange);
                colorChanged = orange;

                isColorChanged = true;
            }
            if (index == 4)
            {
                colorChanged = Color.black;

                isColorChanged = true;
            }
            if (index == 5)
            {
                Color aqua = new Color();
                ColorUtility.TryParseHtmlString("#00635FFF", out aqua);
                colorChanged = aqua;

                isColorChanged = true;
            }
            if (index == 6)
            {
                Color purple = new Color();
                ColorUtility.TryParseHtmlString("#4B0043FF", out purple);
                colorChanged = purple;

                isColorChanged = true;
            }
            if (index == 7)
            {
                Color green = new Color();
                ColorUtility.TryParseHtmlString("#006D0EFF", out green);
                colorChanged = green;

                isColorChanged = true;
            }
            if (index == 8)
            {
                Color red = new Color();
                ColorUtility.TryParseHtmlString("#630000FF", out red);
                colorChanged = red;

                isColorChanged = true;
            }
        }else
        if (activeObject.transform.name.Contains("atv"))
        {
            print("AM INTRAT la atv");

            if (index == 0)
            {

                colorChanged = Color.blue;
                isColorChanged = true;
            }
            if (index == 1)
            {
                Color wood = new Color();
                ColorUtility.TryParseHtmlString("#744F00FF", out wood);
                colorChanged = wood;

                isColorChanged = true;
            }
            if (index == 2)
            {
                Color grey = new Color();
                ColorUtility.TryParseHtmlString("#5C6200FF", out grey);
                colorChanged = grey;

                isColorChanged = true;
            }
            if (index == 3)
            {
                Color orange = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out orange);
                colorChanged = orange;

                isColorChanged = true;
            }
            if (index == 4)
            {
                colorChanged = Color.black;

                isColorChanged = true;
            }
            if (index == 5)
            {
                Color aqua = new Color();
                ColorUtility.TryParseHtmlString("#00635FFF", out aqua);
                colorChanged = aqua;

                isColorChanged = true;
            }
            if (index == 6)
            {
                Color purple = new Color();
                ColorUtility.TryParseHtmlString("#4B0043FF", out purple);
                colorChanged = purple;

                isColorChanged = true;
            }
            if (index == 7)
            {
                Color green = new Color();
                ColorUtility.TryParseHtmlString("#006D0EFF", out green);
                colorChanged = green;

                isColorChanged = true;
            }
            if (index == 8)
            {
                Color red = new Color();
                ColorUtility.TryParseHtmlString("#630000FF", out red);
                colorChanged = red;

                isColorChanged = true;
            }
        }else
        {
            if (index == 0)
            {
                
                colorChanged = Color.blue;
                isColorChanged = true;
            }
            if (index == 1)
            {
                Color wood = new Color();
                ColorUtility.TryParseHtmlString("#744F00FF", out wood);
                colorChanged = wood;

                isColorChanged = true;
            }
            if (index == 2)
            {
                Color grey = new Color();
                ColorUtility.TryParseHtmlString("#5C6200FF", out grey);
                colorChanged = grey;

                isColorChanged = true;
            }
            if (index == 3)
            {
                Color orange = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out orange);
                colorChanged = orange;

                isColorChanged = true;
            }
            if (index == 4)
            {
                colorChanged = Color.black;

                isColorChanged = true;
            }
            if (index == 5)
            {
                Color aqua = new Color();
                ColorUtility.TryParseHtmlString("#00635FFF", out aqua);
                colorChanged = aqua;

                isColorChanged = true;
            }
            if (index == 6)
            {
                Color purple = new Color();
                ColorUtility.TryParseHtmlString("#4B0043FF", out purple);
                colorChanged = purple;

                isColorChanged = true;
            }
            if (index == 7)
            {
                Color green = new Color();
                ColorUtility.TryParseHtmlString("#006D0EFF", out green);
                colorChanged = green;

                isColorChanged = true;
            }
            if (index == 8)
            {
                Color red = new Color();
                ColorUtility.TryParseHtmlString("#630000FF", out red);
                colorChanged = red;

                isColorChanged = true;
            }

        }

    }

    /// <summary>
    /// Maps a vehicle name to its body material by the first matching substring, so the order of
    /// the tests matters: a name holding both "Lambo" and "Muscle" gets index 0. "Motor2" and
    /// "_VAN" share index 7, and "Truck" is not a key here because Update paints its materials by
    /// index. Returns null when no key matches; Update checks for null before painting.
    /// </summary>
    public Material GetMaterialForCar(string str)
    {

        if (str.Contains("Lambo"))
        {
            return car_materials[0];
        }
        if (str.Contains("SportL"))
        {
            return car_materials[1];
        }
        if (str.Contains("Muscle"))
        {
            return car_materials[2];
        }
        if (str.Contains("ICC"))
        {
            return car_materials[5];
        }
        if (str.Contains("Motor1"))
        {
            return car_materials[6];
        }
        if (str.Contains("Motor2"))
        {
            return car_materials[7];
        }

        if (str.Contains("Model_1"))
        {
            return car_materials[3];
        }

        if (str.Contains("_VAN"))
        {
            return car_materials[7];
        }


        return null;

    }
    /// <summary>
    /// The result depends only on activeObjectIdx: true for 0, 1 or 2, and false outside that
    /// range.
    /// </summary>
    public bool isWithShaderColorCode(int ind)
    {
        if (activeObjectIdx < 0)
        {
            return false;

        }
        if (activeObjectIdx > 2)
        {
            return false;

        }
        return true;
    }
    /// <summary>
    /// Rim counterpart of GetMaterialForCar, with the same first-match order. "Model_1" and "_VAN"
    /// both map to rim index 3, and a null result makes carRimColor skip painting.
    /// </summary>
    public Material GetMaterialForCarRim(string str)
    {

        if (str.Contains("Lambo"))
        {
            return car_rims_materials[0];
        }
        if (str.Contains("SportL"))
        {
            return car_rims_materials[1];
        }
        if (str.Contains("Muscle"))
        {
            return car_rims_materials[2];
        }
        if (str.Contains("Muscle"))
        {
            return car_rims_materials[5];
        }
        if (str.Contains("Motor1"))
        {
            return car_rims_materials[6];
        }
        if (str.Contains("Motor2"))
        {
            return car_rims_materials[7];
        }

        if (str.Contains("Model_1"))
        {
            return car_rims_materials[3];
        }

        if (str.Contains("_VAN"))
        {
            return car_rims_materials[3];
        }

        return null;

    }


    /// <summary>
    /// Advances to the next vehicle and rebuilds the scene around it. That covers camera placement,
    /// hiding the UI for Truck and VAN names, showing the color pane and door and wheel controls
    /// for colorable names, and resetting the spot light that doLight then widens again. The old
    /// object is deactivated before the index moves, so the previous vehicle is hidden before the
    /// new one is shown.
    /// </summary>
    public void Next()
    {

        objects[activeObjectIdx].SetActive(false);
        activeObjectIdx++;

        // With three vehicles, index 2 becomes 3 here and wraps to 0.
        if (activeObjectIdx >= objects.Length)
        {
            activeObjectIdx = 0;
        }
        objects[activeObjectIdx].SetActive(true);
        activeObject = objects[activeObjectIdx];

        // Truck is tested before VAN, so a name holding both gets the Truck camera. These fixed
        // local positions replace the one saved in Start until a vehicle with neither name
        // restores it.
        if (activeObject.transform.name.Contains("Truck") || activeObject.transform.name.Contains("VAN"))
        {
            if (!(activeObject.transform.name.Contains("Truck")) && !(activeObject.transform.name.Contains("VAN")))
            {

                Camera.main.transform.localPosition = localCameraPosition;

            }else
            if (activeObject.transform.name.Contains("Truck"))
            {
                KGFUtility.SetLPX(Camera.main.transform, -7f);
                KGFUtility.SetLPY(Camera.main.transform, 4f);
                KGFUtility.SetLPZ(Camera.main.transform, 6f);
            }else
            if (activeObject.transform.name.Contains("VAN"))
            {

                KGFUtility.SetLPX(Camera.main.transform, -3.9f);
                KGFUtility.SetLPY(Camera.main.transform, 3f);
                KGFUtility.SetLPZ(Camera.main.transform, 2.4f);

            }


            hideUIGameObject.SetActive(false);

        }else
        {
            hideUIGameObject.SetActive(true);
            Camera.main.transform.localPosition = localCameraPosition;
        }


        if (CanColor(activeObject.transform.name))
        {
            // Sends the saved body index again so the newly shown vehicle starts blending toward
            // the stored color; the rim index is not applied again here.
            carColor(PlayerPrefs.GetInt("car"));
            colorsPane.SetActive(true);


            // Truck shows door children 1 and 2 and hides 0; other colorable vehicles turn on
            // child 0 and leave children 1 and 2 in whatever state they were.
            if (activeObject.transform.name.Contains("Truck"))
            {
                doorsControlImage.transform.GetChild(0).gameObject.SetActive(false);
                doorsControlImage.transform.GetChild(1).gameObject.SetActive(true);
                doorsControlImage.transform.GetChild(2).gameObject.SetActive(true);

                doorsControlImage.SetActive(true);


            }else
            {
                doorsControlImage.SetActive(true);
                doorsControlImage.transform.GetChild(0).gameObject.SetActive(true);


            }

            upWeeelsImage.SetActive(true);
        }else
        {
            colorsPane.SetActive(false);
            doorsControlImage.SetActive(false);
            upWeeelsImage.SetActive(false);
        }

        // Narrow starting cone, which doLight widens back to 75 frame by frame.
        lightSpot.spotAngle = 11;
        lightSpot.intensity = 1f;


    }


    /// <summary>
    /// Substring test that decides which vehicles get the color pane, the door and wheel controls
    /// and body blending in Update. "Sport" also matches every "SportL" name, while names holding
    /// only "atv" are not in the list.
    /// </summary>
    public bool CanColor(string stri)
    {
        if (stri.Contains("Muscle") || stri.Contains("Maz") || stri.Contains("Lambo") || stri.Contains("PBR") || stri.Contains("Sport") || stri.Contains("Truck") || stri.Contains("Model_1") || stri.Contains("VAN"))
        {
            return true;
        }else
        {
            return false;

        }
    }

    /// <summary>
    /// Mirror of Next stepping backwards: from index 0 it wraps to objects.Length - 1, then applies
    /// the same camera, UI, color and light setup.
    /// </summary>
    public void Previous()
    {
        objects[activeObjectIdx].SetActive(false);

        activeObjectIdx--;

        if (activeObjectIdx < 0)
        {
            activeObjectIdx = objects.Length - 1;
        }

        objects[activeObjectIdx].SetActive(true);

        activeObject = objects[activeObjectIdx];


        if (activeObject.transform.name.Contains("Truck") || activeObject.transform.name.Contains("VAN"))
        {
            if (!(activeObject.transform.name.Contains("Truck")) && !(activeObject.transform.name.Contains("VAN")))
            {

                Camera.main.transform.localPosition = localCameraPosition;

            }
            else
            if (activeObject.transform.name.Contains("Truck"))
            {
                KGFUtility.SetLPX(Camera.main.transform, -7f);
                KGFUtility.SetLPY(Camera.main.transform, 4f);
                KGFUtility.SetLPZ(Camera.main.transform, 6f);
            }
            else
            if (activeObject.transform.name.Contains("VAN"))
            {

                KGFUtility.SetLPX(Camera.main.transform, -3.9f);
                KGFUtility.SetLPY(Camera.main.transform, 3f);
                KGFUtility.SetLPZ(Camera.main.transform, 2.4f);

            }


            hideUIGameObject.SetActive(false);

        }
        else
        {
            hideUIGameObject.SetActive(true);
            Camera.main.transform.localPosition = localCameraPosition;
        }


        if (CanColor(activeObject.transform.name))
        {
            carColor(PlayerPrefs.GetInt("car"));
            colorsPane.SetActive(true);


            if (activeObject.transform.name.Contains("Truck"))
            {
                doorsControlImage.transform.GetChild(0).gameObject.SetActive(false);
                doorsControlImage.transform.GetChild(1).gameObject.SetActive(true);
                doorsControlImage.transform.GetChild(2).gameObject.SetActive(true);

                doorsControlImage.SetActive(true);


            }
            else
            {
                doorsControlImage.SetActive(true);
                doorsControlImage.transform.GetChild(0).gameObject.SetActive(true);


            }

            upWeeelsImage.SetActive(true);
        }
        else
        {
            colorsPane.SetActive(false);
            doorsControlImage.SetActive(false);
            upWeeelsImage.SetActive(false);
        }

        lightSpot.spotAngle = 11;
        lightSpot.intensity = 1f;
    }

    /// <summary>
    /// Toggles the levels panel: an alpha of exactly 0 fades it in, and any other alpha fades it
    /// out.
    /// </summary>
    public void StartGG()
    {
        if (levels.GetComponent<CanvasGroup>().alpha == 0)
        {
            Fade.In(levels, 1f);
        }
        else
        {
            Fade.Out(levels, 1f);
        }
    }


    /// <summary>
    /// Hands the chosen vehicle index to RCC_Demo through a static field, which outlives the scene
    /// change, then loads build index 1 asynchronously. Level2 and Level3 do the same.
    /// </summary>
    public void Level1()
    {
        RCC_Demo.selectedCarIndex = activeObjectIdx;

        SceneManager.LoadSceneAsync(1);
    }

    public void Level2()
    {
        RCC_Demo.selectedCarIndex = activeObjectIdx;



        SceneManager.LoadSceneAsync(1);
    }

    public void Level3()
    {
        RCC_Demo.selectedCarIndex = activeObjectIdx;


        SceneManager.LoadSceneAsync(1);
    }

    /// <summary>
    /// Same hand-off, loading build index 1 through the Application API instead of SceneManager.
    /// </summary>
    public void Level4()
    {
        RCC_Demo.selectedCarIndex = activeObjectIdx;

        Application.LoadLevelAsync(1);
    }

    /// <summary>
    /// Shows the given object and makes it the active vehicle without touching activeObjectIdx, so
    /// callers pass objects[activeObjectIdx] to keep the two in step.
    /// </summary>
    void SetActiveObject( GameObject go ) {

		go.SetActive( true );

		activeObject = go;
		size = cameraDistance;

	}

}
