/*
 * Runs a one-level police wanted state. On the first Update it hooks a shared kill event into
 * every individual whose name contains "police". Killing one of them sets starLevel to 1 and
 * records the player's position. While stars are active, every police individual is sent after the
 * main character. Stars clear once the player has stayed at least distanceToDisableStars from that
 * spot for timeInStarsOnceWeAreFar seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.PACS;
using RALNEVAN.Basics;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALNEVAN.SMS
{
    public class PoliceHandler : MonoBehaviour
    {
        /// <summary>
        /// Seconds the player must stay beyond distanceToDisableStars before the stars clear.
        /// </summary>
        public float timeInStarsOnceWeAreFar = 10.0f;
        public float distanceToDisableStars = 60.0f;
        public List<Sprite> starsSpriteList = new List<Sprite>();

        private int starLevel = 0;
        private UnityEvent DoOnPoliceDeadEvent;
        private Transform PoliceStarsContainer;
        private Image PoliceStarsBG;
        private float actualStarsTime = 0;
        private bool weHaveThingsToDoFirstUpdate = true;
        /// <summary>
        /// While no stars are active, this follows the player. After a kill, it stays fixed at the
        /// kill position.
        /// </summary>
        private Vector3 lastActivationPlace = BasicDefines.TOO_FAR_POSITION;

        public static PoliceHandler Singleton = null;

        List<GenericIndividual> policeList = new List<GenericIndividual>();

        private void Awake()
        {
            Singleton = this;

            // Both UI objects are looked up by name, so they must exist in the scene when Awake
            // runs.
            PoliceStarsContainer = GameObject.Find("PoliceStarsContainer").transform;
            PoliceStarsContainer.transform.localPosition = Vector3.zero;
            PoliceStarsBG = GameObject.Find("PoliceStarsBG").GetComponent<Image>();

            DoOnPoliceDeadEvent = new UnityEvent();
            // One event instance is created here and shared by every police individual, so any of
            // them dying calls DoOnPoliceDead.
            DoOnPoliceDeadEvent.AddListener(DoOnPoliceDead);
        }

        private void OnDestroy()
        {
            Singleton = null;
        }

        public void DoOnPoliceDead()
        {
            if (!MainCharacter.Singleton) return;
            lastActivationPlace = MainCharacter.Singleton.transform.position;
            // Any kill sets the level to 1; further kills do not raise it.
            starLevel = 1;
        }

        private void Update()
        {
            if (!MainCharacter.Singleton) return;
            // The scan happens once. Only individuals already in GenericIndividualList at the
            // first update are hooked, and this waits until a MainCharacter exists.
            if (weHaveThingsToDoFirstUpdate)
            {
                weHaveThingsToDoFirstUpdate = false;

                for(int i = 0; i < IndividualHandler.GenericIndividualList.Count; i++)
                {
                    // The match ignores case, so a name such as "PoliceCar_01" or "MyPOLICE"
                    // counts.
                    if (IndividualHandler.GenericIndividualList[i].gameObject.name.ToLower().Contains("police"))
                    {
                        IndividualHandler.GenericIndividualList[i].doOnKillEvent = DoOnPoliceDeadEvent;
                        policeList.Add(IndividualHandler.GenericIndividualList[i]);
                    }
                }
            }
            

            if(starsSpriteList.Count > 0)
            {
                // starLevel is used as the index, so element 0 is the no-star image and the list
                // needs at least starLevel + 1 entries.
                PoliceStarsBG.sprite = starsSpriteList[starLevel];
            }
            if(starLevel > 0)
            {
                for(int i = 0; i < policeList.Count; i++)
                {
                    policeList[i].GoToBrave(MainCharacter.Singleton.transform);
                }
                // Example with the defaults of 60 and 10: at 59 m the timer resets to 10, while at
                // 60 m or more it drops by deltaTime. After about 10 seconds it reaches 0 and the
                // stars clear.
                float distance = Vector3.Distance(lastActivationPlace, MainCharacter.Singleton.transform.position);
                if(distance >= distanceToDisableStars)
                {
                    actualStarsTime -= Time.deltaTime;
                }
                else
                {
                    // Right after a kill, the activation place equals the player's position, so
                    // the distance is 0. This sets the timer to its full value before any
                    // countdown starts.
                    actualStarsTime = timeInStarsOnceWeAreFar;
                }
                if(actualStarsTime <= 0.0f)
                {
                    starLevel = 0;
                }
            }
            else
            {
                lastActivationPlace = MainCharacter.Singleton.transform.position;
            }
        }
    }
}
