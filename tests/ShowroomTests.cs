using UnityEngine;
using Xunit;

public class ShowroomTests
{
	[Fact]
	public void NextFadesTheSavedBodyColourOntoTheSecondVehicle()
	{
		Play.Load(0);
		Manager manager = Play.Find<Manager>();
		manager.Next();
		Host.Frames(60);
		manager.carColor(3);
		Host.Frames(900);
		Assert.True(manager.objects[1].activeSelf);
		Assert.False(manager.objects[0].activeSelf);
		Assert.Equal("FFAE00", ColorUtility.ToHtmlStringRGB(manager.car_materials[4].color));
		Assert.Empty(Host.Errors);
	}
}
