/*
 * A component with an empty Start, so attaching it has no effect of its own.
 */
using UnityEngine;

using RALNEVAN.Basics;
using RALNEVAN.Generic;

using RALNEVAN.SpecialInput;
using RALNEVAN.RFPSMP2;

using RALNEVAN.OneClickMissionCreator;
using RALNEVAN.PACS;

namespace RALNEVAN.SandboxMegaSystem
{
	public class SandboxTerrainAdapter : MonoBehaviour
	{
		void Start()
		{
			
		}
	}
}
