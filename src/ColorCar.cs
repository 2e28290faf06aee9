/*
 * Recolors the body and rims of the selected vehicle. Start finds the vehicle through RCC_Demo's
 * selectableVehicles at the static selectedCarIndex, reapplies the body and rim choices saved in
 * PlayerPrefs, and hides the door UI for atv and Truck names. Body color is not set at once:
 * carColor stores a target in colorChanged and raises isColorChanged, and Update then blends the
 * material toward that target each frame. Rim colors go straight into the materials, which are
 * chosen by substrings of the vehicle's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ColorCar : MonoBehaviour
{
    public GameObject[] objects;
    private int activeObjectIdx;
    public Material[] car_materials;
    public Material[] car_rims_materials;
    private GameObject activeObject;
    private Quaternion originalRotation;
    public float cameraDistance = 15f;
    public float turnAnglePerSecond = 90f;
    public Vector3 cameraOffset = new Vector3(0, 1f, 0);
    private float size;
    public Light lightSpot;

    private int totalVertexCount;
    private int totalTriangles;
    private int lodCount;
    private int meshCount;
    public GameObject colorChassis;
    public GameObject colorWheels;
    public GameObject uiToHide;
    public Text colorChassisText;
    public Text colorWheelsText;
    private CanvasGroup colorChassisCanvasGroup;
    private CanvasGroup colorRimsCanvasGroup;
    /// <summary>
    /// Target body color written by carColor; Update lerps the body material toward it.
    /// </summary>
    public Color colorChanged;
    public GameObject openCarDoorUI;
    /// <summary>
    /// Raised by carColor; while it is raised, Update blends toward colorChanged on every frame.
    /// </summary>
    public bool isColorChanged = false;
    // Start is called before the first frame update
    void Start()
    {
        // The RCC_Demo component must sit on this same object, and selectedCarIndex must already
        // point at the wanted vehicle when Start runs.
        activeObject = gameObject.GetComponent<RCC_Demo>().selectableVehicles[RCC_Demo.selectedCarIndex].gameObject;
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run a colorable vehicle
        // gets body and rim index 0, and both calls save those indices back.
        if (CanColor(activeObject.transform.name))
        {
            carColor(PlayerPrefs.GetInt("car"));
            carRimColor(PlayerPrefs.GetInt("rim"));
        }
        // This test is separate from CanColor, so it applies whether or not the vehicle can be
        // colored.
        if (activeObject.transform.name.Contains("atv") || activeObject.transform.name.Contains("Truck"))
        {
            openCarDoorUI.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isColorChanged && activeObject.transform.name.Contains("Truck"))
        {
            // PingPong over 100 divided by 100 gives a factor that rises from 0 to 1 and falls
            // back over 200 seconds; at Time.time 5 it is 0.05. Each frame lerps from the
            // material's current color rather than a fixed start, so at that moment the color
            // closes 5% of the remaining gap per frame and nears the target faster than the factor
            // alone suggests.
            float t = Mathf.PingPong(Time.time, 100) / 100;
            // Trucks blend the three fixed body slots 4, 5 and 6 instead of one material from
            // GetMaterialForCar.
            car_materials[4].SetColor("_Color", Color.Lerp(car_materials[4].color, colorChanged, t));
            car_materials[5].SetColor("_Color", Color.Lerp(car_materials[5].color, colorChanged, t));
            car_materials[6].SetColor("_Color", Color.Lerp(car_materials[6].color, colorChanged, t));
        }
        else if (isColorChanged && CanColor(activeObject.transform.name) && GetMaterialForCar(activeObject.transform.name) != null)
        {
            float t = Mathf.PingPong(Time.time, 100) / 100;
            // Same blend as for trucks but on the single material GetMaterialForCar picks; the
            // lookup repeats its substring search on each of its calls.
            GetMaterialForCar(activeObject.transform.name).SetColor("_Color", Color.Lerp(GetMaterialForCar(activeObject.transform.name).color, colorChanged, t));
        } else if (CanColor(activeObject.transform.name) && GetMaterialForCar(activeObject.transform.name) != null && colorChanged == GetMaterialForCar(activeObject.transform.name).color)
        {
            print("DISABLE COLORING");
            isColorChanged = false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Checked on every frame whatever the coloring state, and loads the scene at build
            // index 1 without blocking.
            SceneManager.LoadSceneAsync(1);
        }
    }

    /// <summary>
    /// Saves the index before applying it, so an index with no branch is still stored but changes
    /// nothing. Trucks take 0 to 5 on rim slots 3 and 4; other cars take 0 to 8 on the material
    /// GetMaterialForCarRim gives them, and none without one.
    /// </summary>
    public void carRimColor(int index)
    {
        print("index is " + index + " and object active name is " + activeObject.transform.name);
        PlayerPrefs.SetInt("rim", index);
        //Truck
        if (activeObject.transform.name.Contains("Truck"))
        {
            if (index == 0)
            {
                // Trucks skip GetMaterialForCarRim and write rim slots 3 and 4 together; slot 3 is
                // also the one GetMaterialForCarRim gives SUV and _VAN names.
                car_rims_materials[3].color = Color.blue;
                car_rims_materials[4].color = Color.blue;
            }
            if (index == 1)
            {
                car_rims_materials[3].color = Color.green;
                car_rims_materials[4].color = Color.green;
            }
            if (index == 2)
            {
                car_rims_materials[3].color = Color.yellow;
                car_rims_materials[4].color = Color.yellow;

            }
            if (index == 3)
            {
                car_rims_materials[3].color = Color.red;
                car_rims_materials[4].color = Color.red;

            }
            if (index == 4)
            {
                car_rims_materials[3].color = Color.black;
                car_rims_materials[4].color = Color.black;
            }
            if (index == 5)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#B98600FF", out cl);
                ColorUtility.TryParseHtmlString("#B98600FF", out cl);
                car_rims_materials[3].color = cl;
                car_rims_materials[4].color = cl;
            }
            
        }
        else if (GetMaterialForCarRim(activeObject.transform.name) != null)
        {
            if (index == 0)
            {
                // GetMaterialForCarRim runs again in each branch, so its name search and log line
                // repeat for the null check and for the chosen index.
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
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#B98600FF", out cl);
                ColorUtility.TryParseHtmlString("#B98600FF", out cl);

                GetMaterialForCarRim(activeObject.transform.name).color = cl;
            }
            if (index == 6)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out cl);

                GetMaterialForCarRim(activeObject.transform.name).color = cl;
            }
            if (index == 7)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#00FFF4FF", out cl);

                GetMaterialForCarRim(activeObject.transform.name).color = cl;
            }
            if (index == 8)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#F400D9FF", out cl);

                GetMaterialForCarRim(activeObject.transform.name).color = cl;
            }
        }
    }

    /// <summary>
    /// Saves the index under the car key, then picks a target from nine colors, 0 to 8; any other
    /// index is saved but leaves colorChanged and isColorChanged as they were. The truck and
    /// non-truck branches set the same colors, so the vehicle name matters only later, in Update,
    /// where it decides which materials blend.
    /// </summary>
    public void carColor(int index)
    {
        PlayerPrefs.SetInt("car", index);
        if (activeObject.transform.name.Contains("Truck"))
        {
            if (index == 0)
            {
                colorChanged = Color.blue;
                isColorChanged = true;
            }
            if (index == 1)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#744F00FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 2)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#5C6200FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 3)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 4)
            {
                colorChanged = Color.black;
                isColorChanged = true;
            }
            if (index == 5)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#00635FFF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 6)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#4B0043FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 7)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#006D0EFF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 8)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#630000FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
        }
        else
        {
            if (index == 0)
            {
                colorChanged = Color.blue;
                isColorChanged = true;
            }
            if (index == 1)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#744F00FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 2)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#5C6200FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 3)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#FFAE00FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 4)
            {
                colorChanged = Color.black;
                isColorChanged = true;
            }
            if (index == 5)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#00635FFF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 6)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#4B0043FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 7)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#006D0EFF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
            if (index == 8)
            {
                Color cl = new Color();
                ColorUtility.TryParseHtmlString("#630000FF", out cl);
                colorChanged = cl;
                isColorChanged = true;
            }
        }
    }

    /// <summary>
    /// Maps a vehicle name to its body material by the first substring that matches, in the order
    /// tested, and returns null for no match, which Update takes as nothing to blend. Order decides
    /// overlaps: a name holding both MuscleMotor and Motor1 gets slot 2. Slot 7 serves both Motor2
    /// and _VAN, and slots 5 and 6 are also among the three Update blends for trucks.
    /// </summary>
    public Material GetMaterialForCar(string str)
    {
        if (str.Contains("E36Maz"))
        {
            // A name such as E36MazDrift_01 stops at this first test.
            return car_materials[0];
        } else if (str.Contains("LamboMotorLive"))
        {
            return car_materials[1];
        } else if (str.Contains("MuscleMotor"))
        {
            return car_materials[2];
        } else if (str.Contains("ICC"))
        {
            return car_materials[5];
        } else if (str.Contains("Motor1"))
        {
            return car_materials[6];
        } else if (str.Contains("Motor2"))
        {
            return car_materials[7];
        } else if (str.Contains("Model_Cars"))
        {
            return car_materials[3];
        } else if (str.Contains("_VAN"))
        {
            return car_materials[7];
        }


        return null;
    }

    public bool isWithShaderColorCode(int ind)
    {
        // True only for 0, 1 and 2; -1 and 3 both give false.
        if (ind >=0 && ind <=2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same first-match rule for rims, logging the name on each call. MuscleMotor is tested before
    /// the wider Muscle, so MuscleMotor names get slot 2 and other Muscle names slot 5. SUV and
    /// _VAN share slot 3.
    /// </summary>
    public Material GetMaterialForCarRim(string str)
    {

        print("COLORARE  RIMS " + str);

        if (str.Contains("E36Maz"))
        {
            return car_rims_materials[0];
        }
        else if (str.Contains("LamboMotorLive"))
        {
            return car_rims_materials[1];
        }
        else if (str.Contains("MuscleMotor"))
        {
            return car_rims_materials[2];
        }
        else if (str.Contains("Muscle"))
        {
            return car_rims_materials[5];
        }
        else if (str.Contains("Motor1"))
        {
            return car_rims_materials[6];
        }
        else if (str.Contains("Motor2"))
        {
            return car_rims_materials[7];
        }
        else if (str.Contains("SUV"))
        {
            print("SUV ");
            return car_rims_materials[3];
        }
        else if (str.Contains("_VAN"))
        {
            return car_rims_materials[3];
        }

        return null;
    }

    public bool CanColor(string stri)
    {
        // String.Contains is case-sensitive here. The list is wider than the material lookups:
        // names with PBR, Sport or Model_1 pass yet can still get null from GetMaterialForCar, so
        // Update's null check is what skips them. VAN also matches names without the underscore
        // that both lookups need.
        return stri.Contains("Muscle") || stri.Contains("Maz") || stri.Contains("Lambo") || stri.Contains("PBR") || stri.Contains("Sport") || stri.Contains("Truck") || stri.Contains("Model_1")|| stri.Contains("SUV") || stri.Contains("VAN");
    }

}
