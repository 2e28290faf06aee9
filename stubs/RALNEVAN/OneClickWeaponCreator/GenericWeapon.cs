// Stands in for the absent part of the sandbox package: a weapon as the shop shows and sells it.
namespace RALNEVAN.OneClickWeaponCreator
{
	public class GenericWeapon : GenericWeaponBase
	{
		public string weaponName = "WEAPON";
		public int MaxBullets = 30;
		public float Dispersion = 0.1f;
		public float ShootSpeed = 0.2f;
		public int ActualBullets = 0;
		public int price = 100;

		public float Damage
		{
			get { return this.damage; }
			set { this.damage = value; }
		}
	}
}
