/*
 * Extends the shared Basics defines class with a static version string for the SMS namespace.
 */
using UnityEngine;
using RALNEVAN.SpecialInput;
using RALNEVAN.Basics;
using RALNEVAN.RFPSMP2;
using RALNEVAN.OneClickMissionCreator;
using RALNEVAN.OneClickWeaponCreator;
using UnityEngine.UI;
using RALNEVAN.Generic;

namespace RALNEVAN.SMS
{
	public class BasicDefines : RALNEVAN.Basics.BasicDefines
	{
		public static string VERSION = "1.0.6.2";
	}
}
