/*
 * Keeps a pool of nine inactive money pickups cloned from the CatchableItemMoney prefab. On
 * request it drops one near an individual with a probabilityToThrowSomething percent chance.
 * Pickups are handed out round-robin, so once all nine are in use the next drop moves the one
 * placed longest ago. Awake sets the static Singleton that callers use, and OnDestroy clears it.
 */
using System.Collections.Generic;

using UnityEngine;

using RALNEVAN.Basics;
using RALNEVAN.Generic;

using RALNEVAN.SpecialInput;
using RALNEVAN.OneClickMissionCreator;

namespace RALNEVAN.SMS
{
	public class CatchableItemsHandler : MonoBehaviour
	{
		public CatchableItem 		CatchableItemMoney;
		private int					CatchableItemMoneyIndex;
		private List<CatchableItem> CatchableItemMoneyList = new List<CatchableItem>();

		/// <summary>
		/// A percentage compared against an integer from 0 to 99, so 0 never drops and 100 always
		/// drops.
		/// </summary>
		public float probabilityToThrowSomething = 30;

		public static CatchableItemsHandler Singleton = null;

		void Awake()
		{
			Singleton = this;

			GameObject containerGameObject = BasicFunctions.CreateContainerIfNotExists("_CATCHABLE_ITEMS");

			if (this.CatchableItemMoney)
			{
				for (int i = 0; i < 9; i++)
				{
					CatchableItem newCatchableItem = Instantiate(CatchableItemMoney);
					newCatchableItem.transform.SetParent(containerGameObject.transform);
					newCatchableItem.gameObject.SetActive(false);

					this.CatchableItemMoneyList.Add(newCatchableItem);
				}
			}
		}

		public void ThrowNewCatchableItemMoney(GameObject actualIndividual)
		{
			int random = Random.Range(0, 100);

			if (random < this.probabilityToThrowSomething)
			{
				BasicFunctions.IgnoreCollisionsWith(actualIndividual.transform, CatchableItemMoneyList[this.CatchableItemMoneyIndex].GetComponent<Collider>(), false);
				// The pickup appears 2 units above and 2 units ahead of the individual, along the
				// individual's own axes.
				CatchableItemMoneyList[this.CatchableItemMoneyIndex].transform.position = actualIndividual.transform.position + 2 * actualIndividual.transform.up + 2 * actualIndividual.transform.forward;
				CatchableItemMoneyList[this.CatchableItemMoneyIndex].gameObject.SetActive(true);

				this.CatchableItemMoneyIndex++;
				// Wraps the cursor, so the drop after index 8 reuses index 0.
				if (this.CatchableItemMoneyIndex >= this.CatchableItemMoneyList.Count)
				{
					this.CatchableItemMoneyIndex = 0;
				}
			}
		}

		void OnDestroy()
		{
			Singleton = null;
		}

		void Update()
		{

		}
	}
}
