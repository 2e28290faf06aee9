// Stands in for the absent part of the sandbox package: the pedestrian kind of individual.
namespace RALNEVAN.PACS
{
	public class PedestrianIndividual : GenericIndividual
	{
	}
}
