/*
 * Runs one hunting mission. Awake reads the saved mission index and enables one environment, Start
 * picks the boy or girl archer from saved prefs and fills the kill target through animalTarget,
 * and Update counts down the timer. Hits arrive through hitAiName, which counts matching kills and
 * on reaching killLoop starts Nextmission to save progress, while timeOVER and ragdoll end the
 * round as a loss. OnGUI draws the score and clock and, driven by the boolean flags, the pause,
 * game-over, mission-complete, target and loading panels. Panels freeze play with Time.timeScale 0
 * and ControlMoveF, and play resumes through ControlMoveT.
 */
using System.Collections;
using UnityEngine;

public class GameControllerAnimal : MonoBehaviour {
    public GUIStyle nameStyle;
    public GameObject ads;
    public GameObject arrowCam;

    public GameObject playerposition, Girlplayerposition, Boyplayerposition, Player_, MoveControle, Spawn_hit, Spawn_hit_boy, Spawn_hit_Girl;
    public int checkRange, missionVal;
    private float native_width = 1280;
    private float native_height = 800;
    public GameObject[] EnvirmentObj;
    public GameObject[] MissionArray;

    public bool isgameOver, isRestart, Stopanimation;
    public float time_t;
    public bool isrestart, ispause, ispausebtn, ismissionComp, ismissionTarget, isloading, isOver, SpawnStart, diffAnimal, isGameMissionEnd;

    public GUIStyle name11;
    public GUIStyle PauseBtn, MainMenuBtn, ResumeBtn, RestartBtn, NextBtn, StartBtn;
    public Texture targetinfoImgBack, targetinfoImgBackBoy, targetinfoImgBackGirl;
    public Texture LoadImgBack, PauseImgBack1;
    public Texture scoreImg, TimeImg;
    public GUIStyle loadImg;
    public Texture MissionComImgBack, GameoverImgBack, GameMissionEndImg;

    public string[] targetArr;
    public string targetAnimalName;
    public int ValueKill, killLoop, EnemyVal;

    float durationR, secs, min;

    int SoundVal;
    bool isWon;

    public int button_width = 0;
    public int button_height = 0;

    public AudioClip ArcherHitsound, ArrowSound;
    // Use this for initialization

    void Awake() {
        // An unset "Value" key reads as 0. The index selects entries of EnvirmentObj and
        // MissionArray, so it has to be within both arrays.
        missionVal = PlayerPrefs.GetInt("Value");

        // Indices in this list use environment 1, those in the next list use environment 2, and
        // any other index uses environment 0; e.g. mission 8 enables EnvirmentObj[2].
        if (missionVal == 0 || missionVal == 4 || missionVal == 20 || missionVal == 24 || missionVal == 6 || missionVal == 9 || missionVal == 13 || missionVal == 16 || missionVal == 19) {
            EnvirmentObj[1].active = true;
        }
        else if (missionVal == 2 || missionVal == 5 || missionVal == 8 || missionVal == 11 || missionVal == 17 || missionVal == 14 || missionVal == 22) {
            EnvirmentObj[2].active = true;
        }
        else { EnvirmentObj[0].active = true; }

        isOver = false;
    }

    void Start() {
        isRestart = true;
        isWon = false;
        // ArcherVal 1 selects the boy; any other value, including an unset key, selects the girl.
        // The chosen character's hit object and target panel replace the shared fields that
        // ControlMoveT, ControlMoveF and OnGUI use later.
        int ArcherVal = PlayerPrefs.GetInt("ArcherVal");
        if (ArcherVal == 1) {
            Boyplayerposition.SetActive(true);
            playerposition = Boyplayerposition;
            Spawn_hit = Spawn_hit_boy;
            targetinfoImgBack = targetinfoImgBackBoy;
        }
        else {
            Girlplayerposition.SetActive(true);
            playerposition = Girlplayerposition;
            Spawn_hit = Spawn_hit_Girl;
            targetinfoImgBack = targetinfoImgBackGirl;
        }
        MissionArray[missionVal].active = true;
        playerposition.SetActive(true);
        // Places the chosen archer at the object tagged playerPosi, so that tagged object has to
        // exist in the scene.
        Player_ = GameObject.FindGameObjectWithTag("playerPosi");
        playerposition.transform.position = Player_.transform.position;

        // Round length in seconds; 153 is drawn as 02:33.
        time_t = 153.0f;
        // Keeps the loading overlay up and blocks Escape-pause until start_Mission clears it.
        isloading = true;
        animalTarget();
        // A Soundoff value of 0 enables the hit and arrow sounds.
        SoundVal = PlayerPrefs.GetInt("Soundoff");
    }

    // Update is called once per frame
    void Update() {
        // Escape toggles pause only while no end, target or loading panel is open, so it cannot
        // unfreeze one of those screens.
        if (Input.GetKeyUp(KeyCode.Escape) && !isgameOver && !ismissionComp && !isGameMissionEnd && !ismissionTarget && !isloading) {
            if (!ispause) {
                // The timer keeps running in code here, but Time.deltaTime is 0 while timeScale is
                // 0, so the countdown does not advance.
                ispause = true; ispausebtn = true;

                Time.timeScale = 0; // Stop every thing related to time in game

            }
            else {
                ispause = false; ispausebtn = false; isOver = false;

                Time.timeScale = 1;
                // Resuming re-enables movement and hits, as the pause panel's Resume button does.
                ControlMoveT();

            }


        }
        if (isgameOver)
            return;




        // isOver makes the timeout fire once; the clock is zeroed so it draws 00:00.
        if (time_t <= 0 && !isOver) {
            isOver = true;

            secs = 0;
            min = 0;
            timeOVER();
        }
        if (!isOver) {
            time_t -= Time.deltaTime;
            // Rounds the remaining time before splitting it; e.g. 65.4 rounds to 65, giving min 1
            // and secs 5, drawn as 01:05.
            durationR = Mathf.RoundToInt(time_t);

            min = Mathf.Floor(durationR / 60);

            secs = durationR % 60;

        }



    }
    public void stopanim() {
        Stopanimation = true;

    }
    /// <summary>
    /// Fills targetArr with the exact clone names to hit and sets killLoop to the number of kills
    /// that wins. Single-species missions set diffAnimal false, so any reported hit counts and
    /// targetArr is left as it is. Mixed missions need targetArr to hold at least killLoop entries,
    /// which is six for mission 17. An index with no branch keeps the previous killLoop and name.
    /// </summary>
    public void animalTarget() {
        if (missionVal == 8) {
            targetArr[0] = "BEAR_1_(Clone)";
            targetArr[1] = "RHINOCEROS_1_(Clone)";
            targetArr[2] = "RHINOCEROS_1_(Clone)";
            targetArr[3] = "RHINOCEROS_1_(Clone)";
            targetAnimalName = "1 BEAR, 3 RHINOCEROS";
            killLoop = 4; diffAnimal = true;
        }
        else if (missionVal == 9) {
            targetArr[0] = "RABBIT_1_(Clone)";
            targetArr[1] = "RABBIT_1_(Clone)";
            targetArr[2] = "RABBIT_1_(Clone)";
            targetArr[3] = "BOAR_1(Clone)";
            targetAnimalName = "1 BOAR, 3 RABBITS";
            killLoop = 4; diffAnimal = true;
        }
        else if (missionVal == 10) {
            targetArr[0] = "SHEEP_1_(Clone)";
            targetArr[1] = "SHEEP_1_(Clone)";
            targetArr[2] = "STAG_1_(Clone)";
            targetArr[3] = "STAG_1_(Clone)";
            targetAnimalName = "2 SHEEPS, 2 STAGS";
            killLoop = 4; diffAnimal = true;
        }
        else if (missionVal == 11) {
            targetArr[0] = "ELEPHANT_1_(Clone)";
            targetArr[1] = "ELEPHANT_1_(Clone)";
            targetArr[2] = "STAG_1_(Clone)";
            targetArr[3] = "STAG_1_(Clone)";
            targetAnimalName = "2 ELEPHANTS, 2 STAGS";
            killLoop = 4; diffAnimal = true;
        }
        else if (missionVal == 12) {
            targetArr[0] = "BEAR_1_(Clone)";
            targetArr[1] = "BEAR_1_(Clone)";
            targetArr[2] = "STAG_1_(Clone)";
            targetArr[3] = "STAG_1_(Clone)";
            targetAnimalName = "2 STAGS, 2 BEARS";
            killLoop = 4; diffAnimal = true;
        }
        else if (missionVal == 13) {
            targetArr[0] = "FOX_1_(Clone)";
            targetArr[1] = "FOX_1_(Clone)";
            targetArr[2] = "HIPPOPOTAMUS_1_(Clone)";
            targetArr[3] = "HIPPOPOTAMUS_1_(Clone)";
            targetArr[4] = "HIPPOPOTAMUS_1_(Clone)";
            targetAnimalName = "2 FOXS, 3 HIPPOPOTAMUS";
            killLoop = 5; diffAnimal = true;
        }
        else if (missionVal == 14) {
            targetArr[0] = "ELEPHANT_1_(Clone)";
            targetArr[1] = "STAG_1_(Clone)";
            targetArr[2] = "STAG_1_(Clone)";
            targetArr[3] = "STAG_1_(Clone)";
            targetArr[4] = "STAG_1_(Clone)";
            targetAnimalName = "1 ELEPHANT, 4 STAGS";
            killLoop = 5; diffAnimal = true;
        }
        else if (missionVal == 15) {
            targetArr[0] = "BEAR_1_(Clone)";
            targetArr[1] = "STAG_1_(Clone)";
            targetArr[2] = "STAG_1_(Clone)";
            targetArr[3] = "SHEEP_1_(Clone)";
            targetAnimalName = "1 SHEEP, 1 BEAR, 2 STAGS";
            killLoop = 4; diffAnimal = true;
        }
        else if (missionVal == 16) {
            targetArr[0] = "FOX_1_(Clone)";
            targetArr[1] = "FOX_1_(Clone)";
            targetArr[2] = "ZEBRA_1_(Clone)";
            targetArr[3] = "ZEBRA_1_(Clone)";
            targetArr[4] = "ZEBRA_1_(Clone)";
            targetAnimalName = "2 FOXS, 3 ZEBRAS";
            killLoop = 5; diffAnimal = true;
        }
        else if (missionVal == 17) {
            targetArr[0] = "RHINOCEROS_1_(Clone)";
            targetArr[1] = "RHINOCEROS_1_(Clone)";
            targetArr[2] = "STAG_1_(Clone)";
            targetArr[3] = "STAG_1_(Clone)";
            targetArr[4] = "STAG_1_(Clone)";
            targetArr[5] = "STAG_1_(Clone)";
            targetAnimalName = "2 RHINOCEROS, 4 STAGS";
            killLoop = 6; diffAnimal = true;
        }
        else if (missionVal == 18) {
            targetAnimalName = "4 STAGS";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 19) {
            targetArr[0] = "RABBIT_1_(Clone)";
            targetArr[1] = "RABBIT_1_(Clone)";
            targetArr[2] = "FOX_1_(Clone)";
            targetArr[3] = "ZEBRA_1_(Clone)";
            targetArr[4] = "ZEBRA_1_(Clone)";
            targetAnimalName = "1 FOX, 2 ZEBRAS, 2 RABBITS";
            killLoop = 5; diffAnimal = true;
        }
        else if (missionVal == 0) {
            targetAnimalName = "3 BOARS";
            killLoop = 3; diffAnimal = false;
        }
        else if (missionVal == 1) {
            targetAnimalName = "3 BEARS";
            killLoop = 3; diffAnimal = false;
        }
        else if (missionVal == 2) {
            targetAnimalName = "4 RHINOCEROS";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 3) {
            targetAnimalName = "3 SHEEPS";
            killLoop = 3; diffAnimal = false;
        }
        else if (missionVal == 4) {
            targetAnimalName = "4 ZEBRAS";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 5) {
            targetAnimalName = "4 STAGS";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 6) {
            targetAnimalName = "4 RABBITS";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 7) {
            targetAnimalName = "4 STAGS";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 20) {
            targetAnimalName = "4 LIONS also safe your self";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 21) {
            targetAnimalName = " 4 WOLFS also safe your self";
            killLoop = 4; diffAnimal = false;
        }
        else if (missionVal == 22) {
            targetAnimalName = "5 ELEPHANTS also safe your self";
            killLoop = 5; diffAnimal = false;
        }
        else if (missionVal == 23) {
            targetAnimalName = "8 WOLFS  also safe your self";
            killLoop = 8; diffAnimal = false;
        }
        else if (missionVal == 24) {
            targetAnimalName = "12 LIONS  also safe your self";
            killLoop = 12; diffAnimal = false;
        }
        // Each call schedules the target panel, whatever the index.
        StartCoroutine(start_Mission());
        
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so the 2.5 s delay only passes while timeScale is above 0.
    /// The method then shows the target panel and freezes play until its Start button is pressed.
    /// </summary>
    IEnumerator start_Mission() {
        yield return new WaitForSeconds(2.5f);
        ismissionTarget = true;
        Time.timeScale = 0; ispausebtn = true;
        isloading = false;
    }
    /// <summary>
    /// For mixed missions the name is checked against the first killLoop entries. The first match
    /// counts and is overwritten with a string that no listed clone name equals, so each slot of a
    /// repeated species needs its own hit; e.g. mission 9 needs three RABBIT hits and one BOAR hit.
    /// Names not in the list are ignored.
    /// </summary>
    public void hitAiName(string aIname) {
        if (diffAnimal) {
            for (int i = 0; i < killLoop; i++) {
                if (targetArr[i] == aIname) {
                    EnemyVal++;
                    Debug.Log("name::=" + targetArr[i] + "val==:" + EnemyVal);
                    targetArr[i] = "aa";
                    break;
                }

            }
        }
        else if (!diffAnimal) {
            EnemyVal++;
        }
        // Because the test is equality, only the kill that brings EnemyVal exactly to killLoop
        // starts Nextmission; later hits move EnemyVal past it and start nothing.
        if (EnemyVal == killLoop) {
            
            StartCoroutine(Nextmission());
            // Runs the ShowInter method on the ads object through Unity's message dispatch.
            ads.SendMessage("ShowInter");
        }
    }
    /// <summary>
    /// isWon is set at once, so a ragdoll call during the 1.1 s wait can no longer end the round as
    /// a loss. Misscomplete advances only when this mission is the furthest one reached; e.g. saved
    /// 3 with mission 3 stores 4, while replaying mission 1 stores 3 again. Reaching 25 shows the
    /// final panel and saves nothing.
    /// </summary>
    IEnumerator Nextmission() {
        isWon = true;
        int currmission = PlayerPrefs.GetInt("Misscomplete");
        if (currmission == missionVal)
            currmission++;
        yield return new WaitForSeconds(1.1f);
        if (currmission >= 25) {
            isGameMissionEnd = true;
            ControlMoveF();
            isOver = true;
            Time.timeScale = 0;
            isgameOver = false; ispausebtn = true; ispause = false;
        }
        else {
            ControlMoveF();
            isOver = true;
            Time.timeScale = 0;

            ismissionComp = true; isgameOver = false; ispausebtn = true; ispause = false; PlayerPrefs.SetInt("Misscomplete", currmission);
        }
    }
    /// <summary>
    /// Shared loss path for the timer and ragdoll: freezes play, disables controls, shows the
    /// game-over panel and runs ShowVideo on the ads object.
    /// </summary>
    public void timeOVER() {
        isOver = true;
        ControlMoveF();
       
        Time.timeScale = 0; 
        isgameOver = true; ispausebtn = true; ispause = false; ismissionComp = false;
        ads.SendMessage("ShowVideo");
    }
    /// <summary>
    /// Has no effect once the mission is won. Otherwise it stops the timer, plays the hit sound if
    /// sound is on and nothing is playing, and shows game over 1.5 s later.
    /// </summary>
    public void ragdoll() {
        if (!isWon) {
            isOver = true;
            if (SoundVal == 0 && !audio.isPlaying)
                audio.PlayOneShot(ArcherHitsound, 0.2f);
            ControlMoveF();
            StartCoroutine(WaitTimeOver());
        }
    }
    public IEnumerator WaitTimeOver() {
        yield return new WaitForSeconds(1.5f);
        timeOVER();
    }
    void ControlMoveT() {
        MoveControle.SetActive(true);
        Spawn_hit.gameObject.SetActive(true);
    }
    void ControlMoveF() {
        MoveControle.SetActive(false);
        Spawn_hit.gameObject.SetActive(false);
    }
    public void ArrowSoundThrow() {
        if (SoundVal == 0 && !audio.isPlaying)
            audio.PlayOneShot(ArrowSound, 0.2f);
    }

    void OnGUI() {
        // Scales all GUI drawing from a 1280x800 layout to the real screen; e.g. 1920x1080 gives a
        // ratio of (1.5, 1.35). The rects below are in 1280x800 units.
        Vector2 ratio = new Vector2(Screen.width / native_width, Screen.height / native_height);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));


        GUI.DrawTexture(new Rect(20, 26, 255, 80), scoreImg);
        GUI.Label(new Rect(190.66667f, 56.969696f, 10f, 10f), EnemyVal.ToString() + "/" + killLoop.ToString(), nameStyle);



        GUI.DrawTexture(new Rect(1000, 26, 255, 80), TimeImg);
        // Seconds below 10 get a leading zero, and minutes always get one; e.g. min 2 and secs 7
        // draw 02:07.
        if (secs < 10)
            GUI.Label(new Rect(1163.6364f, 56.969696f, 10.0f, 10.0f), ("0" + min.ToString() + ":0" + secs.ToString()), nameStyle); else
            GUI.Label(new Rect(1163.6364f, 56.969696f, 10.0f, 10.0f), ("0" + min.ToString() + ":" + secs.ToString()), nameStyle);
       
        // The pause button shows only during play; the freezing panels set ispausebtn to hide it.
        if (!ispausebtn && !isloading) {
            if (GUI.Button(new Rect(1180, 114, 80, 80), string.Empty, PauseBtn)) {

                Time.timeScale = 0;

                ispause = true; ispausebtn = true;
                // Unlike Escape, this button also stops the timer and disables movement; Resume
                // undoes both.
                isOver = true;
                ControlMoveF();
            }
        }
        // Panels are drawn in this order, so the loading overlay, drawn later, covers them.
        if (ispause) {
            GUI.DrawTexture(new Rect(255, 220, 771, 360), PauseImgBack1);

            if (GUI.Button(new Rect(473, 403, 95, 95), string.Empty, MainMenuBtn)) {
                // timeScale is global and stays set across scene loads, so it is reset to 1 before
                // loading or the next scene would start frozen.
                isloading = true;
                Time.timeScale = 1;
                Application.LoadLevel("MainScene_animal");


            }

            if (GUI.Button(new Rect(603, 403, 95, 95), string.Empty, RestartBtn)) {
                isloading = true;
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);

            }
            if (GUI.Button(new Rect(723, 403, 95, 95), string.Empty, ResumeBtn)) {

                Time.timeScale = 1;
                ControlMoveT();

                ispause = false; ispausebtn = false; isOver = false;
            }

        }
        if (isgameOver) {
            GUI.DrawTexture(new Rect(255, 220, 771, 360), GameoverImgBack);

            if (GUI.Button(new Rect(503, 403, 95, 95), string.Empty, MainMenuBtn)) {

                Time.timeScale = 1;
                Application.LoadLevel("MainScene_animal");
            }
            if (GUI.Button(new Rect(673, 403, 95, 95), string.Empty, RestartBtn)) {
                isloading = true;
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
            }

        }

        if (ismissionComp) {

            GUI.DrawTexture(new Rect(255, 220, 771, 360), MissionComImgBack);
            if (GUI.Button(new Rect(673, 403, 95, 95), string.Empty, NextBtn)) {
                isloading = true;
                // Saves the next mission index and reloads this scene, whose Awake then reads the
                // new value.
                missionVal++;
                PlayerPrefs.SetInt("Value", missionVal);

                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(493, 403, 95, 95), string.Empty, MainMenuBtn)) {
                isloading = true;

                Time.timeScale = 1;
                Application.LoadLevel("MainScene_animal");
            }

        }

        if (ismissionTarget) {
            
            GUI.DrawTexture(new Rect(384, 201, 512, 338), targetinfoImgBack);
            // E.g. "Kill 1 BEAR, 3 RHINOCEROS" for mission 8.
            GUI.Label(new Rect(640f, 490.0f, 10.0f, 10.0f), ("Kill " + targetAnimalName), name11);
            if (GUI.Button(new Rect(534, 526, 212, 78), string.Empty, StartBtn)) {

                Time.timeScale = 1;
                ismissionTarget = false; ispausebtn = false;
                ControlMoveT();
            }

        }

        if (isloading) {

            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), LoadImgBack);

            GUI.Label(new Rect(384, 355, 512, 128), "L O A D I N G . . .", loadImg);
        }

        // Shown in place of the mission-complete panel after the last mission.
        if (isGameMissionEnd) {

            GUI.DrawTexture(new Rect(255, 220, 771, 360), GameMissionEndImg);

            if (GUI.Button(new Rect(593, 467, 95, 95), string.Empty, MainMenuBtn)) {
                isloading = true;

                Time.timeScale = 1;
                Application.LoadLevel("MainScene_animal");
            }

        }
    }

    public void countEnemeyDie() {

        checkRange = 1;

    }
    /// <summary>
    /// Passes camera events to arrowCam by method name.
    /// </summary>
    public void CamStart() {
        arrowCam.SendMessage("CamValStart");
    }
    public void Camhit() {
        arrowCam.SendMessage("CamValHit");
    }
}
