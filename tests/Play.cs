// Loads the example's scenes in a fresh player, as the example does; the engine is static, so tests run one at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static void Load(int scene)
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadScene(scene);
	}

	public static T Find<T>() where T : Object { return Object.FindObjectsOfType<T>()[0]; }

	public static void Tap(KeyCode key)
	{
		Host.Press(key);
		Host.Frames(1);
		Host.Release(key);
		Host.Frames(1);
	}
}
