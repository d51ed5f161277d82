/*
 * Xunit tests that load the level with a local avatar file and step the engine by 1/16 s frames,
 * checking the boss, the avatar cut and that only the first ending set counts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Plays the level in exact frames of 1/16 s.
/// </summary>
public class LevelTests {
	static readonly string Avatar = "file://" + AppContext.BaseDirectory + "tests/avatar.png";

	[Fact]
	public void StartBuildsBossAndCutsAvatar() {
		WorldManager world = Level.Load(Avatar, "Hello");
		Assert.Equal("Boss 0", Assert.Single(GameObject.FindGameObjectsWithTag("BossTag")).name);
		Engine.Frame(0.0625f);
		Assert.True(world.loadedAvi);
		Assert.Equal(new Rect(50, 50, 25, 25), world.aviTopRight.rect);
		// The image's top right cell starts at (50, 50) on the diagonal.
		for (int i = 25; i < 75; i++) {
			// Index i * 76 equals i * 75 + i, pixel (i, i) of a texture 75 wide, so the loop walks
			// the diagonal from 25 to 74.
			Assert.Equal(i >= 50, world.aviFull.texture.GetPixels32()[i * 76].Equals(new Color32(200, 0, 50, 255)));
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FirstEndingIsTheOnlyOne(bool won) {
		WorldManager world = Level.Load(Avatar, "Hello");
		new GameObject("Bullet").tag = "EnemyBulletTag";
		StaticVariables.playerWon = won;
		StaticVariables.playerFailed = !won;
		Engine.Frame(0.0625f);
		// Raising both flags after the first frame checks that a later outcome cannot replace the
		// one already taken.
		StaticVariables.playerWon = StaticVariables.playerFailed = true;
		for (int frame = 1; frame < 80; frame++) {
			Engine.Frame(0.0625f);
		}
		Assert.Equal(won ? 0 : 1, GameObject.FindGameObjectsWithTag("EnemyBulletTag").Length);
		// Frame 0 plus 79 more make 80 frames, exactly 5 s, and the scene is still Level.
		Assert.Equal("Level", SceneManager.GetActiveScene().name);
		// The 81st frame, at 5.0625 s, is the first to switch to Loading.
		Engine.Frame(0.0625f);
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
		Assert.EndsWith(won ? "defeated the tweet!" : "Detweeted.", world.tweetText.GetComponent<TextMesh>().text);
	}
}
