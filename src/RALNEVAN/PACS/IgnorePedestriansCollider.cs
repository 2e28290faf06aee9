/*
 * Marker component holding one public flag, enabled by default.
 */
using UnityEngine;
  
namespace RALNEVAN.PACS
{
	public class IgnorePedestriansCollider : MonoBehaviour
    {
		
        public bool ignoreEnabled = true;
    }
}
