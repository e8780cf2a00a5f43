using UnityEngine;
using Xunit;

// The game's own wrappers over the engine: its PlayerPrefs keeps the list of keys that save slots copy, and its
// Physics refuses clicks while an ad is shown (a level-up: the tutorial's end, DialogTests).
public class EngineWrapperTests : GameTest
{
	[Fact]
	public void PlayerPrefsWrapperKeepsEachKeyOnceAndReadsTheListBack()
	{
		// Setting the same key twice must leave one entry, holding the last value.
		global::PlayerPrefs.SetInt("brojKoina", 10);
		global::PlayerPrefs.SetInt("brojKoina", 20);
		global::PlayerPrefs.SetString("jezik", "Engleski");
		global::PlayerPrefs.SacuvajCeluListu();
		global::PlayerPrefs.Save();

		// Resetting onto the same data path keeps only what was saved, so the list has to come
		// back from disk.
		Host.Reset(dataPath);
		global::PlayerPrefs.UcitajListu();

		Assert.Equal(2, global::PlayerPrefs.listaItemaPrefs.Count);
		Assert.True(global::PlayerPrefs.ProveriKljuc("jezik"));
		Assert.Equal(20, global::PlayerPrefs.GetInt("brojKoina"));
		// The key was set by SetString and is read back with type 3.
		Assert.Equal(3, global::PlayerPrefs.listaItemaPrefs.Find(p => p.key == "jezik").tip);
	}

	[Fact]
	public void PhysicsWrapperRefusesClicksWhileAnAdIsShown()
	{
		Load(0);
		Host.LoadFirstScene(2);
		Host.Step(3);
		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.5f);
		// "prikazan" marks the ad as shown and "sklonjen" as removed. Clicks are refused only in
		// between.
		Host.Send("Komunikacija", "Prikazan_Chartboost", "prikazan");
		Host.Tap("SettingsDugme");
		Assert.False(Konstante.drawerActive);
		Host.Send("Komunikacija", "Prikazan_Chartboost", "sklonjen");
		Host.Tap("SettingsDugme");
		Assert.True(Konstante.drawerActive);
	}
}
