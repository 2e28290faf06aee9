// Stands in for the absent part of the sandbox package: the saved configuration (the player's cash), kept in PlayerPrefs between launches.
using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class ConfigSaver
	{
		public class Parameters
		{
			public int actualTotalCash = 0;
		}

		private const string CASH_KEY = "RALNEVAN_actualTotalCash";

		public static ConfigSaver Singleton = null;

		public Parameters parameters = new Parameters();

		/// <summary>
		/// Loads the saved configuration the first time; later calls keep the loaded one.
		/// </summary>
		public static void LoadIfNotExists()
		{
			if (Singleton == null)
			{
				Singleton = new ConfigSaver();
				Singleton.parameters.actualTotalCash = PlayerPrefs.GetInt(CASH_KEY, 0);
			}
		}

		public void SaveConfig()
		{
			PlayerPrefs.SetInt(CASH_KEY, this.parameters.actualTotalCash);
		}
	}
}
