// Stands in for the absent part of the sandbox package: the car kind of traffic vehicle.
namespace RALNEVAN.FTS
{
	public class CarTrafficVehicle : GenericTrafficVehicle
	{
	}
}
