/*
 * Runs the throwing game's screen and end states: OnGUI draws the home button, target image, life
 * icons and a shoot button that launches a fruit tagged to match healthDan's collision check.
 * Update polls the healthCounter on health, copying its allBulbsActive into passLevel and setting
 * failLevel when lifeLine drops below zero. Once either state is set, OnGUI clears startGame,
 * which stops Update's polling and hides the shoot button, and shows a home or restart button
 * instead.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
[System.Serializable]
public class spawnFruit : MonoBehaviour {
	public Rigidbody fruit;
	public GameObject health;
	public string SceneName;
	public Texture TargetImage;
	public AudioClip throwSound;
	public AudioClip endSound;
	public AudioClip winningSound;
	public AudioClip winningMessage;
	public GameObject buttonMusic;
	private AudioSource gameMusic;
	public GUISkin customSkin;
	private GUIStyle homeButton;
	private GUIStyle restartButton;
	private GUIStyle shootButton;
	private bool failLevel;
	private bool passLevel;
	private bool showPhoto;
	public Texture2D[] lifeImage;
	/// <summary>
	/// Number of life icons drawn; a value below zero makes Update set failLevel.
	/// </summary>
	public int lifeLine = 6;
	private int score;
	private Rigidbody clone;
	public bool startGame = true;
	private bool restartButton00;
	private bool nextLevelButton;
	private bool collision;

	public spawnFruit () {
	}

	public virtual void Start () {

	}

	public virtual void resetGame () {
		Application.LoadLevel(SceneName);
	}

	public virtual void OnGUI () {
		GUI.skin = customSkin;
		homeButton = GUI.skin.GetStyle("home");
		restartButton = GUI.skin.GetStyle("restart");
		shootButton = GUI.skin.GetStyle("shoot");
		// Button sizes scale with screen height, for example 1080 pixels gives size 216 and
		// sizeArt 108.
		int size = Screen.height / 5;
		buttonMusic = GameObject.Find("music");
		int sizeArt = Screen.height / 10;
		if(GUI.Button(new Rect(Screen.width - size, 10, size, size), "", homeButton))
		{
			buttonMusic.audio.Play();
			Application.LoadLevel("Vuforia-2-AboutScreen");
		}
		if(startGame == true)
		{
			GUI.DrawTexture(new Rect(Screen.width/2 - 50, Screen.height/2 - 50, 100, 100), TargetImage, ScaleMode.ScaleToFit, true, 0);
			// Draws lifeLine icons in a row from the left edge, sizeArt apart, all using
			// lifeImage[0].
			for(int s=0; s<lifeLine;s++)
			{
				GUI.DrawTexture(new Rect((10 + (sizeArt) * s) , 10 ,sizeArt, sizeArt ), lifeImage[0]);
			}
			if(lifeLine >= 0)
			{
				if(GUI.Button(new Rect(Screen.width - size*1.5f, Screen.height - size*1.5f, size* 1.5f, size*1.5f), "", shootButton)) 
				{
					AudioSource.PlayClipAtPoint(throwSound, transform.position);
					// The clone starts at this transform with a forward velocity of 20 plus a 500
					// force along transform.forward.
					clone = (Rigidbody) Instantiate(fruit, transform.position, transform.rotation);
					clone.velocity = transform.TransformDirection( Vector3.forward * 20);
					clone.rigidbody.AddForce(transform.forward * 500);
					clone.gameObject.tag = "fruit";
					// Random.Range with equal integer bounds returns that bound, so every fruit is
					// destroyed 4 seconds after spawning.
					if(clone.gameObject != null) Destroy(clone.gameObject, Random.Range(4,4));
				}
			}
		}

		if(passLevel == true)
		{
			startGame = false;
			if(GUI.Button(new Rect(Screen.width/2 - size, Screen.height/2 - size, size *  2, size * 2), "", homeButton))
			{
				buttonMusic.audio.Play();
				Application.LoadLevel("Vuforia-2-AboutScreen");
			}

		}
		if(failLevel == true)
		{
			startGame = false;
			if(GUI.Button(new Rect(Screen.width/2 - size / 2, Screen.height/2 - size / 2, size, size), "", restartButton))
			{
				buttonMusic.audio.Play();
				resetGame();
			}
		}
	}

	public virtual void Update () {
		if(startGame == true)
		{
			if(lifeLine < 0)
			{
				AudioSource.PlayClipAtPoint(endSound, transform.position);
				failLevel = true;
			}
			// Reads the counter anew each frame; passLevel simply mirrors allBulbsActive until
			// OnGUI clears startGame.
			healthCounter counter = (healthCounter)health.GetComponent(typeof(healthCounter));
			passLevel = counter.allBulbsActive;
			if(passLevel == true)
			{
				AudioSource.PlayClipAtPoint(winningMessage, transform.position);
				AudioSource.PlayClipAtPoint(winningSound, transform.position);
			}
		}
	}
}
