// Stands in for the absent part of the sandbox package: the way between the menu and the levels.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class SceneConnector : MonoBehaviour
	{
		public static SceneConnector Singleton = null;

		public int menuSceneIndex = 1;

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

		public void GoToMenu()
		{
			this.GoToLevelByIndex(this.menuSceneIndex);
		}

		public void GoToLevelByIndex(int index)
		{
			SceneManager.LoadSceneAsync(index);
		}
	}
}
