/*
 * Runs one round of throwing fruit. OnGUI draws the crosshair, one icon per remaining life and a
 * shoot button that spawns and launches fruit from the active camera. Update chooses that camera,
 * sets failLevel once lifeLine drops below zero, and copies passLevel from the healthCounter on
 * health. Either flag makes OnGUI clear startGame, which stops shooting and the Update checks and
 * shows a home or restart button.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
[System.Serializable]
public class GameLogic_script : MonoBehaviour
{
    public Rigidbody fruit;
    public GameObject health;
    public string SceneName;
    public Texture TargetImage;
    public AudioClip throwSound;
    public AudioClip endSound;
    public AudioClip winningSound;
    public AudioClip winningMessage;
    public GameObject buttonMusic;
    public Camera cameraPositionVR;
    public Camera cameraPositionAR;
    Camera cameraPosition;
    AudioSource gameMusic;
    public GUISkin customSkin;
    GUIStyle homeButton;
    GUIStyle shootButton;
    GUIStyle restartButton;
    bool failLevel = false;
    bool passLevel = false;
    bool showPhoto = false;
    public Texture2D[] lifeImage;
    /// <summary>
    /// Starts at 6. Icons are drawn only while the value is above zero, but shooting still works at
    /// 0, and failure comes at -1: the seventh wire hit fails the round.
    /// </summary>
    public int lifeLine = 6;
    int score = 0;
    Rigidbody clone;
    public bool startGame = true;
    bool restartButton00 = false;
    bool nextLevelButton = false;
    bool collision = false;
    // Use this for initialization
    void Start()
    {
    }
    public void resetGame()
    {
        // Reloading the scene rebuilds its objects, so lifeLine and the flags go back to their
        // scene values.
        Application.LoadLevel(SceneName);
    }

    void OnGUI()
    {
        GUI.skin = customSkin;
        homeButton = GUI.skin.GetStyle("home");
        restartButton = GUI.skin.GetStyle("restart");
        shootButton = GUI.skin.GetStyle("shoot");
        // Sizes scale with screen height: at 1080 pixels the buttons are 216 wide, the shoot
        // button is 324 square in the bottom-right corner, and life icons are 108 wide and drawn
        // 27 from the top.
        int buttonWidth = Screen.height / 5;
        buttonMusic = GameObject.Find("music");
        int lifeImageWidth = Screen.height / 10;
        int lifeImageTop = lifeImageWidth / 4;
        if (startGame == true)
        {
            // A 100 by 100 crosshair centred on the screen.
            GUI.DrawTexture(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 100, 100), TargetImage, ScaleMode.ScaleToFit, true, 0);
            for (int i = 0; i < lifeLine; i++)
                GUI.DrawTexture(new Rect(lifeImageWidth * i, lifeImageTop, lifeImageWidth, lifeImageWidth), lifeImage[0]);
            if (lifeLine >= 0 && GUI.Button(new Rect(Screen.width - buttonWidth * 1.5f, Screen.height - buttonWidth * 1.5f, buttonWidth * 1.5f, buttonWidth * 1.5f), string.Empty, shootButton))
            {
                AudioSource.PlayClipAtPoint(throwSound, cameraPosition.transform.position);
                // cameraPosition is set only in Update, so a press before Update has picked a
                // camera would throw.
                clone = (Rigidbody)Instantiate(fruit, cameraPosition.transform.position, cameraPosition.transform.rotation);
                // Sets a launch speed of 20 units per second along the camera's forward axis, then
                // adds a forward force on top of it.
                clone.velocity = cameraPosition.transform.TransformDirection(Vector3.forward * 20);
                clone.GetComponent<Rigidbody>().AddForce(cameraPosition.transform.forward * 500);
                clone.gameObject.tag = "fruit";
                // Both bounds of Random.Range are 4, so each fruit is removed 4 seconds after
                // launch if it was not destroyed sooner.
                if (clone.gameObject != null) Destroy(clone.gameObject, Random.Range(4, 4));
            }
        }
        if (passLevel == true)
        {
            // Clearing startGame hides the shoot controls on the next OnGUI pass and stops the
            // checks in Update.
            startGame = false;
            if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth, Screen.height / 2 - buttonWidth, buttonWidth * 2, buttonWidth * 2), string.Empty, homeButton))
            {
                buttonMusic.audio.Play();
                Application.LoadLevel("Vuforia-2-AboutScreen");
            }
        }
        if (failLevel == true)
        {
            startGame = false;
            if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height / 2 - buttonWidth / 2, buttonWidth, buttonWidth), string.Empty, restartButton))
            {
                buttonMusic.audio.Play();
                resetGame();
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (startGame == true)
        {
            // If no object is tagged VRCamera, FindWithTag returns null and reading .camera
            // throws.
            if (cameraPositionVR == null) cameraPositionVR = GameObject.FindWithTag("VRCamera").camera;
            // When both are set and active, the AR check below overrides the VR camera.
            if (cameraPositionVR.active == true)
                cameraPosition = cameraPositionVR;
            else if (cameraPositionAR == null) cameraPositionAR = GameObject.FindWithTag("ARCamera").camera;
            // Because of the else above, the AR camera is looked up only while the VR camera is
            // inactive. When it is still unset, an active VR camera is used.
            if (cameraPositionAR != null && cameraPositionAR.active == true)
                cameraPosition = cameraPositionAR;
            if (lifeLine < 0)
            {
                // Plays once: after failLevel is set, OnGUI clears startGame and this block stops
                // running.
                AudioSource.PlayClipAtPoint(endSound, cameraPosition.transform.position);
                failLevel = true;
            }
            healthCounter count = (healthCounter)health.GetComponent(typeof(healthCounter));
            // Copied every frame, so the round passes as soon as healthCounter reports all bulbs
            // active.
            passLevel = count.allBulbsActive;
            if (passLevel == true)
            {
                AudioSource.PlayClipAtPoint(winningMessage, cameraPosition.transform.position);
                AudioSource.PlayClipAtPoint(winningSound, cameraPosition.transform.position);
            }
        }
    }
}
