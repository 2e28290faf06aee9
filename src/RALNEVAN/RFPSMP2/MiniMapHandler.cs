/*
 * Places minimap indicator images around a rotating map, using each tracked world object's
 * horizontal offset from the active camera. Indicators register themselves in indicatorList. Each
 * frame, Update asks every indicator to refresh, which calls back into UpdateIndicator here, and
 * then rotates the map rect by the camera's yaw. UpdateIndicator overwrites playerTransform with
 * that camera's transform, so the rotation uses the camera read during the indicator pass. Awake
 * must find a MinimapBase and an IndicatorsHandler among the children for the radius used in
 * scaling to be set.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using RALNEVAN.Basics;

namespace RALNEVAN.RFPSMP2
{
	public class MiniMapHandler : MonoBehaviour
	{

		private static MiniMapHandler singleton;

		/// <summary>
		/// Returns the cached instance, or searches the scene and caches a handler only when
		/// exactly one exists. With zero or several handlers it returns null and searches again on
		/// the next call.
		/// </summary>
		private static MiniMapHandler CreateIfNotExists()
		{
			if (!singleton)
			{
				MiniMapHandler[] handlerArray = FindObjectsOfType<MiniMapHandler>();
				if (handlerArray.Length == 1)
				{
					singleton = handlerArray[0];
				}
			}

			return singleton;
		}

		[HideInInspector]
		public List<MiniMapIndicator> indicatorList = new List<MiniMapIndicator>();

		[HideInInspector]
		public Transform playerTransform;

		/// <summary>
		/// World distance that maps onto the map edge; an indicator farther away than this is
		/// hidden.
		/// </summary>
		public float distanceFromPlayer = 3500.0f;

		public float maximunDistanceFromPlayer = 250.0f;

		private bool hideIfIsBeyondRadious = true;
		private float timeBeforeShowIndicatorsFirstTime;

		private RectTransform mapRect;
		private MinimapBase miniMapBase;
		private IndicatorsHandler indicatorsHandler;
		/// <summary>
		/// Half the shorter side of the MinimapBase rect, read once in Awake. It stays 0 if either
		/// child component is missing, which puts every indicator at the centre.
		/// </summary>
		private float actualRadious = 0;

		public void RemoveIndicator(MiniMapIndicator i)
		{
			this.indicatorList.Remove(i);
		}

		public static MiniMapHandler Singleton
		{
			get
			{
				return CreateIfNotExists();
			}
		}

		public MinimapBase GetMiniMapBase()
		{
			return this.miniMapBase;
		}

		public IndicatorsHandler IndicatorsHandler
		{
			get
			{
				return this.indicatorsHandler;
			}
		}

		void Awake()
		{
			this.mapRect = this.GetComponent<RectTransform>();
			this.miniMapBase = GetComponentInChildren<MinimapBase>();
			if (this.miniMapBase)
			{
				this.indicatorsHandler = GetComponentInChildren<IndicatorsHandler>();
				if (this.indicatorsHandler)
				{
					this.actualRadious = this.miniMapBase.GetMapRadius();
				}
				else
				{
					Debug.Log("WARNING: indicatorsHandler missing");
				}
			}
			else
			{
				Debug.Log("WARNING: miniMapBase missing");
			}
		}

		/// <summary>
		/// Measures on the XZ plane only, so height does not affect placement. Example: camera at
		/// (0,10,0) and object at (3,50,4) give 5.
		/// </summary>
		private float DistanceToPlayer(Vector3 other)
		{
			return Vector2.Distance(new Vector2(this.playerTransform.position.x, this.playerTransform.position.z), new Vector2(other.x, other.z));
		}

		public void UpdateIndicator(MiniMapIndicator actualIndicator)
		{
			Camera actualCamera = Camera.main;
			if(WeAreTheMainCamera.RealCamera)
			{
				actualCamera = WeAreTheMainCamera.RealCamera;
			}
			if(!actualCamera)
			{
				return;
			}
			// Reads the camera on every call, so the map follows whichever camera is current,
			// preferring WeAreTheMainCamera.RealCamera over Camera.main.
			this.playerTransform = actualCamera.transform;

			if (this.playerTransform)
			{
				if (actualIndicator.isActive)
				{
					float distanceToPlayer = DistanceToPlayer(actualIndicator.GetIndicatorPosition());

					if (distanceToPlayer > this.distanceFromPlayer)
					{
						if (this.hideIfIsBeyondRadious)
						{
							if (actualIndicator.IsIndicatorVisible())
							{
								actualIndicator.HideIndicator("hideIfIsBeyondRadious");
							}

							return;
						}
						else if (distanceToPlayer > this.maximunDistanceFromPlayer)
						{
							if (actualIndicator.IsIndicatorVisible())
							{
								actualIndicator.HideIndicator("distance > maximunDistanceFromPlayer");
							}

							return;
						}
						else
						{
							distanceToPlayer = this.maximunDistanceFromPlayer;
						}
					}

					if (!actualIndicator.IsIndicatorVisible())
					{
						actualIndicator.ShowIndicator();
					}

					Vector3 actualVector = actualIndicator.GetIndicatorPosition() - this.playerTransform.position;
					// World X maps to map X and world Z to map Y, and height is dropped. A zero
					// offset normalizes to the zero vector, which leaves the indicator at the
					// centre.
					Vector3 posicionIdeal = new Vector3(actualVector.x, actualVector.z, 0);

					posicionIdeal.Normalize();

					float innerRadious = actualIndicator.indicatorSize / 2f;

					// Subtracting half the image size keeps a full-distance indicator inside the
					// edge. Example: distanceFromPlayer 3500, radius 100, size 22 gives
					// innerRadious 11; an object 1750 away lands (1750/3500)*89 = 44.5 units from
					// the centre.
					float relatedDistance = ((distanceToPlayer / this.distanceFromPlayer) * (this.actualRadious - innerRadious));

					posicionIdeal *= relatedDistance;

					actualIndicator.SetIndicatorLocalPosition(posicionIdeal);
				}
				else if (actualIndicator.IsIndicatorVisible())
				{
					actualIndicator.HideIndicator("actualIndicator.isActive");
				}
			}
		}

		void Update()
		{
			// The counter starts at 0 and only decreases, so this pass runs from the first frame
			// onward.
			if (this.timeBeforeShowIndicatorsFirstTime <= 0)
			{
				for (int i = 0; i < indicatorList.Count; i++)
				{
					this.indicatorList[i].UpdateIndicator();
				}

				if (this.playerTransform)
				{
					// The map turns with the camera's yaw; each indicator then resets its own
					// world rotation so its sprite stays upright.
					this.mapRect.rotation = Quaternion.Euler(new Vector3(0, 0, this.playerTransform.eulerAngles.y));
				}
			}
			this.timeBeforeShowIndicatorsFirstTime -= Time.deltaTime;
		}
	}
}
