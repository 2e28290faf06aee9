// Stands in for the absent part of the sandbox package: the missions' keeper of the player's money.
using UnityEngine;

using RALNEVAN.OneClickWeaponCreator;

namespace RALNEVAN.OneClickMissionCreator
{
	public class MissionHandler : MonoBehaviour
	{
		public static MissionHandler Singleton = null;

		void Awake()
		{
			Singleton = this;
		}

		void OnDestroy()
		{
			if (Singleton == this)
			{
				Singleton = null;
			}
		}

		/// <summary>
		/// Adds to the saved cash the weapon shop spends.
		/// </summary>
		public void IncreasePlayerMoney(int money)
		{
			ConfigSaver.LoadIfNotExists();
			ConfigSaver.Singleton.parameters.actualTotalCash += money;
			ConfigSaver.Singleton.SaveConfig();
		}
	}
}
