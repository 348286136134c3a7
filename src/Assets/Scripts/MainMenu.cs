/*
 * Runs a running tracker's screen flow with Unity's immediate-mode GUI. Four boolean flags pick
 * the main, training, parameters and statistic screens; OnGUI draws whichever is set, and the
 * button handlers and DoBack switch between them. Stored figures live on
 * DataController.dataController, which Awake opens or initializes and the handlers change and
 * save. Steps come from the StepController singleton, which the Start button enables, zeroes and
 * primes through countSpeed. Update advances a session timer from scaled frame time, and leaving
 * the training screen through DoBack adds the session's steps, time, circles and calories to the
 * global totals.
 */
using UnityEngine;
using System.Globalization;

public class MainMenu : MonoBehaviour {

    /// <summary>
    /// Layout unit of one twentieth of the screen height (yMin) and width (xMin); every rect and
    /// most font sizes below are multiples of these.
    /// </summary>
    private float yMin;
    private float xMin;

    /// <summary>
    /// Edit buffers for the parameters text fields, parsed into userCircles and weight whenever the
    /// GUI changes.
    /// </summary>
    private string circlesText = string.Empty;
    private string weightText = string.Empty;
    /// <summary>
    /// Screen selectors. OnGUI tests each one on its own, and every transition clears one flag and
    /// sets another, so one screen is shown at a time.
    /// </summary>
    private bool MainMenuWindow;
    private bool StartWindow;
    private bool ParametersWindow;
    private bool StatisticWindow;
    public Font f;
    public GUISkin mySkin;
    public GUISkin skin2;
    public GUIText runInfo;
    private Rect exitRect;
    private Rect mainLabel;
    private Rect startRect;
    private Rect addCircleRect;
    public Texture2D marketIcon;
    private bool circleCount;
    /// <summary>
    /// Circles done in this session: the AddCircle button raises it, and reaching userCircles ends
    /// the training.
    /// </summary>
    private int currentCircle;
    /// <summary>
    /// Session time in seconds from scaled Time.deltaTime. The Start button resets it, and it is
    /// frozen once endTraining is set.
    /// </summary>
    private float timer;
    private int minutes;
    private int seconds;
    private int fraction;
    private string timerText;
    /// <summary>
    /// Chooses the purchase prompt instead of the totals on the statistic screen.
    /// </summary>
    private bool freeVer = true;
    private bool endTraining;
    private bool paused;
	public string burnFood;	
    /// <summary>
    /// toggle mirrors trainingWithCircles; toggleBoolNew holds what GUI.Toggle returned this pass,
    /// so a change can be detected.
    /// </summary>
    private bool toggle;
    private bool toggleBoolNew;
    /// <summary>
    /// Update sets this on the space key and OnGUI consumes it; screenIndex numbers the files and
    /// starts at 0 for each new instance.
    /// </summary>
    private bool ScreenShot;
    private int screenIndex;

    /// <summary>
    /// Index 0 plays when training ends and index 1 on each added circle, so at least two sources
    /// must be assigned.
    /// </summary>
    public AudioSource[] sounds;

    /// <summary>
    /// The FirstStart key marks that stored data exists. On the first launch DataController is
    /// initialized and the key is written; on later launches the stored data is opened. This runs
    /// before Start, which reads the loaded values.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.HasKey("FirstStart"))
        {
            DataController.dataController.Open();
        }
        else
        {

            Debug.Log("Initialize");
            DataController.dataController.Initialize();
            PlayerPrefs.SetString("FirstStart", "FirstStart");
        }


    }

	// Use this for initialization
	void Start () {
		burnFood = string.Empty;
        runInfo.text = string.Empty;
        // Copies the loaded values into the edit buffers so the parameters fields show them.
        circlesText = string.Empty + DataController.dataController.userCircles;
        weightText = string.Empty + DataController.dataController.weight;
        // The division is done on integers before conversion, so the unit truncates: a 1070 px
        // wide screen gives xMin 53, not 53.5.
        xMin = Screen.width / 20;
        yMin = Screen.height / 20;
        // Step detection stays off until the Start button enables it.
        StepController.stepController.enabled = false;
        // Back, Exit and Pause button: full width less the margins, two units tall, with its top
        // 4.5 units above the bottom edge.
        exitRect = new Rect(xMin, Screen.height - yMin * 4.5f, Screen.width - xMin * 2, yMin * 2);
        mainLabel = new Rect(Screen.width / 2 - xMin * 8, 10, xMin * 16, yMin * 3);
        startRect = new Rect(xMin, yMin * 3, Screen.width - xMin * 2, yMin * 2);
        addCircleRect = new Rect(xMin, Screen.height - yMin * 8, Screen.width / 2 + xMin * 2, yMin * 2);
        runInfo.fontSize = (int)(Screen.width*0.11f);

        // Indexes 0 to 2 map to the three languages; any other value loads no language file.
        switch(DataController.dataController.userLanguageIndex)
        {
            case 0:
                LanguageManager.LoadLanguageFile(Language.English);
                break;
            case 1:
                LanguageManager.LoadLanguageFile(Language.Russian );
                break;
            case 2:
                LanguageManager.LoadLanguageFile(Language.Ukraine );
                break;
        }

        MainMenuWindow = true;
        StartWindow = false;
        ParametersWindow = false;
        StatisticWindow = false;

        // Starts the checkbox in the saved state; any non-zero value counts as on.
        if (DataController.dataController.trainingWithCircles != 0)
        {
            toggle = true;
        }
	}

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is scaled, so the timer stops while paused (timeScale 0). After
        // EndTraining it stays stopped until the next Start resets endTraining.
        if (!endTraining)
        { 
            timer += Time.deltaTime;
        }
	
		// Each x press adds one step to the same counter the accelerometer detector raises.
		if (Input.GetKeyDown ("x")) {
			StepController.stepController.stepCounter++;
		}
		
		// GetKey is true on every frame the key is held, so DoBack runs again and again; after the
		// first call only the main flag is set, and later calls just clear runInfo.
		if (Input.GetKey(KeyCode.Escape)||Input.GetKeyDown("b"))
		{
           DoBack();
		}
		// The capture itself happens later in OnGUI, through the ScreenShot flag.
		if (Input.GetKey(KeyCode.Space))
        {
            ScreenShot = true;
       
        }
	}
    void OnGUI()
    {
  
        mySkin.label.fontSize = Mathf.FloorToInt(yMin * 1.5f);    

        // The chained assignment replaces the size set just above, giving both labels and toggles
        // 8% of the screen width, e.g. 57 on a 720 px screen.
        mySkin.toggle.fontSize = mySkin.label.fontSize = (int)(Screen.width * 0.08f);
        // Buttons and text fields scale with one height unit, e.g. 64 px on a 1280 px tall screen.
        skin2.label.fontSize = Mathf.FloorToInt(yMin);
		mySkin.button.fontSize = Mathf.FloorToInt(yMin);
		mySkin.textField.fontSize = Mathf.FloorToInt(yMin);
		skin2.button.fontSize = Mathf.FloorToInt(yMin);

        GUI.skin = mySkin;
        if (ScreenShot) {

            // Files are named shot_0.png, shot_1.png and so on, in capture order.
            string screenShotName = "shot_" + screenIndex + ".png";
            Application.CaptureScreenshot(screenShotName);
            screenIndex++;
            ScreenShot = false;
        }

        // These are separate ifs, not else-if: when a draw method's button switches the flags, the
        // next block draws the new screen in the same pass.
        if (MainMenuWindow == true)
        {
            DrawMainMenu();
        }
        if (StartWindow == true)
        {
            DrawStartMenu();
        }
        if (ParametersWindow == true)
        {
            DrawParametersMenu();
        }
        if (StatisticWindow == true)
        {
            DrawStatisticMenu();
        }

    }

    void DrawStatisticMenu()
    {
        if (freeVer == false)
        {
            // Splits total seconds into minutes, seconds and hundredths: 125.37 gives 2, 5 and 37,
            // shown as 02:05:037 because the third field is padded to three digits.
            minutes = (int)DataController.dataController.globalTime / 60;
            seconds = (int)DataController.dataController.globalTime % 60;
            fraction = (int)(DataController.dataController.globalTime * 100) % 100;
            timerText = string.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);


            runInfo.text = LanguageManager.GetText("Steps") + ": " + DataController.dataController.globalSteps + "\n" + LanguageManager.GetText("Seconds") + " " + timerText + "\n" + LanguageManager.GetText("Circles") + ": " + DataController.dataController.globalCircles + "\n" + LanguageManager.GetText("cal")+": "+DataController.dataController.globalCalories;

            skin2.button.fontSize = 15;
            GUI.Label(new Rect(10,0,(Screen.width - 40),50),LanguageManager.GetText("Erase"),skin2.label);
            if (GUI.Button(new Rect(Screen.width - xMin * 5.5f, 5, Screen.width / 2 - xMin * 5, yMin), LanguageManager.GetText("EraseButton"), skin2.button))
            {
              
                // DeleteAll also removes the FirstStart key that Awake checks.
                // DataController.Initialize is then called, the same call Awake makes on a first
                // launch.
                PlayerPrefs.DeleteAll();
                DataController.dataController.Initialize();

            }
        }
        if (freeVer == true)
        {
            GUI.Label(new Rect(10, 10, Screen.width - 10, Screen.height), LanguageManager.GetText("buyPro"));
            // The market icon opens the app's store page.
            if (GUI.Button(new Rect(Screen.width / 2 - xMin * 8, Screen.height / 2, xMin * 16, yMin * 4),marketIcon))
            {
                Application.OpenURL("market://details?id=com.Zaltetix_apps.Run_User_Run_2_Pro");
            }
        }
        // Going back from statistics does not save.
        if (GUI.Button(exitRect, LanguageManager.GetText("Back")))
        {
         	DoBack();
        }
    }

    void DrawMainMenu()
    {
        GUI.Label(mainLabel, LanguageManager.GetText("Welcome"));
       
        // Starts a session: enables detection, zeroes the step counter and lets countSpeed seed
        // stepBurn and schedule its per-minute recalculation. It then resets the timer, circle
        // count and end flag before switching to the training screen.
        if (GUI.Button(startRect, LanguageManager.GetText("Start")))
        {
            StepController.stepController.enabled = true;
            StepController.stepController.stepCounter = 0;
			StepController.stepController.countSpeed();
            MainMenuWindow = false;
            StartWindow = true;
            endTraining = false;
            timer = 0;
            currentCircle = 0;
        }
        if (GUI.Button(new Rect(xMin, yMin * 7, Screen.width - xMin * 2, yMin * 2),LanguageManager.GetText("Parameters")))
        {
            MainMenuWindow = false;
            ParametersWindow = true;
        }
        if (GUI.Button(new Rect(xMin, yMin * 10, Screen.width - xMin * 2, yMin * 2),LanguageManager.GetText("Statistic")))
        {
            MainMenuWindow = false;
            StatisticWindow = true;
        }
        if (GUI.Button(exitRect, LanguageManager.GetText("Exit")))
        {
            DoExit();
        }
    }

    void DrawParametersMenu()
    {
        GUI.Label(mainLabel, LanguageManager.GetText("Welcome"));
       
        toggleBoolNew = GUI.Toggle(new Rect(xMin, yMin * 2.3f, Screen.width, yMin * 2), toggle, LanguageManager.GetText("ParametersCount"));
        // GUI.Toggle returns the passed state unless it was clicked, so a difference means the
        // user changed it this pass; the choice is stored as 1 or 0.
        if (toggleBoolNew != toggle)
        {
            if (toggleBoolNew == true)
            {
                DataController.dataController.trainingWithCircles = 1;

            }
            else
            {
                DataController.dataController.trainingWithCircles = 0;

            }
            toggle = toggleBoolNew;
        }
        // The circles field shows only while circle training is on, but its buffer is still parsed
        // below when hidden.
        if (DataController.dataController.trainingWithCircles != 0)
        {

            GUI.Label(new Rect(0, yMin * 4, (Screen.width - xMin * 6), yMin * 2), LanguageManager.GetText("SelectCircles"));
            circlesText = GUI.TextField(new Rect(Screen.width - xMin * 6, yMin * 4, xMin * 6, yMin * 1.5f), circlesText, 25);
        }
        GUI.Label(new Rect(0, yMin * 6, (Screen.width - xMin * 6), yMin * 2), LanguageManager.GetText("SelectWeight"));
        weightText = GUI.TextField(new Rect(Screen.width - xMin * 6, yMin * 6, xMin * 6, yMin * 1.5f), weightText, 25);
        // Any control in this pass sets GUI.changed, so both buffers are parsed again together.
        // int.TryParse writes 0 when it fails, so an empty field or text such as 70kg sets the
        // value to 0.
        if (GUI.changed)
        {
            int.TryParse(weightText, out DataController.dataController.weight);
            int.TryParse(circlesText, out DataController.dataController.userCircles);

        }
        // Leaving this screen through DoBack saves the parameters.
        if (GUI.Button(exitRect, LanguageManager.GetText("Back")))
        {
         	DoBack();
        }
    }

    void DrawStartMenu()
    {
        // Same minutes, seconds and hundredths split as the statistic screen, here from the
        // session timer.
        minutes = (int)timer / 60;
        seconds = (int)timer % 60;
        fraction = (int)(timer * 100) % 100;
        timerText = string.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);
        if (paused) GUI.Label(mainLabel, LanguageManager.GetText("Welcome"));
       
        // runInfo is built again from scratch on every GUI pass.
        runInfo.text = LanguageManager.GetText("Steps") + ": " + StepController.stepController.stepCounter;
        if (DataController.dataController.trainingWithCircles != 0)
        {
            runInfo.text += "\n" + LanguageManager.GetText("Circles") + ": " + currentCircle + " " + LanguageManager.GetText("of") + " " + DataController.dataController.userCircles + "\n" + LanguageManager.GetText("BestTime") + " " + DataController.dataController.bestTime;
        }
        runInfo.text += "\n" + LanguageManager.GetText("Seconds") + " " + timerText;
        // Calories shown are the current per-step rate times all steps this session, with one
        // decimal in Russian culture, so 12.34 shows as 12,3 in any menu language.
        runInfo.text += "\n" + LanguageManager.GetText("Burn") + ": " + (StepController.stepController.stepBurn * StepController.stepController.stepCounter).ToString("N1",CultureInfo.CreateSpecificCulture("ru-RU")) +LanguageManager.GetText("cal");
		  

		
        // Finishes once the target is reached. endTraining keeps EndTraining from running twice,
        // and a target of 0 never triggers it because currentCircle must be above 0.
        if ((currentCircle > 0) && (currentCircle == DataController.dataController.userCircles) && (endTraining!=true))
        {
            EndTraining();
        }

        // While running, the bottom button pauses. timeScale 0 stops the scaled timer and also
        // FixedUpdate, so neither time nor accelerometer steps add up.
        if (paused != true)
        {
            if (GUI.Button(exitRect, LanguageManager.GetText("Pause")))
            {
                Debug.Log("Pause button");
                Time.timeScale = 0f;
                paused = true;
            }
            if ((DataController.dataController.trainingWithCircles != 0) && (GUI.Button(addCircleRect, LanguageManager.GetText("AddCircle"))))
            {
                sounds[1].Play();
                currentCircle++;
            }
        }
        // While paused, the same rect holds Resume. This check comes after the pause block, so a
        // Pause click in this pass draws Resume at once.
        if ((paused == true) && (GUI.Button(exitRect, LanguageManager.GetText("Resume"))))
        {
            Debug.Log("UnPause button");
            Time.timeScale = 1f;
            paused = false;
        }
        // Stop shares the mainLabel rect with the Welcome label, which shows only while paused.
        if ((paused != true) && (GUI.Button(mainLabel, LanguageManager.GetText("Stop"), skin2.button)))
        {
            Debug.Log("Stop button");

            DoBack();



        }

    }

    /// <summary>
    /// Returns to the main screen from whichever screen is open. From training it first adds the
    /// session to the global totals, counting calories as stepBurn times steps like the live
    /// display, then saves. From parameters it only saves; from statistics it saves nothing.
    /// Clearing runInfo removes the text from the screen.
    /// </summary>
    void DoBack()
    {
        if (StartWindow == true)
        {
            DataController.dataController.globalSteps += StepController.stepController.stepCounter;
            DataController.dataController.globalTime += timer;
            DataController.dataController.globalCircles += currentCircle;
            DataController.dataController.globalCalories += (StepController.stepController.stepBurn * StepController.stepController.stepCounter);
            StartWindow = false;
            MainMenuWindow = true;
            DataController.dataController.Save();


        }
        if (ParametersWindow == true)
        {
            ParametersWindow = false;
            MainMenuWindow = true;
            DataController.dataController.Save();
        }
        if (StatisticWindow == true)
        {
            StatisticWindow = false;
            MainMenuWindow = true;
        }
        runInfo.text = string.Empty;
    }

    void EndTraining()
    {
        // Disabling StepController freezes the step count, and endTraining freezes the timer;
        // allTime records this session's time.
        StepController.stepController.enabled = false;
        endTraining = true;
        DataController.dataController.allTime = timer;
        Debug.Log("timer: "+timer+" bestTime: "+DataController.dataController.bestTime);
        sounds[0].Play();
        // A bestTime of 0 counts as no record, so the first finish always sets it: from 0, a 95.2
        // s run stores 95.2, and a later 101 s run does not replace it. Saving happens only on a
        // new best.
        if ((timer < DataController.dataController.bestTime) || (DataController.dataController.bestTime == 0))
        {
            Debug.Log("New best time!");
            DataController.dataController.bestTime = timer;
            DataController.dataController.Save();
        }
    }
    void DoExit()
    {
        Debug.Log("Exit Application");
        // Saves before quitting, so values changed since the last save are kept.
        DataController.dataController.Save();
        Application.Quit();
    }
}
