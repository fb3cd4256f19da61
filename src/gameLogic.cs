/*
 * Runs a lamp-lighting game on a machine model: trigger contacts with named lamp objects switch
 * lamps on, and contacts with the machine body cost lives. Start looks up the machine and the
 * fourteen lamps and gives each lamp animation its own layer. OnTriggerEnter then sets one flag
 * per lamp, plays sounds and animations, and checks for a win. Update repaints each flagged lamp
 * with its lit material every frame. resetGame clears the flags, restores lives and repaints the
 * lamps dark. OnGUI draws a home button, a win-only play button and a quit key. Start must run
 * before any trigger or reset, since those steps use the objects it finds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]	
public class gameLogic : MonoBehaviour
{
		public AudioClip	impactLamp;
		public AudioClip	impactMachine;
		/// <summary>
		/// endSound plays when lives run out; winningMessage plays first on a win and winningSound
		/// one second later.
		/// </summary>
		public	AudioClip	endSound;
		public	AudioClip	winningSound;
		public	AudioClip	winningMessage;
		
		public	GameObject	buttonMusic;
		
		/// <summary>
		/// Although this field is public, Start overwrites it with the scene object found by name,
		/// so an Inspector value does not survive.
		/// </summary>
		public	GameObject	machine;
		
		/// <summary>
		/// The plain materials are the lit look applied by Update; the 01 variants are the dark
		/// look applied by resetGame.
		/// </summary>
		public	Material	materialGender;
		public	Material	materialGender01;
		public	Material	materialPolarity;
		public	Material	materialPolarity01;
		public	Material	materialRhythm;
		public	Material	materialRhythm01;
		
		public	GUISkin 	customSkin;
		/// <summary>
		/// Both styles are fetched again from customSkin on every OnGUI call, so they never hold a
		/// stale skin.
		/// </summary>
		private GUIStyle 	homeButton;
		private GUIStyle 	playButton;
		
		/// <summary>
		/// Starts at 3 and drops by one per machine-body hit; play continues while it is zero or
		/// more. With 3 lives the fourth body hit takes it to -1, which triggers the game-over
		/// reset.
		/// </summary>
		int lifeLine = 3;		
		
		//machine lamp objects
		private	GameObject		lamp04Gender;
		private	GameObject		lamp05Gender;
		private	GameObject		lamp06Gender;
		private	GameObject		lamp07Gender;
		private	GameObject		lamp08Polarity;
		private	GameObject		lamp09Polarity;
		private	GameObject		lamp10Polarity;
		private	GameObject		lamp11Polarity;
		private	GameObject		lamp12Polarity;
		private	GameObject		lamp13Polarity;
		private	GameObject		lamp14Rhythm;
		private	GameObject		lamp15Rhythm;
		private	GameObject		lamp16Rhythm;
		private	GameObject		lamp17Rhythm;
		
		//switch of lamps
		private	bool	lamp04GenderSwitchON;
		private	bool	lamp05GenderSwitchON;
		private	bool	lamp06GenderSwitchON;
		private	bool	lamp07GenderSwitchON;
		private	bool	lamp08PolaritySwitchON;
		private	bool	lamp09PolaritySwitchON;
		private	bool	lamp10PolaritySwitchON;
		private	bool	lamp11PolaritySwitchON;
		private	bool	lamp12PolaritySwitchON;
		private	bool	lamp13PolaritySwitchON;
		private	bool	lamp14RhythmSwitchON;
		private	bool	lamp15RhythmSwitchON;
		private	bool	lamp16RhythmSwitchON;
		private	bool	lamp17RhythmSwitchON;
		
		/// <summary>
		/// Set once all fourteen flags are true; it shows the play button and stops the win
		/// sequence from running a second time.
		/// </summary>
		private bool	win;
		
	// Use this for initialization
    public virtual void Start()
    {
		//animation objects
		machine			= GameObject.Find("hermaton20");
		
		//animation layers
		machine.animation["lamp04Gender"].layer 	= 1;
		machine.animation["lamp05Gender"].layer 	= 2;
		machine.animation["lamp06Gender"].layer 	= 3;
		machine.animation["lamp07Gender"].layer 	= 4;
		machine.animation["lamp08Polarity"].layer 	= 5;
		machine.animation["lamp09Polarity"].layer 	= 6;
		machine.animation["lamp10Polarity"].layer 	= 7;
		machine.animation["lamp11Polarity"].layer 	= 8;
		machine.animation["lamp12Polarity"].layer 	= 9;
		machine.animation["lamp13Polarity"].layer 	= 10;
		machine.animation["lamp14Rhythm"].layer 	= 11;
		machine.animation["lamp15Rhythm"].layer 	= 12;
		machine.animation["lamp16Rhythm"].layer 	= 13;
		machine.animation["lamp17Rhythm"].layer 	= 14;
		
		//machine lamp objects
		lamp04Gender 						= GameObject.Find("lamp04Gender");
		lamp05Gender 						= GameObject.Find("lamp05Gender");
		lamp06Gender 						= GameObject.Find("lamp06Gender");
		lamp07Gender 						= GameObject.Find("lamp07Gender");
		lamp08Polarity 						= GameObject.Find("lamp08Polarity");
		lamp09Polarity 						= GameObject.Find("lamp09Polarity");
		lamp10Polarity 						= GameObject.Find("lamp10Polarity");
		lamp11Polarity 						= GameObject.Find("lamp11Polarity");
		lamp12Polarity 						= GameObject.Find("lamp12Polarity");
		lamp13Polarity 						= GameObject.Find("lamp13Polarity");
		lamp14Rhythm							= GameObject.Find("lamp14Rhythm");
		lamp15Rhythm 						= GameObject.Find("lamp15Rhythm");
		lamp16Rhythm 						= GameObject.Find("lamp16Rhythm");
		lamp17Rhythm 						= GameObject.Find("lamp17Rhythm");
    }
	
	/// <summary>
	/// OnGUI can run several times per frame, so the skin and both styles are set again before any
	/// button is drawn.
	/// </summary>
	public virtual void OnGUI()
	{	
		GUI.skin 		= customSkin;
		homeButton			= GUI.skin.GetStyle("home");
		playButton			= GUI.skin.GetStyle("play");
		
		// The button size scales with screen height; on a 1080-pixel-high screen it is 216, giving
		// a 216 by 216 home button 10 pixels from the top-left corner.
		int buttonSize 		= Screen.height / 5;
		
		//normal button
		if(GUI.Button(new Rect(10, 10, buttonSize, buttonSize), "", homeButton))
		{
			buttonMusic 	= GameObject.Find("music");
			buttonMusic.audio.Play();
			
			// The reset runs before the home scene loads, so lives, flags and lamp materials are
			// restored first.
			resetGame();
			
			Application.LoadLevel(0); //home
		}
		
		//win buttons
		if(win == true)
		{
			// The button starts buttonSize pixels above the bottom edge and is 2 times buttonSize
			// tall, so only its upper half is on screen. It is centred horizontally.
			if(GUI.Button(new Rect(Screen.width/2 - buttonSize, Screen.height - (buttonSize), buttonSize*2, buttonSize*2), "", playButton))
			{
				buttonMusic 	= GameObject.Find("music");
				buttonMusic.audio.Play();
				
				Application.LoadLevel("Vuforia-2-AboutScreen");
			}
		}

		//android backbutton and editor escape
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Unity runs a trigger handler that returns IEnumerator as a coroutine, so each yield delays
	/// the rest of the handler by one second while other frames continue.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider collision)
	{							
        // A body hit is recognised by tag, but lamp hits are recognised by object name. The name
        // checks below are separate ifs, so a collider matches at most one lamp.
        if(collision.gameObject.tag == "machineBody") 
		{
			AudioSource.PlayClipAtPoint(impactMachine, transform.position); //impact sound
			Handheld.Vibrate();
			lifeLine--;
			yield return new WaitForSeconds(1.0f);
        }
		
		// This test reads lifeLine after any one-second wait above, so it sees the value at that
		// moment.
		if(lifeLine >= 0)
		{		
			//Gender OFF lamps
			if(collision.gameObject.name == "lamp04Gender") 
			{	
				lamp04GenderSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp04Gender"); //play animation
				// After the clip starts, the component-wide wrap mode is set to Loop.
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				// This wait holds back the win check below for one second after a lamp hit.
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp05Gender") 
			{
				lamp05GenderSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp05Gender"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp06Gender") 
			{
				lamp06GenderSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp06Gender"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp07Gender") 
			{	
				lamp07GenderSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp07Gender"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			
			//Polarity OFF lamps
			if(collision.gameObject.name == "lamp08Polarity") 
			{		
				lamp08PolaritySwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp08Polarity"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp09Polarity") 
			{	
				lamp09PolaritySwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp09Polarity"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp10Polarity") 
			{		
				lamp10PolaritySwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp10Polarity"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp11Polarity") 
			{				
				lamp11PolaritySwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp11Polarity"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp12Polarity") 
			{			
				lamp12PolaritySwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp12Polarity"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp13Polarity") 
			{			
				lamp13PolaritySwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp13Polarity"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			
			//Rhythm OFF lamps
			if(collision.gameObject.name == "lamp14Rhythm") 
			{	
				lamp14RhythmSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp14Rhythm"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp15Rhythm") 
			{	
				lamp15RhythmSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp15Rhythm"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp16Rhythm") 
			{	
				lamp16RhythmSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp16Rhythm"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
			if(collision.gameObject.name == "lamp17Rhythm") 
			{	
				lamp17RhythmSwitchON = true;
				AudioSource.PlayClipAtPoint(impactLamp, transform.position); //impact sound
				machine.animation.Play("lamp17Rhythm"); //play animation
				machine.animation.wrapMode = WrapMode.Loop; //loop animation
				yield return new WaitForSeconds(1.0f);
			}
						
			//on end game check that all lamps are switched on
			if(win == false && lamp04GenderSwitchON == true && lamp05GenderSwitchON == true && lamp06GenderSwitchON == true && lamp07GenderSwitchON == true &&
			lamp08PolaritySwitchON == true && lamp09PolaritySwitchON == true && lamp10PolaritySwitchON == true && lamp11PolaritySwitchON == true && lamp12PolaritySwitchON == true && lamp13PolaritySwitchON == true &&
			lamp14RhythmSwitchON == true && lamp15RhythmSwitchON == true && lamp16RhythmSwitchON == true && lamp17RhythmSwitchON == true)
			{
				AudioSource.PlayClipAtPoint(winningMessage, transform.position); //winning message
				// The pause keeps the winning message and the finishing sound one second apart.
				yield return new WaitForSeconds(1.0f);
				
				AudioSource.PlayClipAtPoint(winningSound, transform.position); //winning / finished sound
				
				win = true;
				
				// All fourteen clips restart together; the separate layers set in Start keep each
				// Play from stopping the others.
				machine.animation.Play("lamp04Gender"); //lamp04Gender
				machine.animation.Play("lamp05Gender"); //lamp05Gender
				machine.animation.Play("lamp06Gender"); //lamp06Gender
				machine.animation.Play("lamp07Gender"); //lamp07Gender
				machine.animation.Play("lamp08Polarity"); //lamp08Polarity
				machine.animation.Play("lamp09Polarity"); //lamp09Polarity
				machine.animation.Play("lamp10Polarity"); //lamp10Polarity
				machine.animation.Play("lamp11Polarity"); //lamp11Polarity
				machine.animation.Play("lamp12Polarity"); //lamp12Polarity
				machine.animation.Play("lamp13Polarity"); //lamp13Polarity
				machine.animation.Play("lamp14Rhythm"); //lamp14Rhythm
				machine.animation.Play("lamp15Rhythm"); //lamp15Rhythm
				machine.animation.Play("lamp16Rhythm"); //lamp16Rhythm
				machine.animation.Play("lamp17Rhythm"); //lamp17Rhythm
			}
		}
		else if(lifeLine < 0)
		{			
			AudioSource.PlayClipAtPoint(endSound, transform.position); //failed sound
			
			//reset game, machine lights off
			resetGame();
		}
    }
	
	/// <summary>
	/// Called by the home button and on game over. It returns the game to its starting state: 3
	/// lives, no win, every lamp off and dark.
	/// </summary>
	public virtual 	void resetGame()
	{
		lifeLine = 3;
		
		win = false;
		
		// The flags are cleared before the materials are reset; otherwise the next Update would
		// paint the lit material back onto lamps that were switched on.
		lamp04GenderSwitchON		= false;
		lamp05GenderSwitchON		= false;
		lamp06GenderSwitchON		= false;
		lamp07GenderSwitchON		= false;
		lamp08PolaritySwitchON		= false;
		lamp09PolaritySwitchON		= false;
		lamp10PolaritySwitchON		= false;
		lamp11PolaritySwitchON		= false;
		lamp12PolaritySwitchON		= false;
		lamp13PolaritySwitchON 		= false;
		lamp14RhythmSwitchON		= false;
		lamp15RhythmSwitchON		= false;
		lamp16RhythmSwitchON		= false;
		lamp17RhythmSwitchON		= false;
		
		//light off
		machine.animation.Stop();
		lamp04Gender.transform.renderer.material = materialGender01;
		lamp05Gender.transform.renderer.material = materialGender01;
		lamp06Gender.transform.renderer.material = materialGender01;
		lamp07Gender.transform.renderer.material = materialGender01;
		lamp08Polarity.transform.renderer.material = materialPolarity01;
		lamp09Polarity.transform.renderer.material = materialPolarity01;
		lamp10Polarity.transform.renderer.material = materialPolarity01;
		lamp11Polarity.transform.renderer.material = materialPolarity01;
		lamp12Polarity.transform.renderer.material = materialPolarity01;
		lamp13Polarity.transform.renderer.material = materialPolarity01;
		lamp14Rhythm.transform.renderer.material = materialRhythm01;
		lamp15Rhythm.transform.renderer.material = materialRhythm01;
		lamp16Rhythm.transform.renderer.material = materialRhythm01;
		lamp17Rhythm.transform.renderer.material = materialRhythm01;
	}
	
	//becouse of animation time delay / wait is needed
	public virtual void Update()
	{
		if(lamp04GenderSwitchON == true)
			lamp04Gender.transform.renderer.material = materialGender;
		if(lamp05GenderSwitchON == true)
			lamp05Gender.transform.renderer.material = materialGender;
		if(lamp06GenderSwitchON == true)
			lamp06Gender.transform.renderer.material = materialGender;
		if(lamp07GenderSwitchON == true)
			lamp07Gender.transform.renderer.material = materialGender;
		if(lamp08PolaritySwitchON == true)
			lamp08Polarity.transform.renderer.material = materialPolarity;
		if(lamp09PolaritySwitchON == true)
			lamp09Polarity.transform.renderer.material = materialPolarity;
		if(lamp10PolaritySwitchON == true)
			lamp10Polarity.transform.renderer.material = materialPolarity;
		if(lamp11PolaritySwitchON == true)
			lamp11Polarity.transform.renderer.material = materialPolarity;
		if(lamp12PolaritySwitchON == true)
			lamp12Polarity.transform.renderer.material = materialPolarity;
		if(lamp13PolaritySwitchON == true)
			lamp13Polarity.transform.renderer.material = materialPolarity;
		if(lamp14RhythmSwitchON == true)
			lamp14Rhythm.transform.renderer.material = materialRhythm;
		if(lamp15RhythmSwitchON == true)
			lamp15Rhythm.transform.renderer.material = materialRhythm;
		if(lamp16RhythmSwitchON == true)
			lamp16Rhythm.transform.renderer.material = materialRhythm;
		if(lamp17RhythmSwitchON == true)
			lamp17Rhythm.transform.renderer.material = materialRhythm;	
	}
}
