// Stands in for the absent part of the sandbox package: the scene-wide mode flags.
namespace RALNEVAN.Basics
{
	public static class GenericSceneConfiguration
	{
		public static bool SHOP_MODE = false;
		public static bool PAUSE_MODE = false;
	}
}
