/*
 * Extends the generic individual handler through its Awake, Update and kill hooks. When the option
 * is on, Awake builds one hidden trigger cube, the scary zone. Each frame in which the main
 * character has recently shot, the cube moves to the character and stays active until a 22-second
 * timer runs out. The first Update also adds MecanimPedestrian and GenericObstacleBase components
 * to any pedestrian in genericObjectList that lacks them. A kill drops money and shows a HUD
 * message.
 */
using RALNEVAN.Basics;
using RALNEVAN.Generic;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.PACS;
using System.Collections.Generic;
using UnityEngine;

namespace RALNEVAN.SMS
{
    public class IndividualHandlerExtended : IndividualHandler
    {
        /// <summary>
        /// When false, no scary zone is created, and the timer logic in UpdateExtended is skipped.
        /// </summary>
        public bool MainCharacterIsAScaryZoneWhenShoots = false;
        private GameObject MainCharacterScaryZone = null;
        private float MainCharacterScaryZoneTimer = 0.0f;
        /// <summary>
        /// This same list instance is assigned to every MecanimPedestrian added below, so changing
        /// its contents affects all of them.
        /// </summary>
        public List<string> boneNamesToAddKillers = new List<string>();

        /// <summary>
        /// Makes the component-adding pass in UpdateExtended run only once, on the first update.
        /// </summary>
        bool weHaveToAddComponents = true;

        public IndividualHandlerExtended()
            :
            base()
        {
            
        }

        protected override void AwakeExtended()
        {
            if (MainCharacterIsAScaryZoneWhenShoots)
            {

                GameObject dirGameObject = BasicFunctions.CreateContainerIfNotExists("_SCARY_ZONES");

                MainCharacterScaryZone = GameObject.CreatePrimitive(PrimitiveType.Cube);
                // The cube starts inactive and parked at TOO_FAR_POSITION, so nothing reacts to it
                // until the character shoots.
                MainCharacterScaryZone.gameObject.SetActive(false);
                MainCharacterScaryZone.name = "MainCharacterScaryZone";
                // The cube's edge length equals scaryRadious; for example, a value of 5 gives a
                // 5-unit cube.
                MainCharacterScaryZone.transform.localScale = scaryRadious * Vector3.one;
                MainCharacterScaryZone.transform.position = BasicDefines.TOO_FAR_POSITION;
                MainCharacterScaryZone.transform.parent = dirGameObject.transform;
                MainCharacterScaryZone.AddComponent<ScaryZone>();
                MainCharacterScaryZone.GetComponent<Renderer>().enabled = false;
                // Unity reports trigger contacts only when one side has a Rigidbody. Making it
                // kinematic keeps the cube from falling or being pushed.
                MainCharacterScaryZone.GetComponent<Collider>().isTrigger = true;
                Rigidbody r = MainCharacterScaryZone.AddComponent<Rigidbody>();
                r.isKinematic = true;
            }
        }

        public override void NewIndividualKilling(GameObject actualIndividual, string hudName)
        {
            // Each step runs only if its singleton exists, so a missing HUD or item handler simply
            // skips that step.
            if (CatchableItemsHandler.Singleton)
                CatchableItemsHandler.Singleton.ThrowNewCatchableItemMoney(actualIndividual);

            if (MainHUD.Singleton)
                MainHUD.Singleton.ShowBasicMessage("YOU HAVE KILLED A " + hudName + "!", 1.0f);
        }

        protected override void UpdateExtended()
        {
            if (MainCharacterIsAScaryZoneWhenShoots && GenericMainCharacter.GenericSingleton)
            {
                if (GenericMainCharacter.GenericSingleton.GetHaveRecenltyShooteed())
                {
                    MainCharacterScaryZone.transform.position = GenericMainCharacter.GenericSingleton.transform.position;
                    MainCharacterScaryZone.GetComponent<ScaryZone>().creator = GenericMainCharacter.GenericSingleton.transform;
                    MainCharacterScaryZone.gameObject.SetActive(true);
                    // The timer resets on every frame in which the shot flag is true, so the zone
                    // stays active for 22 seconds after the last shot.
                    MainCharacterScaryZoneTimer = 22.0f;
                }
                if (MainCharacterScaryZoneTimer <= 0.0f)
                {
                    MainCharacterScaryZone.gameObject.SetActive(false);
                }

                // The timer keeps counting below zero. This only means the zone is deactivated
                // again each frame until the next shot.
                MainCharacterScaryZoneTimer -= Time.deltaTime;
            }
            if (weHaveToAddComponents)
            {
                // The flag is cleared before the loop, so objects added to genericObjectList after
                // this first update are never patched.
                weHaveToAddComponents = false;

                // fix pedestrian malfunctions
                for (int i = 0; i < genericObjectList.Count; i++)
                {
                    if (genericObjectList[i].GetComponent<PedestrianIndividual>() && !genericObjectList[i].GetComponent<MecanimPedestrian>())
                    {
                        MecanimPedestrian m = genericObjectList[i].gameObject.AddComponent<MecanimPedestrian>();
                        m.boneNamesToAddKillers = boneNamesToAddKillers;
                    }
                    if (genericObjectList[i].GetComponent<PedestrianIndividual>() && !genericObjectList[i].GetComponent<GenericObstacleBase>())
                    {
                        genericObjectList[i].gameObject.AddComponent<GenericObstacleBase>();
                    }

                }
            }
        }
    }
}
