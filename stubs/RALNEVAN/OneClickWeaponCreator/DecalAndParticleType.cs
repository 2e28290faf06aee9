// Stands in for the absent part of the sandbox package: what a hit on this object leaves (decal) and throws (particles).
using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class DecalAndParticleType : MonoBehaviour
	{
		public enum DecalType { normal, noDecal };
		public enum ParticleType { normal, metal };

		public DecalType decalType = DecalType.normal;
		public ParticleType particleType = ParticleType.normal;
	}
}
