using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and builds what it needs, as the host does.
/// </summary>
public abstract class Scene
{
	public const float frame = 1 / 30f;

	protected Scene()
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.parent == null) UnityEngine.Object.Destroy(t.gameObject);
	}

	public static T Add<T>(float x = 0) where T : Obj
	{
		T ret = new GameObject(typeof(T).Name).AddComponent<T>();
		ret.x = x;
		return ret;
	}

	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += frame) Host.Frame(frame);
	}

	/// <summary>
	/// The game scene of the host.
	/// </summary>
	public static void Game()
	{
		Obj.Load<Minimap>("Prefabs/UI/Minimap");
		foreach (Type type in new[] { typeof(Stage), typeof(Player), typeof(Inventory), typeof(Equipment), typeof(ItemManager), typeof(PlayerController), typeof(Quickbar), typeof(Stock), typeof(FlowerpotBox) })
			new GameObject(type.Name).AddComponent(type);
		Host.Frame(frame);
	}
}
