/*
 * Patches the generic traffic handler's vehicles once, on its first UpdateExtended call. Any car
 * traffic vehicle without a ManageableVehicleExtended gets one, marked as traffic. Every
 * ManageableVehicle has its runner probability set from the handler. Any car traffic vehicle
 * without a DecalAndParticleType gets one with no decal and metal particles.
 */
using RALNEVAN.RFPSMP2;
using RALNEVAN.SandboxMegaSystem;
using UnityEngine;
using RALNEVAN.FTS;
using RALNEVAN.OneClickWeaponCreator;

namespace RALNEVAN.SMS
{ 
    public class TrafficVehicleHandlerExtended : TrafficVehicleHandler
    {
        /// <summary>
        /// Cleared before the loop, so the pass runs once and misses vehicles added to
        /// genericObjectList later.
        /// </summary>
        bool weHaveToAddComponents = true;

        public TrafficVehicleHandlerExtended():base()
        {

        }
        protected override void UpdateExtended()
        {
            if (weHaveToAddComponents)
            {
                weHaveToAddComponents = false;

                // fix cars and traffic ai malfunctions
                for (int i = 0; i < genericObjectList.Count; i++)
                {
                    if (genericObjectList[i].GetComponent<CarTrafficVehicle>() && !genericObjectList[i].GetComponent<ManageableVehicleExtended>())
                    {
                        ManageableVehicleExtended m = genericObjectList[i].gameObject.AddComponent<ManageableVehicleExtended>();
                        // Marks components added by this handler as traffic vehicles.
                        m.isATrafficVehicle = true;
                    }
                    if (genericObjectList[i].GetComponent<ManageableVehicle>())
                    {
                        // Runs for every object with a ManageableVehicle, not only newly patched
                        // ones, and overwrites any value set in the scene.
                        genericObjectList[i].GetComponent<ManageableVehicle>().probabilityToBeARunner = probabilityToGetRunnerCars;
                    }
                    if (genericObjectList[i].GetComponent<CarTrafficVehicle>() && !genericObjectList[i].GetComponent<DecalAndParticleType>())
                    {
                        DecalAndParticleType d = genericObjectList[i].gameObject.AddComponent<DecalAndParticleType>();
                        // Hits on these cars leave no decal and use the metal particle effect.
                        d.decalType = DecalAndParticleType.DecalType.noDecal;
                        d.particleType = DecalAndParticleType.ParticleType.metal;
                    }

                }
            }
        }
    }
}
