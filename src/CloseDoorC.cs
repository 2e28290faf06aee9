/*
 * Eases an object's local rotation each frame toward an open or a closed Euler angle set, and lets
 * the F key flip between them while a collider is inside its trigger. The open flag is static, so
 * every instance shares it: one key press swings all of them, and each instance's startLater sets
 * it back to open. Update does nothing until startLater has waited 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CloseDoorC : MonoBehaviour
{
    public float DoorCloseAngle_x;
    public float DoorCloseAngle_y;
    public float DoorCloseAngle_z;
    public float DoorOpenAngle_x = 90.0f;
    public float DoorOpenAngle_y = 90.0f;
    public float DoorOpenAngle_z = 90.0f;
    private float smooth = 2.0f;
    private bool enter;
    public bool good_car_y;
    public bool good_car_z;
    public bool canStart;
    public static bool open = true;

    public void Start()
    {
        StartCoroutine(startLater());
    }

    IEnumerator startLater()
    {
        // suspend execution for 0.1 seconds
        yield return new WaitForSeconds(0.1f);

        canStart = true;
        open = true;
    }

    public void Update()
    {
        if (canStart)
        {
            if (open)
            {
                Quaternion openDoor = Quaternion.Euler(DoorOpenAngle_x, DoorOpenAngle_y, DoorOpenAngle_z);
                // Slerping from the current rotation by deltaTime times 2 covers that fraction of
                // the remaining angle each frame, about 3% at 60 fps, so the swing slows as it
                // nears the target.
                transform.localRotation = Quaternion.Slerp(transform.localRotation, openDoor, Time.deltaTime * smooth);
            }
            if (!open)
            {
                Quaternion closeDoor = Quaternion.Euler(DoorCloseAngle_x, DoorCloseAngle_y, DoorCloseAngle_z);
                transform.localRotation = Quaternion.Slerp(transform.localRotation, closeDoor, Time.deltaTime * smooth);
            }

            if (enter)
            {
                // The key is read only while enter is set, and any collider entering the trigger
                // sets it.
                if (Input.GetKeyDown("f"))
                {
                    open = !open;
                }
            }
        
        }

    }

    void OnTriggerEnter(Collider other)
    {
        enter = true;
    }

    void OnTriggerExit(Collider other)
    {
        enter = false;
    }

}
