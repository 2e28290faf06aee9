/*
 * Restores physics objects once they are far from the camera. Each frame it measures the distance
 * from the active camera to every object in a static pending list. Any object farther than
 * restoringDistance gets Restore called and is removed from the list.
 */
using System.Collections.Generic;
using UnityEngine;
using RALNEVAN.Basics;

namespace RALNEVAN.SMS
{
    public class RestorablePhysicObjectsHandler : MonoBehaviour
    {
        public static RestorablePhysicObjectsHandler Singleton = null;
        public float restoringDistance = 200.0f;
        /// <summary>
        /// The list is static, so it is shared by all instances. OnDestroy empties it so entries do
        /// not carry over.
        /// </summary>
        public static List<RestorablePhysicObject> toBeRestoredPhysicObjectsList = new List<RestorablePhysicObject>();
        private void Awake()
        {
            Singleton = this;
        }

        private void OnDestroy()
        {
            Singleton = null;

            toBeRestoredPhysicObjectsList.Clear();
        }

        private void Update()
        {
            // WeAreTheMainCamera.RealCamera, when set, takes priority over Camera.main.
            Camera actualCamera = Camera.main;
            if (WeAreTheMainCamera.RealCamera)
            {
                actualCamera = WeAreTheMainCamera.RealCamera;
            }

            if (!actualCamera) return;


            for(int i = 0; i < toBeRestoredPhysicObjectsList.Count; i++)
            {
                float distance = Vector3.Distance(actualCamera.transform.position, toBeRestoredPhysicObjectsList[i].transform.position);
                if(distance > restoringDistance)
                {
                    toBeRestoredPhysicObjectsList[i].Restore();
                    // Removing in place and stepping i back makes the element that shifted into
                    // slot i get checked on the next pass.
                    toBeRestoredPhysicObjectsList.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
