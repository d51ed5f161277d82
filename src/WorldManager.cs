/*
 * Drives one battle from the shared StaticVariables state. Awake logs the loaded tweet fields and
 * finds the ShipBuilder on this object. Start sets up the scene, then downloads the avatar and
 * slices it into nine sprites. Update watches the shared win and fail flags and ends the game only
 * once. A failure shows its message, a win first removes enemy bullets, and both reload the
 * "Loading" scene after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Twitter;

public class WorldManager : MonoBehaviour {
	/// <summary>
	/// These are assigned only in LoadAvatar, so they stay null until loadedAvi is true.
	/// </summary>
	[HideInInspector]
	public Sprite aviBotLeft, aviBotMid, aviBotRight, aviMidLeft, aviMidMid, aviMidRight, aviTopLeft, aviTopMid, aviTopRight, aviFull;
	public GameObject tweetText;
    public bool loadedAvi = false;

    [SerializeField]
    public string url = "https://avatars.example/profile_images/default_avatar.jpg";
    private ShipBuilder bossScript;

    void Awake() {
        Debug.Log("We loaded with: "
            + StaticVariables.text + " and "
            + StaticVariables.createdDayOfWeek + " and "
            + StaticVariables.retweetCount + " and "
            + StaticVariables.hashtagCount + " and "
            + StaticVariables.tweetID);
        // This is fetched here because Unity runs Awake before Start, where bossScript is first
        // used.
        bossScript = gameObject.GetComponent<ShipBuilder>();
    }

    IEnumerator LoadAvatar() {
        using WWW www = new WWW(StaticVariables.aviURL);
        // The coroutine suspends here until the download finishes.
        yield return www;
        Texture2D Texture = www.texture;
        TextureScale.Point(Texture, 75, 75);
        aviFull = Sprite.Create(Texture, new Rect(0, 0, Texture.width, Texture.height), new Vector2(0.5f, 0.5f), 100);
        // Sprite rects use texture pixels with the origin at bottom-left, so y = 0 is the bottom
        // row.
        aviBotLeft = Sprite.Create(Texture, new Rect(0, 0, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        aviMidLeft = Sprite.Create(Texture, new Rect(0, Texture.height / 3, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        // Integer division happens before the multiply: a 75-pixel height gives 75 / 3 * 2 = 50.
        aviTopLeft = Sprite.Create(Texture, new Rect(0, Texture.height / 3 * 2, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        aviBotMid = Sprite.Create(Texture, new Rect(Texture.width / 3, 0, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        aviMidMid = Sprite.Create(Texture, new Rect(Texture.width / 3, Texture.height / 3, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        aviTopMid = Sprite.Create(Texture, new Rect(Texture.width / 3, Texture.height / 3 * 2, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        aviBotRight = Sprite.Create(Texture, new Rect(Texture.width / 3 * 2, 0, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        aviMidRight = Sprite.Create(Texture, new Rect(Texture.width / 3 * 2, Texture.height / 3, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        aviTopRight = Sprite.Create(Texture, new Rect(Texture.width / 3 * 2, Texture.height / 3 * 2, Texture.width / 3, Texture.height / 3), new Vector2(0.5f, 0.5f), 100);
        // This is set last, so once it is true all ten sprites are assigned.
        loadedAvi = true;
    }

    void Start() {
        bossScript.SetupScene(0);
        StartCoroutine(LoadAvatar());
    }

	void Update () {
		// gameOver is set before the coroutine starts, so later frames skip this block.
		if (StaticVariables.playerFailed && !StaticVariables.gameOver) {
			StaticVariables.gameOver = true;
			tweetText.GetComponent<TextRenderer>().RemoteAnimateText("You were defeated. Detweeted.");
			StartCoroutine(GameOver());
		}
		// If both flags turn true in one frame, the failure branch sets gameOver first and this
		// branch is skipped.
		if (StaticVariables.playerWon && !StaticVariables.gameOver) {
			GameObject[] Bullets = GameObject.FindGameObjectsWithTag("EnemyBulletTag");
			foreach (GameObject Bullet in Bullets) {
				Destroy(Bullet);
			}
			StaticVariables.gameOver = true;
			tweetText.GetComponent<TextRenderer>().RemoteAnimateText("CONGRATULATIONS! You've defeated the tweet!");
			StartCoroutine(GameOver());
		}
	}

	IEnumerator GameOver() {
		//Wait around, then end game
		yield return new WaitForSeconds(5);
		SceneManager.LoadScene("Loading");
	}
}
