// Stands in for the absent part of the sandbox package: the handler of the pedestrians (individuals) under it.
using System.Collections.Generic;

using UnityEngine;

namespace RALNEVAN.PACS
{
	public class IndividualHandler : MonoBehaviour
	{
		public static IndividualHandler Singleton = null;

		/// <summary>
		/// The individuals of every handler in the scene.
		/// </summary>
		public static List<GenericIndividual> GenericIndividualList = new List<GenericIndividual>();

		/// <summary>
		/// The individuals this handler handles: those under it when it wakes.
		/// </summary>
		[HideInInspector]
		public List<GenericIndividual> genericObjectList = new List<GenericIndividual>();

		public float scaryRadious = 10.0f;

		public bool showRenderersOnStarting = true;

		void Awake()
		{
			Singleton = this;

			GenericIndividualList.RemoveAll(i => !i);
			foreach (GenericIndividual individual in this.GetComponentsInChildren<GenericIndividual>(true))
			{
				individual.individualHandler = this;
				this.genericObjectList.Add(individual);
				GenericIndividualList.Add(individual);
			}

			this.AwakeExtended();
		}

		void Start()
		{
			if (!this.showRenderersOnStarting)
			{
				HideAllRenderers();
			}
		}

		void Update()
		{
			this.UpdateExtended();
		}

		void OnDestroy()
		{
			if (Singleton == this)
			{
				Singleton = null;
			}
			GenericIndividualList.RemoveAll(i => this.genericObjectList.Contains(i));
		}

		protected virtual void AwakeExtended()
		{
		}

		protected virtual void UpdateExtended()
		{
		}

		/// <summary>
		/// Called when one of its individuals dies.
		/// </summary>
		public virtual void NewIndividualKilling(GameObject actualIndividual, string hudName)
		{
		}

		public static void ShowAllRenderers()
		{
			SetRenderers(null, true);
		}

		public static void HideAllRenderers()
		{
			SetRenderers(null, false);
		}

		public static void ShowAllRenderersByPathName(string pathName)
		{
			SetRenderers(pathName, true);
		}

		public static void HideAllRenderersByPathName(string pathName)
		{
			SetRenderers(pathName, false);
		}

		/// <summary>
		/// Switches the renderers of the individuals on the named path (every path when null) and
		/// that path's flag.
		/// </summary>
		private static void SetRenderers(string pathName, bool show)
		{
			foreach (IndividualPath path in IndividualPath.individualPathList)
			{
				if (path && (pathName == null || path.name == pathName))
				{
					path.characterRenderersEnabled = show;
				}
			}

			foreach (GenericIndividual individual in GenericIndividualList)
			{
				if (!individual)
				{
					continue;
				}
				IndividualPath path = individual.GetIndividualPath();
				if (pathName == null || (path && path.name == pathName))
				{
					foreach (Renderer r in individual.GetComponentsInChildren<Renderer>(true))
					{
						r.enabled = show;
					}
				}
			}
		}
	}
}
