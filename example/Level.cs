/*
 * Loads the Level scene, seeds StaticVariables with the avatar URL and text, and builds the
 * TweetText and World objects; Main then steps 0.1 s frames, takes the outcome from the third
 * argument, loops until the scene turns to Loading, and prints the avatar cell and the final text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: builds the level's scene, as the loading scene leaves it, and plays the engine's loop.
/// </summary>
public static class Level {
	public static WorldManager Load(string avatarUrl, string text) {
		// Loading comes first because loading a scene clears every object and coroutine, so
		// anything built before it would be lost.
		SceneManager.LoadScene("Level");
		StaticVariables.aviURL = avatarUrl;
		StaticVariables.text = text;
		StaticVariables.playerFailed = StaticVariables.playerWon = StaticVariables.gameOver = false;
		GameObject tweetText = new GameObject("TweetText");
		tweetText.AddComponent<TextMesh>();
		tweetText.AddComponent<TextRenderer>();
		GameObject world = new GameObject("World");
		world.AddComponent<ShipBuilder>();
		WorldManager worldManager = world.AddComponent<WorldManager>();
		worldManager.tweetText = tweetText;
		return worldManager;
	}

	public static void Main(string[] args) {
		WorldManager worldManager = Load(args[0], args[1]);
		Engine.Frame(0.1f);
		StaticVariables.playerWon = args[2] == "won";
		StaticVariables.playerFailed = !StaticVariables.playerWon;
		while (SceneManager.GetActiveScene().name != "Loading") {
			Engine.Frame(0.1f);
		}
		Console.WriteLine(worldManager.aviTopRight.rect);
		Console.WriteLine(worldManager.tweetText.GetComponent<TextMesh>().text);
	}
}
