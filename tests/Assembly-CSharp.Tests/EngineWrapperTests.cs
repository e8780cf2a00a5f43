using UnityEngine;
using Xunit;

// The game's own wrappers over the engine: its PlayerPrefs keeps the list of keys that save slots copy, and its
// Physics refuses clicks while an ad or a level-up is shown.
public class EngineWrapperTests : GameTest
{
	[Fact]
	public void PlayerPrefsWrapperKeepsEachKeyOnceAndReadsTheListBack()
	{
		global::PlayerPrefs.SetInt("brojKoina", 10);
		global::PlayerPrefs.SetInt("brojKoina", 20);
		global::PlayerPrefs.SetString("jezik", "Engleski");
		global::PlayerPrefs.SacuvajCeluListu();
		global::PlayerPrefs.Save();

		Host.Reset(dataPath);
		global::PlayerPrefs.UcitajListu();

		Assert.Equal(2, global::PlayerPrefs.listaItemaPrefs.Count);
		Assert.True(global::PlayerPrefs.ProveriKljuc("jezik"));
		Assert.Equal(20, global::PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(3, global::PlayerPrefs.listaItemaPrefs.Find(p => p.key == "jezik").tip);
	}

	[Fact]
	public void PhysicsWrapperRefusesClicksWhileAnAdOrLevelUpIsShown()
	{
		var pet = new GameObject("Avatar");
		pet.AddComponent<BoxCollider>();
		Host.PointAt(pet);
		Ray ray = Camera.main == null ? new Ray(Vector3.zero, Vector3.forward) : Camera.main.ScreenPointToRay(Input.mousePosition);

		Assert.True(global::Physics.Raycast(ray, out RaycastHit hit));
		Assert.Equal("Avatar", hit.transform.name);

		Konstante.levelUpAktivan = true;
		Assert.False(global::Physics.Raycast(ray, out hit));
		Konstante.levelUpAktivan = false;
		Konstante.Chartboost = true;
		Assert.False(global::Physics.Raycast(ray, out hit, 100f));
	}
}
