/*
 * Each frame, when SceneConnector exists and PlayTheGameButton is pressed that frame, asks
 * SceneConnector to go to level index 2.
 */
using UnityEngine;

using RALNEVAN.SMS;
using RALNEVAN.Basics;
using RALNEVAN.Generic;

using RALNEVAN.SpecialInput;
using RALNEVAN.RFPSMP2;

using RALNEVAN.OneClickMissionCreator;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.PACS;

namespace RALNEVAN.SandboxMegaSystem
{
	public class SimpleMenuHandler : MonoBehaviour
	{
		void Update()
		{
			if(SceneConnector.Singleton && RALNEVANCrossPlatformInputManager.GetButtonDown("PlayTheGameButton"))
			{
				SceneConnector.Singleton.GoToLevelByIndex(2);
			}
		}
	}
}
