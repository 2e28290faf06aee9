/*
 * Streams a prefab in and out around this object according to camera distance, and registers with
 * SubSceneHandler in Start. Update runs a three-state machine. Within loadingDistance it starts
 * Resources.LoadAsync with the prefab's name. Once the request reports done, it instantiates
 * subScenePrefab as a child. At or beyond that distance it destroys the instance and starts over.
 */
using UnityEngine;

using RALNEVAN.SMS;
using RALNEVAN.Basics;
using RALNEVAN.Generic;

using RALNEVAN.SpecialInput;
using RALNEVAN.RFPSMP2;

using RALNEVAN.OneClickMissionCreator;
using RALNEVAN.PACS;

namespace RALNEVAN.SandboxMegaSystem
{
	public class SubScene : MonoBehaviour
	{
		public GameObject subScenePrefab;
		private GameObject lastInstacie;
		public float loadingDistance = 500;

		private LoadingState loadingState;
		private enum LoadingState { notLoaded, loading, loaded};
		private ResourceRequest lastResourceRequest;

		void Awake()
		{
			// Two calls let an object that starts in range go from notLoaded to loading, and to
			// loaded if the request already reports done, before its first frame. A main camera
			// must exist during Awake.
			this.Update();
			this.Update();
		}

		void Start()
		{
			SubSceneHandler.Singleton.subSceneList.Add(this);
		}
			

		void Update()
		{
			float dis = Vector3.Distance(this.transform.position, Camera.main.transform.position);

			switch (this.loadingState)
			{
				case LoadingState.notLoaded:
					if(dis < this.loadingDistance)
					{
						// The instance is later created from the subScenePrefab reference itself;
						// the request's isDone only decides when.
						this.lastResourceRequest = Resources.LoadAsync(subScenePrefab.name);
						this.loadingState = LoadingState.loading;
					}
					break;

				case LoadingState.loading:

					if (this.lastResourceRequest.isDone)
					{
						this.lastInstacie = Instantiate(subScenePrefab, this.transform.position, this.transform.rotation);
						this.lastInstacie.name = subScenePrefab.name;
						this.lastInstacie.transform.parent = this.transform;
						this.loadingState = LoadingState.loaded;
					}

					break;

				case LoadingState.loaded:

					// Loading uses a strict < and unloading uses >=, so at exactly loadingDistance
					// a loaded subscene is removed.
					if (Vector3.Distance(this.transform.position, Camera.main.transform.position) >= this.loadingDistance)
					{
						Destroy(this.lastInstacie);
						this.lastResourceRequest = null;
						// Resetting the state lets a camera that comes back into range load the
						// subscene again.
						this.loadingState = LoadingState.notLoaded;
					}

					break;
			}
		}
	}
}
