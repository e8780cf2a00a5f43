// The scenes of the build, as their scene files would hold them: the named objects that the scripts look up,
// hit or use, with the components and values those scripts read. Each builder runs when its scene loads.
// The main scene (2, and 18 with the big pet) is built by MainScene() in Scene2.cs; each area of the game adds
// its own objects to it in its own file (Scene2.<Area>.cs) by implementing one of the parts below.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// If no file implements a partial method, C# drops the method and its calls. Its scenes or
	/// objects are then simply not built, and no error is raised.
	/// </summary>
	public static void RegisterAll()
	{
		RegisterStart();
		RegisterStickers();
		RegisterMiniGames();
	}

	// Scenes 0, 1, 2, 18, 13 and the loaders 16, 17, 19 (Scene0.cs, Scene1.cs, Scene2.cs, Scene13.cs).
	static partial void RegisterStart();
	// Scene 11, the sticker album (Scene11.cs).
	static partial void RegisterStickers();
	// Scenes 4, 7 and 9, the mini-games (SceneMiniGames.cs).
	static partial void RegisterMiniGames();

	// Parts of the main scene, called by MainScene() after its own objects, inside the same Host.Build.
	static partial void PetRooms();          // Scene2.Pet.cs: the rooms, the pet and its needs
	static partial void DecorAndDressUp();   // Scene2.Decor.cs: decoration, dress-up, level-up
	static partial void EconomyScreens();    // Scene2.Economy.cs: shop, chests, rewards, wheel, potions, codes
	static partial void MiniGamesMenu();     // Scene2.MiniGames.cs: the mini-games menu and too-tired dialog
	static partial void DialogsAndSettings();// Scene2.Dialogs.cs: dialogs, settings, age, Facebook, ads
	static partial void StickersEntry();     // Scene2.Stickers.cs: the stickers button and badge

	// Scene 13, the tutorial: its rooms and steps (Scene13.Tutorial.cs), called by the scene-13 builder.
	static partial void TutorialParts();

	// Calls the parts in a fixed order (MainScene() calls this).
	static void MainSceneParts()
	{
		// The parts run in this order inside one build. A part can only find objects made by
		// MainScene() or by the parts before it.
		PetRooms();
		DecorAndDressUp();
		EconomyScreens();
		MiniGamesMenu();
		DialogsAndSettings();
		StickersEntry();
	}
}
