/*
 * Runs the front menu of an archery hunting game. A set of boolean screen flags decides what
 * shows, and Update and OnGUI read and flip those flags every frame. Start reads saved progress
 * and the sound setting from PlayerPrefs. OnGUI draws whichever screens are flagged, using a fixed
 * 1280x800 layout scaled to the real screen, and Update turns the Escape key into backing out of
 * the current screen or opening the quit prompt. The normal path runs main menu, archer choice,
 * mission grid, sensitivity screen, then Load_Level_Scene. PlayerPrefs keys carry the chosen
 * archer, mission index and sensitivity into the game scene.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public Texture W31;
	public Texture titleImg;
	public Texture LoadImgBack;
	public Texture selectBackImg;
	public Texture sureBack;
	public Texture LockImg;
	public Texture FrameImg;
	public GUIStyle loadImg;
	public GUIStyle nameStyle;
	public GUIStyle StartBtn;
	public GUIStyle MoreBtn;
	public GUIStyle RateBtn;
	public GUIStyle SoundBtn;
	public GUIStyle HowplayBtn;
	public GUIStyle MusicBtn;
	public GUIStyle SoundBtnOff;
	public GUIStyle MusicBtnOff;
	public GUIStyle FramebtnB;
	public GUIStyle FramebttnG;

	public GUIStyle Yesimg;
	public GUIStyle Noimg;
	public GUIStyle Helptext_how;
	public GUIStyle Helptext;
	/// <summary>
	/// Mirrors the saved "Soundoff" key: true when that key is nonzero, and the menu audio is then
	/// stopped.
	/// </summary>
	public bool isSoundoff;
	public bool isMusicoff;
	
	bool how_to_Paly;
	public bool isloading;
	/// <summary>
	/// Quit confirmation flag. While it is true, Update ignores Escape and the main menu buttons
	/// are hidden, so repeated Escape presses cannot stack prompts.
	/// </summary>
	public bool issureMsg;
	public bool isSelectMission;
	public bool isMainMenu;
	/// <summary>
	/// Count of completed missions, read from "Misscomplete". Mission n (1-based) is playable when
	/// currmission &gt;= n-1, so a value of 3 opens missions 1 to 4.
	/// </summary>
	public int currmission;
	
	public GameObject banner;

	public GameObject main_Cam;
	/// <summary>
	/// True while the sensitivity screen is up. The main camera is off then and a showcase archer
	/// is active instead.
	/// </summary>
	public bool isSetsensitivity;

	public GUIStyle okBtn;
	public GUIStyle SenstivityVal;
	public Texture selectImg;
	public Texture SenstivityValImg;
	public Texture BgSensivityImg;
	public GUISkin customSkin;
	/// <summary>
	/// Reference layout size. Every Rect in OnGUI is written in these units and scaled to the real
	/// screen.
	/// </summary>
	float native_width = 1280;  
    float native_height = 800; 
    /// <summary>
    /// Slider start value. GUI.HorizontalSlider keeps it between MinValue 0.2 and MaxValue 2.5, and
    /// Start does not reset it, so it carries over between visits to the sensitivity screen.
    /// </summary>
    float horizontalSliderValue = 1.5f;
	float MaxValue = 2.5f;
	float MinValue = 0.2f;
	/// <summary>
	/// Styles for unlocked mission buttons. The matching missionNlock styles are drawn in the same
	/// place when the mission is still locked.
	/// </summary>
	public GUIStyle mission1;
	public GUIStyle mission2;
	public GUIStyle mission3;
	public GUIStyle mission4;
	public GUIStyle mission5;
	public GUIStyle mission6;
	public GUIStyle mission7;
	public GUIStyle mission8;
	public GUIStyle mission9;
	public GUIStyle mission10;
	public GUIStyle mission11;
	public GUIStyle mission12;
	public GUIStyle mission13;
	public GUIStyle mission14;
	public GUIStyle mission15;
	public GUIStyle mission16;
	public GUIStyle mission17;
	public GUIStyle mission18;
	public GUIStyle mission19;
	public GUIStyle mission20;
	public GUIStyle mission21;
	public GUIStyle mission22;
	public GUIStyle mission23;
	public GUIStyle mission24;
	public GUIStyle mission25;
	
	public GUIStyle mission1lock;
	public GUIStyle mission2lock;
	public GUIStyle mission3lock;
	public GUIStyle mission4lock;
	public GUIStyle mission5lock;
	public GUIStyle mission6lock;
	public GUIStyle mission7lock;
	public GUIStyle mission8lock;
	public GUIStyle mission9lock;
	
	public GUIStyle mission10lock;
	public GUIStyle mission11lock;
	public GUIStyle mission12lock;
	public GUIStyle mission13lock;
	public GUIStyle mission14lock;
	public GUIStyle mission15lock;
	public GUIStyle mission16lock;
	public GUIStyle mission17lock;
	public GUIStyle mission18lock;
	
	public GUIStyle mission19lock;
	public GUIStyle mission20lock;
	public GUIStyle mission21lock;
	public GUIStyle mission22lock;
	public GUIStyle mission23lock;
	public GUIStyle mission24lock;
	public GUIStyle mission25lock;
	
	public GUIStyle Nextbtn;
	public GUIStyle Prebtn;
	public GUIStyle Girl1btn;
	public GUIStyle Boy1btn;
	/// <summary>
	/// Choose which half of the mission grid is drawn: missions 1 to 18 on the first page, 19 to 25
	/// on the second.
	/// </summary>
	public bool FirstPage ,  SecondPage;
	
	public bool isArcherSelect;
	/// <summary>
	/// BoyArcher and GirlArcher are preview objects shown only during archer choice. The _S objects
	/// replace the main camera view on the sensitivity screen.
	/// </summary>
	public GameObject BoyArcher,  GirlArcher , BoyArcher_S,  GirlArcher_S;
	public int Music;
	public int Sound ;
	/// <summary>
	/// MouseLook on the active showcase archer, found by tag in FindSensPlayer. The slider writes
	/// both of its axes live.
	/// </summary>
	public MouseLook snstivity;
	
	
	void Start()
	{
		banner.SendMessage("ShowBanner");
		// GetInt returns 0 for a missing key, so a fresh install opens only mission 1.
		currmission = PlayerPrefs.GetInt("Misscomplete");
		PlayerPrefs.SetInt("Sentivity" , 1);
		isMainMenu = true;
		isSetsensitivity = false;
		isSelectMission = false;
		isArcherSelect = false;
		// A missing "Soundoff" key reads as 0, which means sound on, so the menu audio plays by
		// default.
		Sound = PlayerPrefs.GetInt("Soundoff");
		SecondPage = false;
		FirstPage = false;
		if(Sound == 0)
		{
			audio.Play();
			isSoundoff = false;
		}
		else
		{
			isSoundoff = true;
		}
	}
	
    void Update()
    {	
		// Escape backs out of the innermost open screen, checked in this order. Only from the main
		// menu does it open the quit prompt.
		if(Input.GetKeyUp(KeyCode.Escape) && !issureMsg)
		{
			if(isSetsensitivity)
			{
				// Leaving the sensitivity screen first restores the main camera and hides the
				// showcase archers, then returns to the mission grid with its page unchanged.
				isSetsensitivity = false;
				OnMainCam();
				isSelectMission=true;
			}
			else if(isSelectMission)
			{
				isSelectMission=false;
				isMainMenu = true;
			}
			else if(isArcherSelect)
			{
				isArcherSelect=false;
				BoyArcher.SetActive(false);
				GirlArcher.SetActive(false);
				isMainMenu = true;
				
			}
			else if(how_to_Paly)
			{
				how_to_Paly=false;
				isMainMenu = true;
				
			}
			else
			{
				// timeScale 0 freezes time-driven motion while the prompt is up. The No button in
				// OnGUI sets it back to 1.
				Time.timeScale = 0;
				issureMsg = true;
			}
			
		}
		// Any held left mouse button closes the help overlay and returns to the main menu.
		if(how_to_Paly && Input.GetMouseButton(0))
		{
			how_to_Paly=false;
			isMainMenu = true;
		}
    }
	/// <summary>
	/// Called by each unlocked mission button after it saves "Value". check_sensitivity runs first
	/// so that snstivity is assigned before the sensitivity block later in the same OnGUI pass
	/// writes to it.
	/// </summary>
	void LoadScene()
	{
		check_sensitivity ();
		isMainMenu = false;
		isSelectMission=false;
		isArcherSelect=false;
		isSetsensitivity=true;
	}
	/// <summary>
	/// Saves the slider value under "senstivityValue" for the game scene and sets timeScale to 1 so
	/// that scene does not start frozen. The loading overlay is flagged before the level load is
	/// requested.
	/// </summary>
	void Load_Level_Scene()
	{
		isloading  = true;
		PlayerPrefs.SetFloat("senstivityValue",horizontalSliderValue);
		Time.timeScale = 1;
		Application.LoadLevel("animalGame_Scene");
	}
	
	void OnGUI()
    {
		// Screen.width is an int but native_width is a float, so the division is done in floating
		// point. For example, a 1920x1200 screen gives a ratio of (1.5, 1.5), and that matrix
		// scales every later GUI call.
		Vector2 ratio = new Vector2(Screen.width / native_width, Screen.height / native_height);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
		// The full-screen background is drawn first on each pass. Every block below is its own if,
		// so later screens draw on top of earlier ones.
		GUI.DrawTexture(new Rect(0,0,native_width,native_height),W31);
		
		
		if(isMainMenu && !issureMsg)
		{
			GUI.DrawTexture(new Rect(234,160,812,480),titleImg);
			// Start hides the main menu and shows both archer previews for the choice screen.
			if(GUI.Button(new Rect(213.33333f,714.2857f,272,69),string.Empty,StartBtn))
			{
				isMainMenu = false;
				isArcherSelect=true;
				BoyArcher.SetActive(true);
				GirlArcher.SetActive(true);
				
			}
			if(GUI.Button(new Rect(493.33333f,714.2857f,272,69),string.Empty,HowplayBtn))
			{
				how_to_Paly = true;
				isMainMenu = false;
			}
			if(GUI.Button(new Rect(773.33333f,714.2857f,272,69),string.Empty,MoreBtn))
			{
				
			}
			
			if(GUI.Button(new Rect(1185.1852f,701.7544f,80,80),string.Empty,RateBtn))
			{
				
			}
			// The two sound branches are exclusive and share one rect, so a single toggle button
			// swaps its style. Each click also saves the new state to "Soundoff".
			if(!isSoundoff)
			{
				if(GUI.Button(new Rect(1185.1852f,601.7544f,80,80),string.Empty,SoundBtn))
				{
					audio.Stop();
					PlayerPrefs.SetInt("Soundoff" , 1);
					isSoundoff = true;
				}
			}
			if(isSoundoff)
			{
				if(GUI.Button(new Rect(1185.1852f,601.7544f,80,80),string.Empty,SoundBtnOff))
				{
					audio.Play();
					PlayerPrefs.SetInt("Soundoff" , 0);
					isSoundoff = false;
				}
			}
		}
		if(how_to_Paly)
		{
			{
				// The help overlay is drawn whenever how_to_Paly is set. Update closes it on
				// Escape or on a mouse press.
				GUI.DrawTexture(new Rect(90,125,1100,550),LoadImgBack);
				GUI.Label(new Rect(384.0000f,160f,512,128),"How To Play ?",Helptext_how);
				GUI.Label(new Rect(174,266.66666f,512,128),"1. When you start, look around and find a target to attack " +
				          " and then move.",Helptext);
				GUI.Label(new Rect(174,340.42554f,512,128),"2. When you kill an animal, others around it will get alarmed and start running."+ 
				"\n    You'll have to follow them.",Helptext);
				GUI.Label(new Rect(174,428.9544f,512,128),"3. Also if you go nearer than the safe limit, animals will feel the danger and"+
				"\n    before you attack, they'll run away.",Helptext);
				GUI.Label(new Rect(174,516.129f,512,128),"4. Look out for dangerous animals like lions, elephants and wolves. Because"+
				"\n    they'll attack you instead of running away if they feel danger.",Helptext);
			}
		}
		if(issureMsg)
		{
			
			GUI.DrawTexture(new Rect(384,288,512,224),sureBack);
			 
			// Yes quits the application. No only clears the prompt and resumes time.
			if(GUI.Button(new Rect(500,390,95,95),string.Empty,Yesimg))
			{
				Application.Quit();
			}
			if(GUI.Button(new Rect(670 , 390 , 95 , 95 ) , string.Empty , Noimg))
			{
				issureMsg = false;
				Time.timeScale = 1;
			}
		}
		
		// Only archer selection opens this screen, and it sets FirstPage, so the first page is
		// what appears on entry.
		if(isSelectMission)
		{
			GUI.DrawTexture(new Rect(384,123.07692f,512,101),selectBackImg);
				if(FirstPage)
			{
				// Mission 1 has no unlock check. Like every mission button, it saves its
				// zero-based index to "Value".
				if(GUI.Button(new Rect(97.58064f,228.57143f,160,155),string.Empty,mission1))
				{
					
					PlayerPrefs.SetInt("Value",0);
					LoadScene();
				}
				GUI.Label(new Rect(137.58064f,268.5714f,500,600),"01",nameStyle);
				// Each later cell repeats this pattern. If the player has completed at least one
				// fewer missions than the cell's number, the normal style is drawn and its index
				// is saved; otherwise the lock style is drawn.
				if(currmission >=1)
				{
					if(GUI.Button(new Rect(277.58063f,228.57143f,160,155),string.Empty,mission2))
					{
						
						PlayerPrefs.SetInt("Value",1);
						LoadScene();
					}
				}
				else
				{
					// A locked cell is a button with an empty body, so clicking it changes
					// nothing.
					if(GUI.Button(new Rect(277.58063f,228.57143f,160,155),string.Empty,mission2lock))
					{
					}
				}
				GUI.Label(new Rect(317.58063f,268.5714f,160,155),"02",nameStyle);
				if(currmission >=2)
				{
					if(GUI.Button(new Rect(457.58063f,228.57143f,160,155),string.Empty,mission3))
					{
						PlayerPrefs.SetInt("Value",2);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(457.58063f,228.57143f,160,155),string.Empty,mission3lock))
					{
					}
				}
				GUI.Label(new Rect(497.58063f,268.5714f,160,155),"03",nameStyle);
				if(currmission >=3)
				{
					if(GUI.Button(new Rect(637.5806f , 228.57143f ,160,155),string.Empty,mission4))
					{
						PlayerPrefs.SetInt("Value",3);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(637.5806f,228.57143f,160,155),string.Empty,mission4lock))
					{
					}
				}
				GUI.Label(new Rect(677.5806f,268.5714f,160,155),"04",nameStyle);
				if(currmission >=4)
				{
					if(GUI.Button(new Rect(817.5806f , 228.57143f ,160,155),string.Empty,mission5))
					{
						PlayerPrefs.SetInt("Value",4);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(817.5806f,228.57143f,160,155),string.Empty,mission5lock))
					{
					}
				}
				GUI.Label(new Rect(857.5806f,268.5714f,160,155),"05",nameStyle);
				if(currmission >=5)
				{
					if(GUI.Button(new Rect(997.5806f ,228.57143f ,160,155),string.Empty,mission6))
					{
						PlayerPrefs.SetInt("Value",5);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(997.5806f , 228.57143f,160,155),string.Empty,mission6lock))
					{
					}
				}
				GUI.Label(new Rect(1037.5806f,268.5714f,160,155),"06",nameStyle);
				// Cells sit in six columns spaced 180 units apart on rows at y 228, 421 and 606.
				// The number labels are offset 40 units into each cell.
				if(currmission >=6)
				{
					if(GUI.Button(new Rect(97.58064f,421.05264f,160,155),string.Empty,mission7))
					{
						PlayerPrefs.SetInt("Value",6);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(97.58064f,421.05264f,160,155),string.Empty,mission7lock))
					{
					}
				}
				GUI.Label(new Rect(137.58064f,461.05264f,160,155),"07",nameStyle);
				if(currmission >=7)
				{
					if(GUI.Button(new Rect(277.58063f,421.05264f,160,155),string.Empty,mission8))
					{
						PlayerPrefs.SetInt("Value",7);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(277.58063f,421.05264f,160,155),string.Empty,mission8lock))
					{
					}
				}
				GUI.Label(new Rect(317.58063f,461.05264f,160,155),"08",nameStyle);
				if(currmission >=8)
				{
					if(GUI.Button(new Rect(457.58063f, 421.05264f,160,155),string.Empty,mission9))
					{
						PlayerPrefs.SetInt("Value",8);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(457.58063f,421.05264f,160,155),string.Empty,mission9lock))
					{
					}
				}
				GUI.Label(new Rect(497.58063f,461.05264f,160,155),"09",nameStyle);
				if(currmission >=9)
				{
					if(GUI.Button(new Rect(637.5806f ,421.05264f ,160,155),string.Empty,mission10))
					{
						
						PlayerPrefs.SetInt("Value",9);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(637.5806f , 421.05264f , 160,155),string.Empty,mission10lock))
					{
					}
				}
				GUI.Label(new Rect(677.5806f,461.05264f,160,155),"10",nameStyle);
				if(currmission >=10)
				{
					if(GUI.Button(new Rect(817.5806f , 421.05264f ,160,155),string.Empty,mission11))
					{
						PlayerPrefs.SetInt("Value",10);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(817.5806f , 421.05264f ,160,155),string.Empty,mission11lock))
					{
					}
				}
				GUI.Label(new Rect(857.5806f,461.05264f,160,155),"11",nameStyle);
				if(currmission >=11)
				{
					if(GUI.Button(new Rect(997.5806f , 421.05264f ,160,155),string.Empty,mission12))
					{
						PlayerPrefs.SetInt("Value",11);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(997.5806f , 421.05264f ,160,155),string.Empty,mission12lock))
					{
					}
				}
				GUI.Label(new Rect(1037.5806f,461.05264f,160,155),"12",nameStyle);
				if(currmission >=12)
				{
					if(GUI.Button(new Rect(97.58064f , 606.0606f ,160,155),string.Empty,mission13))
					{
						PlayerPrefs.SetInt("Value",12);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(97.58064f , 606.0606f  ,160,155),string.Empty,mission13lock))
					{
					}
				}
				GUI.Label(new Rect(137.58064f,646.0606f,160,155),"13",nameStyle);
				if(currmission >=13)
				{
					if(GUI.Button(new Rect(277.58063f , 606.0606f  ,160,155),string.Empty,mission14))
					{
						PlayerPrefs.SetInt("Value",13);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(277.58063f , 606.0606f  ,160,155),string.Empty,mission14lock))
					{
					}
				}
				GUI.Label(new Rect(317.58063f,646.0606f,500,600),"14",nameStyle);
				if(currmission >=14)
				{
					if(GUI.Button(new Rect(457.58063f , 606.0606f ,160,155),string.Empty,mission15))
					{
						PlayerPrefs.SetInt("Value",14);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(457.58063f , 606.0606f ,160,155),string.Empty,mission15lock))
					{
					}
				}
				GUI.Label(new Rect(497.58063f,646.0606f,160,155),"15",nameStyle);
				if(currmission >=15)
				{
					if(GUI.Button(new Rect(637.5806f , 606.0606f ,160,155),string.Empty,mission16))
					{
						PlayerPrefs.SetInt("Value",15);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(637.5806f ,606.0606f ,160,155),string.Empty,mission16lock))
					{
					}
				}
				GUI.Label(new Rect(677.5806f,646.0606f,160,155),"16",nameStyle);
				if(currmission >=16)
				{
					if(GUI.Button(new Rect(817.5806f , 606.0606f ,160,155),string.Empty,mission17))
					{
						PlayerPrefs.SetInt("Value",16);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(817.5806f , 606.0606f ,160,155),string.Empty,mission17lock))
					{
					}
				}
				GUI.Label(new Rect(857.5806f,646.0606f,160,155),"17",nameStyle);
				if( currmission >=17)
				{
					if(GUI.Button(new Rect(997.5806f , 606.0606f ,160,155),string.Empty,mission18))
					{
						PlayerPrefs.SetInt("Value",17);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(997.5806f , 606.0606f ,160,155),string.Empty,mission18lock))
					{
					}
				}
				GUI.Label(new Rect(1037.5806f,646.0606f,160,155),"18",nameStyle);
			}
			if(SecondPage)
			{
				// The second page continues the same rule, so mission 19 needs 18 completed
				// missions.
				if(currmission >=18 )
				{
					if(GUI.Button(new Rect(97.58064f,228.57143f,160,155),string.Empty,mission19))
					{
						PlayerPrefs.SetInt("Value",18);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(97.58064f,228.57143f,160,155),string.Empty,mission19lock))
					{
					}
				}
				GUI.Label(new Rect(137.58064f,268.5714f,160,155),"19",nameStyle);
				if(currmission >=19)
				{
					if(GUI.Button(new Rect(277.58063f, 228.57143f,160,155),string.Empty,mission20))
					{
						PlayerPrefs.SetInt("Value",19);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(277.58063f, 228.57143f,160,155),string.Empty,mission20lock))
					{
					}
				}
				GUI.Label(new Rect(317.58063f,268.5714f,160,155),"20",nameStyle);
				if(currmission >=20)
				{
					if(GUI.Button(new Rect(457.58063f, 228.57143f ,160,155),string.Empty,mission21))
					{
						PlayerPrefs.SetInt("Value",20);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(457.58063f , 228.57143f ,160,155),string.Empty,mission21lock))
					{
					}
				}
				GUI.Label(new Rect(497.58063f,268.5714f,160,155),"21",nameStyle);
				if(currmission >=21)
				{
					if(GUI.Button(new Rect(637.5806f ,228.57143f ,160,155),string.Empty,mission22))
					{
						PlayerPrefs.SetInt("Value",21);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(637.5806f , 228.57143f,160,155),string.Empty,mission22lock))
					{
					}
				}
				GUI.Label(new Rect(677.5806f,268.5714f,160,155),"22",nameStyle);
				if(currmission >=22)
				{
					if(GUI.Button(new Rect(817.5806f , 228.57143f  ,160,155),string.Empty,mission23))
					{
						PlayerPrefs.SetInt("Value",22);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(817.5806f , 228.57143f ,160,155),string.Empty,mission23lock))
					{
					}
				}
				GUI.Label(new Rect(857.5806f,268.5714f,500,600),"23",nameStyle);
				if(currmission >=23)
				{
					if(GUI.Button(new Rect(997.5806f , 228.57143f ,160,155),string.Empty,mission24))
					{
						PlayerPrefs.SetInt("Value",23);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(997.5806f , 228.57143f ,160,155),string.Empty,mission24lock))
					{
					}
				}
				GUI.Label(new Rect(1037.5806f,268.5714f,160,155),"24",nameStyle);
				if(currmission >=24)
				{
					// Mission 25 sits alone in the second row, near the horizontal centre.
					if(GUI.Button(new Rect(552.5806f , 421.05264f,160,155),string.Empty,mission25))
					{
						PlayerPrefs.SetInt("Value",24);
						LoadScene();
					}
				}
				else
				{
					if(GUI.Button(new Rect(552.5806f ,421.05264f ,160,155),string.Empty,mission25lock))
					{
					}
				}
				GUI.Label(new Rect(592.5806f,461.05264f,510,600),"25",nameStyle);
			}
			// Next is shown on every page except the second. Prev is shown on every page except
			// the first. Both pages start false in Start, and picking an archer sets FirstPage
			// and clears SecondPage.
			if(!SecondPage)
				if(GUI.Button(new Rect(1168.9497f,400,90,86),string.Empty,Nextbtn))
				{
					// Next swaps to the second page. Both flags are set so exactly one page is
					// drawn on the following pass.
					FirstPage = false;
					SecondPage = true;
				}
			if(!FirstPage)
			{
				if(GUI.Button(new Rect(10,400,90,86),string.Empty,Prebtn))
				{
					FirstPage = true;
					SecondPage = false;
				}
			}
		}
		if(isArcherSelect)
		{
			GUI.DrawTexture(new Rect(354,140,512,107),FrameImg);
			// The boy button saves "ArcherVal" 1 and the girl button saves 2. Both hide the
			// previews and open the mission grid on its first page.
			if(GUI.Button(new Rect(100,200,400, 612),string.Empty,Boy1btn))
			{
				PlayerPrefs.SetInt("ArcherVal",1);
				BoyArcher.SetActive(false);
				GirlArcher.SetActive(false);
				isArcherSelect=false;
				isSelectMission=true;
				FirstPage =true;
				SecondPage =false;
			}
			if(GUI.Button(new Rect(780,200,400, 612),string.Empty,Girl1btn))
			{
				PlayerPrefs.SetInt("ArcherVal",2);
				BoyArcher.SetActive(false);
				GirlArcher.SetActive(false);
				isArcherSelect=false;
				isSelectMission=true;
				FirstPage =true;
				SecondPage =false;
			}
		}
		if(isSetsensitivity)
		{
			GUI.DrawTexture(new Rect(384,123.07692f,512,101),selectImg);
			GUI.DrawTexture(new Rect(390.5f,666.6666f,499,105),BgSensivityImg);
			 GUI.DrawTexture(new Rect(900,733.94495f,75,36),SenstivityValImg);
			// Shows the slider value to one decimal place, so 1.5 is shown as "1.5X".
			GUI.Label(new Rect(855,675.1055f,160,155),horizontalSliderValue.ToString("F1")+"X",SenstivityVal);
			// OK saves the current slider value and loads the game scene through Load_Level_Scene.
			if(GUI.Button(new Rect(1040 , 707.9646f , 212 , 78),string.Empty,okBtn))
			{
				Load_Level_Scene();
			}
			GUI.skin =null;
			// Assigning customSkin before the slider gives it that skin's slider styles.
			GUI.skin = customSkin;
			horizontalSliderValue = GUI.HorizontalSlider(new Rect(393, 670, 499, 100),horizontalSliderValue,MinValue,MaxValue);
			// Writing to the showcase archer's MouseLook on every pass lets the player feel the
			// sensitivity before starting.
			snstivity.sensitivityX = horizontalSliderValue ;
			snstivity.sensitivityY = horizontalSliderValue ;
		}
		
		if(isloading)
		{   
			// Drawn last in OnGUI, so the loading screen covers everything else.
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),LoadImgBack);
			GUI.Label(new Rect(384 , 355 , 512 , 128) , "L O A D I N G . . ." , loadImg);
		}
	}
	
	
	/// <summary>
	/// Reverses check_sensitivity: turns the main camera back on and hides both showcase archers.
	/// </summary>
	void OnMainCam()
	{
		main_Cam.SetActive(true);
		GirlArcher_S.SetActive(false);
		BoyArcher_S.SetActive(false);
		
	}
	void check_sensitivity()
	{
		// An "ArcherVal" of 2 picks the girl. Any other value, including 0 for a missing key,
		// picks the boy.
		int ArcherVal = PlayerPrefs.GetInt("ArcherVal");
		main_Cam.SetActive(false);
		if(ArcherVal == 2)
		{
			GirlArcher_S.SetActive(true);
		}
		else
		{
			BoyArcher_S.SetActive(true);
		}
		// The showcase archer must be activated before this call, because FindGameObjectWithTag
		// only returns active objects.
		FindSensPlayer();
	}
	void FindSensPlayer()
	{
		 // Needs an active object tagged "SensPlayer" that carries a MouseLook. If none is active,
		 // the find returns null and the chained GetComponent call fails.
		 snstivity = GameObject.FindGameObjectWithTag("SensPlayer").GetComponent<MouseLook>();
	}
}
