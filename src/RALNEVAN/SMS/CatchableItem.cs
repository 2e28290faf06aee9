/*
 * A pickup that applies its effect and deactivates itself when the main character enters its
 * trigger, so a pool can reuse it. For the money type, the effect is a random amount added through
 * MissionHandler when that singleton exists.
 */
using UnityEngine;

using RALNEVAN.Basics;
using RALNEVAN.Generic;

using RALNEVAN.SpecialInput;
using RALNEVAN.OneClickMissionCreator;

namespace RALNEVAN.SMS
{
	public class CatchableItem : MonoBehaviour
	{
		public enum cCatchableItem { money, firstaidkit, ammunition};
		public cCatchableItem itemType;

		public bool disableOnDistance = true;

		public float healthToRestore = 100.0f;

		void Start()
		{
			switch (this.itemType)
			{
				case cCatchableItem.money:

					break;

				case cCatchableItem.firstaidkit:

					break;

				case cCatchableItem.ammunition:

					break;
			}
		}

		void OnEnable()
		{
			switch (this.itemType)
			{
				case cCatchableItem.money:

					break;

				case cCatchableItem.firstaidkit:

					break;

				case cCatchableItem.ammunition:

					break;
			}
		}

		void OnTriggerEnter(Collider col)
		{
			// The main character is recognised by the entering collider's name.
			if (BasicFunctions.GetIsMainCharacter(col.name))
			{
				HandleItemType();
				// The pickup is deactivated rather than destroyed, so CatchableItemsHandler can
				// place it again.
				gameObject.SetActive(false);
			}
		}

		public void HandleItemType()
		{
			switch (this.itemType)
			{
				case cCatchableItem.money:

					int money = 0;

					// Range(0,100) yields 0..99, which gives 40% for 100, 30% for 200, 20% for 300
					// and 10% for 500. That is an expected payout of 210.
					int random = Random.Range(0, 100);
					if (random < 40)
					{
						money = 100;
					}
					else if (random < 70)
					{
						money = 200;
					}
					else if (random < 90)
					{
						money = 300;
					}
					else
					{
						money = 500;
					}

					if (MissionHandler.Singleton)
					{
						MissionHandler.Singleton.IncreasePlayerMoney(money);
					}

					break;

				case cCatchableItem.firstaidkit:

					break;

				case cCatchableItem.ammunition:

					break;
			}
		}
	}
}
