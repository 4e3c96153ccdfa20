/*
 * Drives the front-end screens with immediate-mode GUI: a splash, the main menu, help, and two
 * setup flows that end by loading the Play scene. Private bool flags act as the screen state.
 * OnGUI tests them in a fixed else-if order, so only the first true flag's screen is drawn each
 * frame, and buttons move between screens by clearing one flag and setting the next. Player names
 * and picks are held in Global and saved to PlayerPrefs, which Start reads back. Mode 0 goes
 * straight to an info screen, while mode 1 asks for two names and two picks, then shows a versus
 * screen.
 */
using UnityEngine;

[System.Serializable]
public class main_menu : MonoBehaviour
{
	/// <summary>
	/// Design-space size: every Rect in OnGUI uses these units, and full-screen textures are drawn
	/// at exactly this size.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;
	
	public GUIStyle sound_on;
	public GUIStyle sound_off;
	public GUIStyle music_on;
	public GUIStyle music_off;
	public GUIStyle help;
	public GUIStyle btn_practice;
	public GUIStyle btn_play;
	public GUIStyle btn_more_game;
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle close;
	public GUIStyle labelStyle;
	
	public GUIStyle aus;
	public GUIStyle bel;
	public GUIStyle bra;
	public GUIStyle chi;
	public GUIStyle eng;
	public GUIStyle ger;
	public GUIStyle ire;
	public GUIStyle sco;
	public GUIStyle thi;
	public GUIStyle wal;
	public GUIStyle title;

	public Texture pbg;
	public Texture bg;
	public Texture obg;
	public Texture select_country_bg;
	public Texture quit_bg;
	public Texture help_bg;
	public Texture lod;
	public Texture splash;
	public Texture dark;
	public Texture kpp;
	
	/// <summary>
	/// Indexed by Global.p1 and Global.p2 on the versus screen, so it needs an entry for each index
	/// from 0 to 9 that the pick buttons assign.
	/// </summary>
	public Texture[] flags = new Texture[10];

	public GUIStyle tbox1;
	public GUIStyle tbox2;
	public GUIStyle tboxtext1;
	public GUIStyle tboxtext2;
	
	public GUIStyle next;
	
	/// <summary>
	/// OnGUI tests these in the order issplash, ishelp, isplay, isquit, pinfo, nam1, c1, nam2, c2,
	/// vs, so a later flag left true stays hidden while an earlier one is set.
	/// </summary>
	bool ishelp;
	bool isplay;
	bool isquit;
	bool issplash;
	bool kala;
	/// <summary>
	/// Set just before LoadLevel and checked after the screen chain, so its overlay is drawn
	/// whichever screen is active.
	/// </summary>
	bool loading;
	bool pinfo;
	bool nam1;
	bool nam2;
	bool c1;
	bool c2;
	bool vs;
	
	public AudioClip bg_music;
	public AudioClip click_sound;
	
	public GUIStyle exit_guistyle;
	public GameObject exit_popup;
	
	public bool isOff_mainue = false;
	public Exit_Controller exit_controller;
	private bool is_show_popup = false;
	
	public GameObject admobController;
	
	public virtual void  Start (){
		 
		Time.timeScale = 1;
		
		// Restores the last saved names and picks. When nothing was saved, GetString falls back to
		// an empty string and GetInt to 0, so a first run starts with empty names and index 0.
		Global.name1 = PlayerPrefs.GetString("p1n",string.Empty);
		Global.name2 = PlayerPrefs.GetString("p2n",string.Empty);
		Global.p1 = PlayerPrefs.GetInt("p1c");
		Global.p2 = PlayerPrefs.GetInt("p2c");
		
		// Every ad call below goes through SendMessage on this object, so an object tagged ads
		// must exist in the scene for those buttons to work.
		admobController = GameObject.FindGameObjectWithTag("ads");
		
		// When Controller.splash is already true, the splash is skipped and the menu shows at
		// once.
		if(Controller.splash == false)
		{
			issplash = true;
			isplay = false;
			ishelp = false;
			isquit = false;
			// The splash stays up for three seconds, then udfstart brings the menu.
			Invoke("udfstart", 3);
		}
		else
			udfstart();
		
		Handheld.StopActivityIndicator();
		
		// Must be found before the first OnGUI call, because the menu branch reads
		// exit_controller.is_popup.
		exit_controller = (Exit_Controller)gameObject.GetComponent(typeof(Exit_Controller));		
	}

	/// <summary>
	/// Leaves the splash for the main menu and starts looping background music when the music key
	/// is 0, which is also what an unset key returns.
	/// </summary>
	public virtual void  udfstart (){
		
		if(PlayerPrefs.GetInt("music") == 0)
		{
			audio.loop = true;
			audio.clip = bg_music;
			audio.Play();
		}
		
		issplash = false;
		isplay = true;
		ishelp = false;
		isquit = false;
	}
	
	public virtual void  Update (){
	}
	
	
	public virtual void  OnGUI (){
			
		GUI.depth = 1;
		
		// Compute a ratio between native resolution and actual device resolution
		// On devices with roughly the same aspect ratio, the scaled horizontal and vertical ratios should be the same, but we can track them separately if they are different
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		// Set the scale matrix to the ratio we calculated at the native resolution of the original game
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); // Essentially scales all the elements by a constant ratio calculated above from what the resolution was designed for (1280x800) to what the true device resolution is

		if(issplash)
		{
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), splash);
		}
		else if(ishelp == true)
		{
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), help_bg);
			
			// Closing help returns to the main menu. isplay is set here too, because the menu
			// branch needs it once ishelp is cleared.
			if(GUI.Button(new Rect(1185, 0, 8, 8), "", close))
				{
					
					if(PlayerPrefs.GetInt("sound") == 0)
					audio.PlayOneShot(click_sound);

					isplay = true;
					ishelp = false;
					isquit = false;
					pinfo = false;
				}
		}
		else if(isplay && !exit_controller.is_popup)
		{
			// Reached only while the exit popup is closed; once it opens, this branch is skipped
			// and the menu is not drawn.
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
			GUI.Label(new Rect(730, 150, 447, 263), "", title);
			
			if(GUI.Button(new Rect(1030,650,75,75),"",exit_guistyle))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				audio.PlayOneShot(click_sound);
				
				admobController.SendMessage("ShowInterstitial");
				is_show_popup = true;
				// Setting the shared is_popup flag hides this menu branch from the next frame on.
				exit_controller.is_popup = true;
			}
					
			if(GUI.Button(new Rect(80,650,390,85),"",btn_practice))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				audio.PlayOneShot(click_sound);
				
				admobController.SendMessage("ShowAds");
				
				
				// Practice mode: Global.mode 0 skips the name and pick screens and goes to the
				// info screen.
				Global.mode=0;
				isplay = false;
				pinfo=true;
			}
			if(GUI.Button(new Rect(80,500,390,85),"",btn_play))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				audio.PlayOneShot(click_sound);
				
				admobController.SendMessage("ShowInterstitial");
				
				// Mode 1 starts the two-player setup at the first name screen.
				Global.mode=1;
				isplay = false;
				nam1=true;
			}
			if(GUI.Button(new Rect(1130,650,75,75),"",btn_more_game))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				audio.PlayOneShot(click_sound);
				
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
			}
			if(GUI.Button(new Rect(730,650,75,75),"",help))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				audio.PlayOneShot(click_sound);
				
				// isplay stays true, but ishelp is tested earlier in the chain, so help takes
				// over.
				ishelp = true;
			}
			
			// The button shows the current state: music key 0 means playing, and a tap stores 1
			// and stops the clip, while the else branch stores 0 and restarts the loop.
			if(PlayerPrefs.GetInt("music") == 0)
			{
				if(GUI.Button(new Rect(830,650,75,75),"",music_on))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
					audio.PlayOneShot(click_sound);

					PlayerPrefs.SetInt("music", 1);
					audio.Stop();
				}
			}
			else
			{
				if(GUI.Button(new Rect(830,650,75,75),"",music_off))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
					audio.PlayOneShot(click_sound);

					PlayerPrefs.SetInt("music", 0);
					audio.loop = true;
				audio.clip = bg_music;
				audio.Play();
				}
			}
			
			// Sound key 0 means click sounds are on, and every button above checks it before
			// PlayOneShot.
			if(PlayerPrefs.GetInt("sound") == 0)
			{
				if(GUI.Button(new Rect(930,650,75,75),"",sound_on))
				{
					PlayerPrefs.SetInt("sound", 1);
				}
			}
			else
			{
				if(GUI.Button(new Rect(930,650,75,75),"",sound_off))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
					audio.PlayOneShot(click_sound);

					PlayerPrefs.SetInt("sound", 0);
				}
			}
			
			
		}
		else if(isquit)
		{
			Debug.Log("isquit true");
		}
		else if(pinfo == true)
		{
			// The practice path loads Play without saving picks, so Play gets whatever Global.p1
			// and Global.p2 held from Start.
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), pbg);
			
			if(GUI.Button(new Rect(1010,720,230,60),"",next))
			{
				admobController.SendMessage("ShowInterstitial");
				admobController.SendMessage("Hide_Banner");
				loading = true;
				Application.LoadLevel("Play"); 
			}
					
		}
		else if(nam1 == true)
		{
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), obg);
			
			GUI.Label(new Rect(450, 230, 400, 40), "", tbox1);
			Global.name1 = GUI.TextField(new Rect(450, 275, 300, 100), Global.name1, tboxtext1);
			
			// Next appears only at three or more characters, and longer names are cut to nine on
			// confirm, e.g. 'Alexandrina' (11 characters) is saved as 'Alexandri'.
			if(Global.name1.Length > 2)
					{
					if(GUI.Button(new Rect(1010,720,230,60),"",next))
						{
							if(Global.name1.Length > 9)
								Global.name1 = Global.name1.Substring(0,9);
							
							PlayerPrefs.SetString("p1n",Global.name1);
							c1 = true;
							nam1 = false;
						}
						
					}
		}
		else if(c1 == true)
		{
			// Each button stores a fixed flags index in Global.p1 and moves on to the second name
			// screen. The index order differs from the on-screen layout, e.g. the second button in
			// the top row stores 4.
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), select_country_bg);
			
			if(GUI.Button(new Rect(35,220,212,146),"",aus))
			{
					Global.p1 = 0;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(285,220,212,146),"",eng))
			{
					Global.p1 = 4;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(535,220,212,146),"",chi))
			{
					Global.p1 = 3;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(785,220,212,146),"",sco))
			{
					Global.p1 = 7;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(1035,220,212,146),"",wal))
			{
					Global.p1 = 9;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(35,420,212,146),"",bel))
			{
					Global.p1 = 1;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(285,420,212,146),"",thi))
			{
					Global.p1 = 8;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(535,420,212,146),"",ire))
			{
					Global.p1 = 6;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(785,420,212,146),"",ger))
			{
					Global.p1 = 5;
					nam2 = true;
					c1 = false;
			}
			if(GUI.Button(new Rect(1035,420,212,146),"",bra))
			{
					Global.p1 = 2;
					nam2 = true;
					c1 = false;
			}
		}
		else if(nam2 == true)
		{
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), obg);
			
			GUI.Label(new Rect(450, 230, 400, 40), "", tbox2);
			// Same rules as the first name: three characters to continue, cut to nine on confirm,
			// saved under p2n.
			Global.name2 = GUI.TextField(new Rect(450, 275, 300, 100), Global.name2, tboxtext2);
			
			if(Global.name2.Length > 2)
					{
					if(GUI.Button(new Rect(1010,720,230,60),"",next))
						{
							if(Global.name2.Length > 9)
								Global.name2 = Global.name2.Substring(0,9);
							
							PlayerPrefs.SetString("p2n",Global.name2);
							c2 = true;
							nam2 = false;
						}
						
					}
		}
		else if(c2 == true)
		{
			// Same grid as the first pick, but it writes Global.p2 and moves on to the versus
			// screen.
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), select_country_bg);
			
			if(GUI.Button(new Rect(35,220,212,146),"",aus))
			{
					Global.p2 = 0;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(285,220,212,146),"",eng))
			{
					Global.p2 = 4;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(535,220,212,146),"",chi))
			{
					Global.p2 = 3;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(785,220,212,146),"",sco))
			{
					Global.p2 = 7;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(1035,220,212,146),"",wal))
			{
					Global.p2 = 9;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(35,420,212,146),"",bel))
			{
					Global.p2 = 1;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(285,420,212,146),"",thi))
			{
					Global.p2 = 8;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(535,420,212,146),"",ire))
			{
					Global.p2 = 6;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(785,420,212,146),"",ger))
			{
					Global.p2 = 5;
					vs = true;
					c2 = false;
			}
			if(GUI.Button(new Rect(1035,420,212,146),"",bra))
			{
					Global.p2 = 2;
					vs = true;
					c2 = false;
			}
		}
		else if(vs == true)
		{
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), obg);
			// Global.p1 and Global.p2 index flags directly, so they must stay within its length of
			// 10.
			GUI.DrawTexture(new Rect(180, 254, 420, 292), flags[Global.p1]);
			GUI.DrawTexture(new Rect(680, 254, 420, 292), flags[Global.p2]);
			GUI.Label(new Rect(0, 0, native_width, native_height), "VS", labelStyle);
			GUI.Label(new Rect(180, 550, 420, 100), Global.name1, labelStyle);
			GUI.Label(new Rect(680, 550, 420, 100), Global.name2, labelStyle);
			if(GUI.Button(new Rect(1010,720,230,60),"",next))
						{
							admobController.SendMessage("ShowInterstitial");
							admobController.SendMessage("Hide_Banner");
							
							// Picks are saved only here, just before the scene loads, so the next
							// Start restores them.
							PlayerPrefs.SetInt("p1c",Global.p1);
							PlayerPrefs.SetInt("p2c",Global.p2);
							loading = true;
							Application.LoadLevel("Play"); 
						}
		}
		
		// Drawn after the chain so it covers the current screen. lod is centred in design units
		// using its own pixel size, e.g. a 200x200 texture lands at (540, 300).
		if(loading == true)
		{
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), dark);
			GUI.DrawTexture(new Rect(native_width/2 - lod.width/2, native_height/2 - lod.height/2, lod.width, lod.height), lod);
		}
			
	}
	
	/// <summary>
	/// Returns to the main menu from outside this class by clearing help, quit and the info screen,
	/// while the name, pick and versus flags are left as they are.
	/// </summary>
	public virtual void not_end(){
		isplay = true;
		ishelp = false;
		isquit = false;
		pinfo = false;
	}
}
