/*
 * Gathers path names, taken from linked path objects and from plain strings, into one private list
 * at Start. It also switches character renderers through IndividualHandler, either for all paths
 * according to its starting setting or for one path found by name.
 */
using System.Collections.Generic;
using UnityEngine;


namespace RALNEVAN.PACS
{
	public class IndividualRendererHandler : MonoBehaviour
    {
        public List<IndividualPath> individualPathList = new List<IndividualPath>();
        public List<string> individualPathNameList = new List<string>();
		private List<string> finalIndividualPathNameList = new List<string>();


		void Start()
		{
			for(int a = 0; a < individualPathList.Count; a++)
			{
				finalIndividualPathNameList.Add(individualPathList[a].gameObject.name);
			}

			for(int a = 0; a < individualPathNameList.Count; a++)
			{
				finalIndividualPathNameList.Add(individualPathNameList[a]);
			}
		}

		void ChangeRenderers()
		{
			if(IndividualHandler.Singleton.showRenderersOnStarting == true)
			{
				IndividualHandler.ShowAllRenderers();
			}
			else
			{
				IndividualHandler.HideAllRenderers();
			}
		}

        void ChangePathRendererByName(string n)
        {
            IndividualPath aux_individualPath = null;

            // The loop never breaks, so if several paths share a name, the last match wins.
            for(int a=0; a<IndividualPath.individualPathList.Count;a++)
            {
                if (IndividualPath.individualPathList[a].gameObject.name.Equals(n))
                {
                    aux_individualPath = IndividualPath.individualPathList[a];
                }
            }

            // Unity object test: this is false when nothing matched or the match was destroyed, so
            // an unknown name changes nothing.
            if(aux_individualPath)
            {
                // Acts as a toggle on the matched path's current renderer state.
                if (aux_individualPath.characterRenderersEnabled == false)
                {
                    IndividualHandler.ShowAllRenderersByPathName(n);
                }
                else
                {
                    IndividualHandler.HideAllRenderersByPathName(n);
                }
            }
        }

		void Update()
		{
			if(!IndividualHandler.Singleton) { return; }
		}

	}
	
}
