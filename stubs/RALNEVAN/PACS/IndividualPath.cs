// Stands in for the absent part of the sandbox package: a path that individuals walk along.
using System.Collections.Generic;

using UnityEngine;

namespace RALNEVAN.PACS
{
	public class IndividualPath : MonoBehaviour
	{
		public static List<IndividualPath> individualPathList = new List<IndividualPath>();

		/// <summary>
		/// Whether the renderers of the individuals on this path are shown.
		/// </summary>
		public bool characterRenderersEnabled = true;

		void Awake()
		{
			individualPathList.Add(this);
		}

		void OnDestroy()
		{
			individualPathList.Remove(this);
		}
	}
}
