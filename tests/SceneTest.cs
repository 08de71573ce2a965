using System;
using System.IO;
using UnityEngine;
using Xunit;

// The code keeps static state (PlayerPrefs, static events), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new scene, the one that the start builds, with nothing saved, and reads the log.
public abstract class SceneTest : IDisposable
{
	protected readonly Scene scene;
	protected readonly StringWriter log = new StringWriter();
	private readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Constants.isPaid = false;
		Console.SetOut(log);
		scene = new Scene();
	}

	// The store of this scene stops following the billing and popup events, as it does when its object goes.
	public void Dispose()
	{
		scene.store.DisableStore();
		scene.store.gameObject.active = false;
		Console.SetOut(console);
	}

	protected static int Saved(PlayerPrefsKeys key)
	{
		return GameFlowController.LoadData(key.ToString());
	}

	protected static void Save(PlayerPrefsKeys key, int value)
	{
		GameFlowController.SaveData(key.ToString(), value);
	}

	protected string Popup
	{
		get { return scene.popup.gameObject.active ? scene.popup.label.Text : null; }
	}

	protected bool Shown(string name)
	{
		return scene.objects[name].active;
	}
}
