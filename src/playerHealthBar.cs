/*
 * Drives a GUITexture health bar. Update picks, by scene, which control component and static flags
 * supply the hit count, the death state and the game mode, and OnGUI swaps the texture to match.
 * The bar is hidden when the mode is "GameOver" and shown again when it is "Idle".
 */
using UnityEngine;

public class playerHealthBar : MonoBehaviour
{
	public	Transform target;
	/// <summary>
	/// Four textures, indexed directly by the count read in Update.
	/// </summary>
	public	Texture[] healthbar = new Texture[4];
	private int counter;
	private bool skip;
	private bool playerDeath;
	private string gameOver;
	private GUITexture myGUITexture;
	private int levelID;
	// Use this for initialization
	void Start ()
	{
		// levelID keeps its default of 0 for any scene not listed here, so Update reads such
		// scenes through the endlessMode branch.
		if (Application.loadedLevelName.Equals ("endlessMode")) {
			levelID = 0;
		} else if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			levelID = 1;
		} else if (Application.loadedLevelName.Equals ("heavybikeGameNew")) {
			levelID = 2;
		} else if (Application.loadedLevelName.Equals ("knockout")) {
			levelID = 3;
		}
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (levelID == 1) {
			counter = target.transform.GetComponent<endlessTallguyControl> ().newCount;
			playerDeath = endlessTallguyControl.isdead;
			gameOver = endlessmodeGraphics.gameMode;
		} else if (levelID == 2) {
			counter = target.transform.GetComponent<endlessTallguyControl> ().newCount;
			playerDeath = tallguyControls.isdead;
			gameOver = endlessmodeGraphics.gameMode;
		} else if (levelID == 3) {
			counter = target.transform.GetComponent<endlessmodeControl> ().newCount;
			playerDeath = PlayerControl.isdead;
			gameOver = endlessmodeGraphics.gameMode;
		} else if (levelID == 0) {
			counter = target.transform.GetComponent<endlessmodeControl> ().newCount;
			skip = target.transform.GetComponent<endlessmodeControl> ().skipClicked;
			playerDeath = endlessmodeControl.isdead;
			gameOver = endlessmodeGraphics.gameMode;
		}

			

		// Any other mode string leaves the GUITexture's enabled state as it was.
		if (gameOver.Equals ("GameOver")) {
			GetComponent<GUITexture> ().enabled = false;
		} else if (gameOver.Equals ("Idle")) {
			GetComponent<GUITexture> ().enabled = true;
		}
	}

	void OnGUI ()
	{
		// Counts of 1 to 3 map straight to indices 1 to 3, and zero or below shows index 0. A
		// count above 3 leaves the previous texture in place. Once the player is dead, index 3 is
		// shown whatever the count.
		if (!playerDeath) {
			if (counter <= 0) {
				GetComponent<GUITexture>().texture = healthbar [0];
			} else if (counter == 1) {
				GetComponent<GUITexture>().texture = healthbar [1];
			} else if (counter == 2) {
				GetComponent<GUITexture>().texture = healthbar [2];
			} else if (counter == 3) {
				GetComponent<GUITexture>().texture = healthbar [3];
			}
		}else if (playerDeath) {
			GetComponent<GUITexture>().texture = healthbar [3];
		}

	}
}
