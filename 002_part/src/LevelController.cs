/*
 * Runs one endless-runner level: it builds a chain of track modules from a pool, moves the
 * character along their lane waypoints each frame, and handles lane changes, pickups, timed power
 * effects, death, continue and restart. Each module's waypoints are appended to one shared queue,
 * `pathNodes`. `Update` consumes that queue from the front while `currentWaypointIndex` counts
 * what is left of the current module. When that count runs out, `prepareForNextModule` hands over
 * to the module that `createNextModule` already attached ahead. Start-up runs `Start`, then
 * `playBeginLevelCameraAnim`, then the camera tween callback, then `startMoving`. A death runs
 * `die`, then either `resetLevel` (continue) or `onContinueNo` and the end popup, with `tryAgain`
 * starting a fresh run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelController : MonoBehaviour
{	
	public static LevelController instance;		//Singleton para acceso global
	
	public GameObject loadingScreen;			//El loadingScreen
    public CameraFlollow cameraScript;			//Hermoso script de la cámara
	public GameObject startingModule;			//El módulo inicial
	public GameObject character;				//El Bicho
	Character characterScript;					//El script del Bicho
	Transform characterTransform;
	public GameHud gameHud;
	public ComboAnimation comboScript;
    #region variables
	/// <summary>
	/// Module whose waypoints the character is consuming now; nextModule is the one already
	/// attached after it, whose waypoints are already queued behind.
	/// </summary>
	Module currentModule;													//Cache
	Module nextModule;
	/// <summary>
	/// Number of waypoints of the current module not yet consumed; it grows by a module's node
	/// count when that module becomes current and drops by one per node passed, and by SKIP or 20
	/// when nodes are skipped.
	/// </summary>
	int currentWaypointIndex;

    [HideInInspector]
    public float distancePassed = 0;
	/// <summary>
	/// Base forward speed in world units per second; it only grows with distance, capped at
	/// MAX_SPEED.
	/// </summary>
	float speed = Configuration.MIN_START_SPEED;							//Velocidad actual
	/// <summary>
	/// Speed actually used for movement in Update; tweens for lightning, drunk and respawn drive it
	/// away from speed and back again.
	/// </summary>
	float modifiedSpeed = Configuration.MIN_START_SPEED;
    [HideInInspector]
    public bool paused = true;												//Paused
	int currentPath = 1;													//Donde estamos parados (0=Izquierda, 1=Medio, 2=Derecha)

	/// <summary>
	/// Queue of waypoints for the current and the next module; index 0 is the next target, and each
	/// PathNode holds one node per lane, indexed by currentPath.
	/// </summary>
	List<PathNode> pathNodes;
	[HideInInspector]
	public int cherries = 0;												//Cherry counter
	[HideInInspector]
	public int redCherries = 0;												//Cherry counter
	[HideInInspector]
	public int greenCherries = 0;											//Green Cherry counter
	[HideInInspector]
	public int magnets = 0;
	[HideInInspector]
	public int usedMelons = 0;												//Melons counter
	[HideInInspector]
	public int usedFlashes = 0;
	float distanceNoCherries = 0;											//Distancia sin cerezas
	[HideInInspector]
	public float maxDistanceNoCherries = 0;									//Máxima distancia sin cerezas
	/// <summary>
	/// Distances at which the last power-up, power-down and letter tile were taken, passed to each
	/// new module's init.
	/// </summary>
	float lastPowerUpDistance = 0;
	float lastPowerDownDistance = 0;
	float lastLetterTileDistance = 0;
	/// <summary>
	/// Deaths in this run; it is the exponent of the continue price, so each continue costs about
	/// twice the last.
	/// </summary>
	int deaths = 0;

	float lastCherryTime = 0;												//Para chequear si las cerezas están una atrás de otra (combo)
	/// <summary>
	/// Red or yellow cherries taken less than 0.3 s apart; every tenth one counts as a combo.
	/// </summary>
	int cherriesInARow = 0;													//Pa saber.
	float lastComboTime = 0;												//Para desaparecer el comboText si pasó mucho tiempo desde la última combo
	int combosInARow = 0;													//Combo counter
	[HideInInspector]
	public int maxCombos = 0;
	/// <summary>
	/// Waypoints dropped from the queue on a lane change, so the character cuts diagonally to the
	/// node three ahead in the new lane instead of moving sideways.
	/// </summary>
	const int SKIP = 3;
		
	/// <summary>
	/// Distance at which the next module-type transition is inserted; it moves up by
	/// MODULE_TYPE_CHANGE_DISTANCE each time one is reached.
	/// </summary>
	int distanceForNextTypeModule = Configuration.MODULE_TYPE_CHANGE_DISTANCE;
	
	/// <summary>
	/// Amount added to speed at each module-type transition.
	/// </summary>
	const float SPEED_CHANGE = .2f;
	/// <summary>
	/// Score multiplier, reread from LevelUtils whenever movement resumes or restarts.
	/// </summary>
	[HideInInspector]
	public int multiplier = 1;

	[HideInInspector]
	public int saveMeUsed = 0;
	[HideInInspector]
	public int melons = 0;
	[HideInInspector]
	public int treasureBoxes = 0;
	/// <summary>
	/// Set only when this run beats a stored high score that was already above 1000.
	/// </summary>
	[HideInInspector]
	public bool gotHighScore = false;

	string debugModuleName;													//Para debuggear se guarda, no tocar
	#endregion	
	
	void Awake()
	{
	    // A second LevelController only prints a warning; instance keeps pointing at the first
	    // one.
	    if(LevelController.instance)
	    {
	        print("Only one instance of the LevelController script in a scene is allowed");
	    }
	    else
	    {	        
	        LevelController.instance = this;
	        // Turns off the GUI layout pass for this behaviour's OnGUI calls.
	        useGUILayout = false;
	    }
	}

	void Start()
	{
	    // init sets the start speed, creates the waypoint list and caches the character before the
	    // starting module is initialised; the starting module's waypoints are only queued later,
	    // in startMoving.
	    init();
		createStartingModule();
    }
	
	public static int getCurrentPath()
	{
		// Static shortcut for the lane index (0 to 2); it reads through the singleton.
		return (int)LevelController.instance.currentPath;
	}

	public void playBeginLevelCameraAnim()
	{
		Configuration.lastScreen(FlurryEvents.SCREEN_IN_GAME);
		
		// The camera is parented to a temporary "CameraChair" object so iTween can move the chair
		// along the intro path while the camera keeps its own local offset.
		GameObject cameraChair = new GameObject();
		cameraChair.name = "CameraChair";
		cameraChair.transform.position = ((GameObject)cameraScript.gameObject).transform.position;
		cameraChair.transform.rotation = ((GameObject)cameraScript.gameObject).transform.rotation;
		((GameObject)cameraScript.gameObject).transform.parent = cameraChair.transform;
		
		// Look target set a little above the character's pivot; the tween turns the camera toward
		// it for the whole 3 second flight.
		Vector3 eyes = characterTransform.position + new Vector3(0, 0.255f, 0);
		
		iTween.MoveTo(cameraChair, iTween.Hash("path", iTweenPath.GetPath("IntroToGameCameraPath"), "movetopath", false, "orienttopath", false, "time", 3, "delay", 0, "easetype", "easeInCubic", "looktarget", eyes, "looktime", 0.0f, "oncomplete", "onBeginLevelCameraComplete", "oncompletetarget", gameObject));
		
		characterScript.playStartAnim();
	}
	
	void onBeginLevelCameraComplete()
	{
		// The camera's parent is the chair made in playBeginLevelCameraAnim; the camera is
		// detached before the chair is destroyed so it is not destroyed with it.
		GameObject bug = ((GameObject)cameraScript.gameObject).transform.parent.gameObject;
		cameraScript.transform.parent = null;
		Destroy(bug);
		
		gameHud.gameStarted();
		
		startMoving();
	}
    
    //Crea el siguiente módulo según las opciones posibles del anterior
    public void createNextModule(PathTaken.Branch branch)
    {
        // Called through the module's create-next callback; picks the module to attach after
        // currentModule, places it at currentModule's exit marker and appends its waypoints to the
        // queue. Once distancePassed reaches the threshold, the current module's transition module
        // is used and the base speed rises by 0.2. Otherwise a random name is picked from one of
        // four lists. With MODULE_TYPE_CHANGE_DISTANCE 500, transitions come at 500, 1000, 1500
        // and so on.
        GameObject tmpNextModule = null;
        
        //CAMBIO DE TIPO DE MÓDULO
        if (distancePassed >= distanceForNextTypeModule)
        {
			// The threshold moves forward first, so a single crossing gives exactly one
			// transition.
			distanceForNextTypeModule += Configuration.MODULE_TYPE_CHANGE_DISTANCE;
			
			// indexInPool returns -1 for a name the pool does not hold; only a found index is
			// taken from the pool.
			int transitionModuleIndex = ModulePool.indexInPool(currentModule.getTransitionModule());
			if(transitionModuleIndex != -1)
			{
				tmpNextModule = ModulePool.getFromPool(transitionModuleIndex);
			}
			
			//Speed up
				speed += SPEED_CHANGE;
				// Example: speed 7.9 with MAX_SPEED 8 gives 8.1, clamped back to 8.
				if(speed > Configuration.MAX_SPEED) speed = Configuration.MAX_SPEED;
				
				// While lightning or drunk tweens own modifiedSpeed, it is left alone; those
				// effects tween back to the new speed when they end.
				if(!characterScript.gotLightning && !DrunkController.instance.hasDrunk)
				{
					modifiedSpeed = speed;
				}
        }
        //CREAR MÓDULO NORMAL
        else
        {
			var randomModuleIndex = 0;
			// Redraws until the chosen name exists in the pool (index not -1).
			do
			{
				// Easy lists are used only until either the best run ever or this run reaches
				// EASY_MODE meters.
				if (Configuration.longestRun() >= Configuration.EASY_MODE || (int)distancePassed >= Configuration.EASY_MODE)
				{
					// Branch ONE draws from the first list and any other branch from the second,
					// so a fork can lead to different follow-ups.
					if (branch == PathTaken.Branch.ONE)
					{
						randomModuleIndex = ModulePool.indexInPool(currentModule.possibleNextModules[(int)Random.Range(0, currentModule.possibleNextModules.Length)]);
					}
					else
					{
						randomModuleIndex = ModulePool.indexInPool(currentModule.possibleNextModules2[(int)Random.Range(0, currentModule.possibleNextModules2.Length)]);
					}
				}
				else
				{
					if (branch == PathTaken.Branch.ONE)
					{
						randomModuleIndex = ModulePool.indexInPool(currentModule.possibleEasyNextModules[(int)Random.Range(0, currentModule.possibleEasyNextModules.Length)]);
					}
					else
					{
						randomModuleIndex = ModulePool.indexInPool(currentModule.possibleEasyNextModules2[(int)Random.Range(0, currentModule.possibleEasyNextModules2.Length)]);
					}
				}
			}while(randomModuleIndex == -1);

			tmpNextModule = ModulePool.getFromPool(randomModuleIndex);
        }
        
		// Each module is laid at the previous one's exit transform, so the track stays continuous
		// in position and heading.
		tmpNextModule.transform.position = currentModule.nextModulePosition.transform.position;
		tmpNextModule.transform.rotation = currentModule.nextModulePosition.transform.rotation;
        
		nextModule = tmpNextModule.GetComponent<Module>();
		// Pooled modules are reused, so reset clears state from their last use before init gives
		// the current distances for placing pickups.
		nextModule.reset();
		nextModule.init(this, distancePassed, currentModule.hasPowerUp(), currentModule.hasPowerDown(), lastPowerUpDistance, lastPowerDownDistance, lastLetterTileDistance);
		// Appending here puts the next module's nodes right behind the current module's remaining
		// nodes, which the look-ahead reads at indices 10 and 20 need near a module's end.
		addMoreNodes(nextModule.getPathNodes());
    }

    /// <summary>
    /// Pauses or resumes the game clock and every timed effect together; status true pauses.
    /// </summary>
    public void pause(bool status)
    {
		// The current cherry-free stretch is recorded before pausing, so it is not lost if the run
		// ends from the pause screen.
		maxDistanceNoCherries = Mathf.Max(maxDistanceNoCherries, distanceNoCherries);
        paused = status;
		
		var titleMainTmp = GameObject.Find("TitleMainScript");
		var titleMain = titleMainTmp.GetComponent<TitleMain>() as TitleMain;
		
        if (paused)
        {
            // A time scale of 0 makes Time.deltaTime zero, so movement and time-based tweens stop
            // as well as the paused checks.
            Time.timeScale = 0.0f;
			iTween.Pause(titleMain.magnifier);
			LightningController.pauseLightning(true);
			MagnetContoller.pauseMagnet(true);
			MistController.pauseMist(true);
			DrunkController.pauseDrunk(true);
			characterScript.stopRotating();

        }
        else
        {
            Time.timeScale = 1.0f;
			iTween.Resume(titleMain.magnifier);
			LightningController.pauseLightning(false);
			MagnetContoller.pauseMagnet(false);
			MistController.pauseMist(false);
			DrunkController.pauseDrunk(false);
			characterScript.startRotating();
			// The multiplier is reread on resume in case it changed while paused.
			multiplier = LevelUtils.multiplier();
        }        
    }

    /// <summary>
    /// Coroutine for a death. It stops input and movement, clears every effect, plays the death
    /// animation and camera or fall motion, then after one second either offers a paid continue or,
    /// before the tutorial is passed, restarts for free.
    /// </summary>
    public IEnumerator die(DeathType dt)
    {
		// Setting paused and dead first stops Update's movement and ignores swipes for the rest of
		// the sequence.
		paused = true;
		characterScript.dead = true;
		
		characterScript.gotMagnet = false;
		characterScript.gotLightning = false;
		characterScript.setupShield(false);
		gameHud.enableMagnet(false);
		gameHud.enableLightning(false);
		gameHud.CancelInvoke();
		gameHud.resetTurbo(true);
		MagnetContoller.stopMagnet();
		LightningController.stopLightning();
		DrunkController.stopDrunk();
		ShieldController.stopShield();
		
		characterScript.stopRotating();
		StartCoroutine(characterScript.playDieAnim(dt));
		cameraScript.setFollowing(false);
		
        switch (dt)
        {
		    case DeathType.Collide:
				SoundManager.playHit();
				SoundManager.playBugHit(Configuration.currentCharacterId());
                iTween.ShakePosition(((GameObject)(Camera.main.gameObject)), iTween.Hash("y", 0.05f, "time", 0.2f, "easetype", "linear"));
                break;
		    case DeathType.FallForward:
				SoundManager.playFall();
                // Fall time shrinks with speed: speed 4 gives 2.4 - 0.4 = 2.0 s to drop 2 units.
                iTween.MoveTo(character, iTween.Hash("y", (characterTransform.position.y - 2.0f), "time", (2.4f - (speed / 10)), "easetype", "linear"));
                break;
		    case DeathType.FallLeft:
				SoundManager.playFall();
				// The character drops 2 units while drifting 1 forward and 0.5 to its left; speed
				// 4 gives 2.2 - 0.8 = 1.4 s.
				iTween.MoveTo(character, iTween.Hash("position", (((characterTransform.forward * 1.0f) + (-characterTransform.up * 2.0f)) + (-characterTransform.right * 0.5f)) + characterTransform.position, "time", (2.2f - (speed / 5)), "easetype", "linear"));
                break;
		    case DeathType.FallRight:
				SoundManager.playFall();
				iTween.MoveTo(character, iTween.Hash("position", (((characterTransform.forward * 1.0f) + (-characterTransform.up * 2.0f)) + (characterTransform.right * 0.5f)) + characterTransform.position, "time", (2.2f - (speed / 5)), "easetype", "linear"));
                break; 
        }
		
		if(Configuration.tutorialPassed())
		{
			PopupManager.instance.hudCam = Utils.getCamera("HudCam");
			// Price doubles per death and is capped at 256 before the upgrade discount: deaths 0
			// gives 1, deaths 3 gives 8 and deaths 9 gives 512, capped to 256. With upgrade level
			// 2 and a discount of 1 per level, deaths 3 gives 8 - 2 = 6.
			int price = (int)Mathf.Pow(2f, deaths);
			price = Mathf.Min(price, 256) - Configuration.upgrade("saveMeCost") * PowerUp.UPDATE_SAVE_ME_COST;
			yield return new WaitForSeconds(1.0f);
			// The popup shows and charges at least 1, so affordability is checked against that.
			if(Configuration.melons() >= Mathf.Max(1, price))
			{
				PopupManager.instance.showContinuePopup(Mathf.Max(1, price), "onContinueYes", "onContinueNo", gameObject, true);
			}
			else
			{
				// Without enough melons, the run ends directly as if the player had declined.
				onContinueNo();
			}
			// The death is counted after the popup request, so a later continue uses deaths - 1 to
			// price this same death.
			deaths++;
		}
		else
		{
			// Before the tutorial is passed there is no popup or cost: after one second the level
			// restarts from the restart module.
			yield return new WaitForSeconds(1.0f);
			PopupManager.instance.clearPopups();
			resetLevel();
		}
    }
	
	public void onContinueYes()
	{
		// Continues the same run: resetLevel keeps distance, cherries and speed.
		resetLevel();
		
		// Recomputes the price die offered. Because die incremented deaths after showing the
		// popup, deaths - 1 is the exponent it used, and the same Max(1, ...) floor applies.
		var price = Mathf.Max(1, Mathf.Min((int)Mathf.Pow(2f, deaths - 1), 256) - Configuration.upgrade("saveMeCost") * PowerUp.UPDATE_SAVE_ME_COST);
		usedMelons += price;
		saveMeUsed++;
	}

	/// <summary>
	/// Ends the run. Stats are saved before goals are processed, so goals compare against records
	/// that already include this run.
	/// </summary>
	public void onContinueNo()
	{
		MistController.stopMist();
		saveEndGameStats();
		processGoals();
		
		// Treasure boxes found in the run get their own popup first; its close callback then shows
		// the end screen.
		if(treasureBoxes > 0)
		{
			PopupManager.instance.showTreasureBoxPopup(treasureBoxes, "onTreasureBoxClosed", gameObject);
		}
		else
		{
			showEndGamePopup();
		}
	}
	
	void onTreasureBoxClosed()
	{
		print("onTreasureBoxClosed");
		showEndGamePopup();
	}
	
	/// <summary>
	/// The end popup's retry action calls tryAgain on this object by name.
	/// </summary>
	void showEndGamePopup()
	{
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
		PopupManager.instance.showEndGamePopup(this, "tryAgain", gameObject);		
		BackgroundMusic.instance.stopMusic();
	}
	
	/// <summary>
	/// Starts a completely new run after the end screen: every counter goes back to zero and the
	/// level is rebuilt from the starting module, unlike resetLevel, which keeps the run's
	/// progress.
	/// </summary>
	void tryAgain()
    {
		print("tryAgain");
		
		// The character may have been switched on the end screen, so its references are reread
		// before anything uses them.
		updateCharacter();
		
		cherries = 0;
		redCherries = 0;
		greenCherries = 0;
		magnets = 0;
		usedMelons = 0;
		usedFlashes = 0;
		distanceNoCherries = 0;
		maxDistanceNoCherries = 0;
		lastPowerUpDistance = 0;
		lastPowerDownDistance = 0;
		lastLetterTileDistance = 0;
		deaths = 0;
		
		lastCherryTime = 0;
		cherriesInARow = 0;
		lastComboTime = 0;
		combosInARow = 0;
		maxCombos = 0;
		saveMeUsed = 0;
		melons = 0;
		multiplier = 1;
		treasureBoxes = 0;
		gotHighScore = false;
		
		distancePassed = 0;
		distanceForNextTypeModule = Configuration.MODULE_TYPE_CHANGE_DISTANCE;

        characterScript.gotMagnet = false;
		characterScript.gotLightning = false;
		gameHud.resetHud();
		BackgroundMusic.instance.startPlayMusic();
		MagnetContoller.stopMagnet();
		LightningController.stopLightning();
		MistController.stopMist();
		ShieldController.stopShield();
		DrunkController.stopDrunk();

		// Combo display is reset with a count of 0, the same call gotCherry makes when a streak
		// expires.
		comboScript.SpawnComboAtRandomPosition(0);

		// A fresh queue and lane 1, the middle lane, so the first waypoint is read from a clean
		// list.
		pathNodes = new List<PathNode>();
		currentWaypointIndex = 0;
		currentPath = 1;
		
		// Tutorial runs start at their own lower speed; the base and used speeds are set equal, so
		// no tween is in effect.
		if(Configuration.tutorialPassed())
		{
			speed = Configuration.MIN_START_SPEED;
			modifiedSpeed = speed;
		}
		else
		{
			speed = Configuration.MIN_START_SPEED_TUTORIAL;
			modifiedSpeed = speed;
		}

		// Stops this object's coroutines, including a die sequence still waiting, before modules
		// are returned to the pool.
		StopAllCoroutines();
		
		if(currentModule != null) 
		{
			currentModule.OnDestroy();
            ModulePool.doReturnToPool(currentModule.gameObject);
		}
		if(nextModule != null) 
		{
			nextModule.OnDestroy();
            ModulePool.doReturnToPool(nextModule.gameObject);
		}
        
		// The starting module is placed at the origin turned 90 degrees, the layout it has at
		// first launch.
		startingModule.transform.position = new Vector3(0,0,0);
        startingModule.transform.rotation = Quaternion.Euler(0,90,0);
        startingModule.SetActive(true);
		currentModule = startingModule.GetComponent<Module>();

		currentModule.reset();
		currentModule.init(this, distancePassed, false, false, lastPowerUpDistance, lastPowerDownDistance, lastLetterTileDistance);
		currentModule.setCreateNextModuleCallback("createNextModule", gameObject);

		// Only the starting module's nodes are queued; its next module is added later through the
		// callback set just above.
		currentWaypointIndex += currentModule.getPathNodes().Length;
		addMoreNodes(currentModule.getPathNodes());
		
		iTween.Stop(character);
		// The character is put on the first waypoint of the middle lane; iTween.Stop first cancels
		// any fall tween still moving it.
		characterTransform.position = pathNodes[0].getNode()[currentPath].position;
		characterTransform.rotation = Quaternion.Euler(0, 180, 0);
		cameraScript.alignCamera();
		cameraScript.gameObject.camera.fieldOfView = 60;
		cameraScript.distance = 1.0f;
		cameraScript.setFollowing(true);
		
		characterScript.restoreEyes();
		characterScript.startRotating();
		multiplier = LevelUtils.multiplier();
		paused = false;
		characterScript.dead = false;
		
		ZoneController.instance.resetAll();
    }
	
	/// <summary>
	/// Adds this run's cherries, distance and game count to the saved totals and updates the
	/// records for score, run length and cherries.
	/// </summary>
	void saveEndGameStats()
	{
		Configuration.cherries(Configuration.cherries() + cherries);
		var score = LevelUtils.score((int)distancePassed, cherries);
		
		if(score > Configuration.highestScore())
		{
			// A new best only counts as a high score when the old record was above 1000, so early
			// runs that beat a low score do not set the flag.
			if(Configuration.highestScore() > 1000)
			{
				gotHighScore = true;
			}
			
			Configuration.highestScore(score);
		}
		
		if((int)distancePassed > Configuration.longestRun())
		{
			Configuration.longestRun((int)distancePassed);
		}
		
		if(cherries > Configuration.mostCherries())
		{
			Configuration.mostCherries(cherries);
		}
		
		// These totals grow on every finished run, whatever its result.
		Configuration.totalGames(Configuration.totalGames() + 1);
		Configuration.totalDistance(Configuration.totalDistance() + (int)distancePassed);
		Configuration.totalCherries(Configuration.totalCherries() + cherries);
	}
	
	/// <summary>
	/// Checks each active, not yet passed goal against this run. Single-run goals compare this
	/// run's counters with the target. Multiple-run goals add this run to a saved total and zero
	/// that total once the target is met.
	/// </summary>
	void processGoals()
	{
		// The last cherry-free stretch may still be running at death, so it is folded into the
		// maximum before the meters_no_cherries check.
		maxDistanceNoCherries = Mathf.Max(maxDistanceNoCherries, distanceNoCherries);
		var score = LevelUtils.score((int)distancePassed, cherries);
		
		for(var i = 0; i < GoalsData.CURRENT_GOAL_IDS.Length; i++)
		{
			// Empty goal slots and goals already passed are skipped.
			if(GoalsData.CURRENT_GOAL_IDS[i] != null && !Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i]))
			{
				var goal = GoalsData.GOALS_DATA[GoalsData.CURRENT_GOAL_IDS[i]] as Hashtable;
				
				if((string)goal["run"] == "single")
				{
					switch((string)goal["action"])
					{
						case "run":
							switch((string)goal["type"])
							{
								case "meters":
									if((int)distancePassed >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
									break;
								case "meters_no_cherries":
									if((int)maxDistanceNoCherries >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
									break;
							}
							break;
						case "collect":
							switch((string)goal["type"])
							{
								case "red_cherries":
									if(redCherries >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
									break;
								case "green_cherries":
									if(greenCherries >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
									break;
								case "magnets":
									if(magnets >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
									break;
							}
							break;
						case "use":
							switch((string)goal["type"])
							{
								case "melons":
									if(usedMelons >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
									break;
								case "flashes":
									if(usedFlashes >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
									break;
							}
							break;
						case "score":
							if(score >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
							break;
						case "beat":
							// Runs after saveEndGameStats, so a run that set a new record equals
							// the stored highest score and passes; any lower score does not.
							if(score >= Configuration.highestScore()) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
							break;
						case "combo":
							if(maxCombos >= (int)goal["target"]) Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
							break;
					}
				}
				else if((string)goal["run"] == "multiple")
				{
					switch((string)goal["action"])
					{
						case "run":
							// The run's distance is added to the saved total before the check. For
							// example, 800 saved plus a 300 m run reaches a 1000 target, and the
							// total goes back to 0.
							Configuration.distanceMultipleRuns(Configuration.distanceMultipleRuns() + (int)distancePassed);
							if(Configuration.distanceMultipleRuns() >= (int)goal["target"])
							{
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
								Configuration.distanceMultipleRuns(0);
							}
							break;
						case "collect":
							switch((string)goal["type"])
							{
								case "cherries":
									Configuration.cherriesMultipleRuns(Configuration.cherriesMultipleRuns() + cherries);
									if(Configuration.cherriesMultipleRuns() >= (int)goal["target"])
									{
										Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
										Configuration.cherriesMultipleRuns(0);
									}
									break;
								case "green_cherries":
									Configuration.greenCherriesMultipleRuns(Configuration.greenCherriesMultipleRuns() + greenCherries);
									if(Configuration.greenCherriesMultipleRuns() >= (int)goal["target"])
									{
										Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
										Configuration.greenCherriesMultipleRuns(0);
									}
									break;
								case "magnets":
									Configuration.magnetsMultipleRuns(Configuration.magnetsMultipleRuns() + magnets);
									if(Configuration.magnetsMultipleRuns() >= (int)goal["target"])
									{
										Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
										Configuration.magnetsMultipleRuns(0);
									}
									break;
							}
							break;
						case "use":
							switch((string)goal["type"])
							{
								case "flashes":
									Configuration.flashesMultipleRuns(Configuration.flashesMultipleRuns() + usedFlashes);
									if(Configuration.flashesMultipleRuns() >= (int)goal["target"])
									{
										Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
										Configuration.flashesMultipleRuns(0);
									}
									break;
							}
							break;
						case "score":
							Configuration.scoreMultipleRuns(Configuration.scoreMultipleRuns() + score);
							if(Configuration.scoreMultipleRuns() >= (int)goal["target"])
							{
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i], true);
								Configuration.scoreMultipleRuns(0);
							}
							break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Continues after a paid or tutorial death: rebuilds the track from the dead module's
	/// restartModule, keeps distance and counters, and eases speed back in from 0.5.
	/// </summary>
	void resetLevel()
    {
        characterScript.gotMagnet = false;
		characterScript.gotLightning = false;
		gameHud.enableMagnet(false);
		gameHud.enableLightning(false);
		gameHud.CancelInvoke();
		gameHud.resetTurbo(true);
		MagnetContoller.stopMagnet();
		LightningController.stopLightning();
		MistController.stopMist();
		ShieldController.stopShield();

		// The old queue holds nodes of modules about to be returned to the pool, so it is replaced
		// rather than trimmed.
		pathNodes = new List<PathNode>();
		currentWaypointIndex = 0;
		currentPath = 1;
		
		modifiedSpeed = .5f;
		// modifiedSpeed is driven from 0.5 back up to speed over one second through the same
		// update callback the lightning tween uses.
		iTween.ValueTo(gameObject, iTween.Hash("from", modifiedSpeed, "to", speed, "time", 1, "easetype", "easeInQuad", "onupdate", "onLightningSpeedUpdate", "onupdatetarget", gameObject));
		
		// Names are read before the modules go back to the pool; the pooled name without "(Clone)"
		// is what indexInPool expects.
		string currentModuleName = currentModule.name.Replace("(Clone)", string.Empty);
		string forwardModuleName = currentModule.restartModule;
		
		// Stops this object's coroutines, including the die coroutine that called this path.
		StopAllCoroutines();
		if(currentModule != null) 
		{
			currentModule.OnDestroy();
            ModulePool.doReturnToPool(currentModule.gameObject);
		}
		if(nextModule != null) 
		{
			nextModule.OnDestroy();
            ModulePool.doReturnToPool(nextModule.gameObject);
		}

		// The restart module comes from the pool by name and is placed at (10, 0, 0) with no
		// rotation.
		var forwardModule = ModulePool.getFromPool(ModulePool.indexInPool(forwardModuleName));
		forwardModule.transform.position = new Vector3(10, 0, 0);
		forwardModule.transform.rotation = Quaternion.identity;
		currentModule = forwardModule.GetComponent<Module>();
		
		currentModule.reset();
		// Slot 0 of both next-module lists is overwritten with the module the player died on. A
		// Branch ONE pick can then draw that module again, so the run resumes on the same kind of
		// track.
		currentModule.possibleNextModules[0] = currentModuleName;
		currentModule.possibleEasyNextModules[0] = currentModuleName;
		currentModule.init(this, distancePassed, false, false, lastPowerUpDistance, lastPowerDownDistance, lastLetterTileDistance);
		currentModule.setCreateNextModuleCallback("createNextModule", gameObject);

		currentWaypointIndex += currentModule.getPathNodes().Length;
		addMoreNodes(currentModule.getPathNodes());
		
		iTween.Stop(character);
		// The first 10 waypoints are dropped, so the character starts ten nodes into the restart
		// module; the count is lowered to match.
		currentWaypointIndex -= 10;
		pathNodes.RemoveRange(0, 10);
		characterTransform.position = pathNodes[0].getNode()[currentPath].position;
		characterTransform.rotation = Quaternion.Euler(0, 90, 0);
		cameraScript.alignCamera();
		cameraScript.gameObject.camera.fieldOfView = 60;
		cameraScript.distance = 1.0f;
		cameraScript.setFollowing(true);
		
		characterScript.restoreEyes();
		characterScript.startRotating();
		multiplier = LevelUtils.multiplier();
		paused = false;
		characterScript.dead = false;
		gameHud.startCountDown();
    }

    /// <summary>
    /// Sets the starting speed by tutorial state and creates the waypoint queue. Start calls it
    /// once, before anything reads pathNodes.
    /// </summary>
    private void init()
    {
		if(Configuration.tutorialPassed())
		{
			speed = Configuration.MIN_START_SPEED;
			modifiedSpeed = speed;
		}
		else
		{
			speed = Configuration.MIN_START_SPEED_TUTORIAL;
			modifiedSpeed = speed;
		}

		pathNodes = new List<PathNode>();
		
		updateCharacter();
    }
	
	/// <summary>
	/// Points the camera at the character object and caches its Character component and transform;
	/// called again by tryAgain after a character change.
	/// </summary>
	public void updateCharacter()
	{
		cameraScript.setTarget(character);
		characterScript = (Character)character.GetComponent(typeof(Character));
		characterTransform = character.transform;
	}
    
    //Crea el primer módulo
    private void createStartingModule()
    {
		// The starting module is set up and given the create-next callback, but its waypoints are
		// queued only when startMoving runs.
		currentModule = startingModule.GetComponent<Module>();
		currentModule.reset();
		currentModule.init(this, distancePassed, false, false, lastPowerUpDistance, lastPowerDownDistance, lastLetterTileDistance);
		currentModule.setCreateNextModuleCallback("createNextModule", gameObject);
    }
    
    //Izquierda
    private void goLeft(bool swipe)
	{
		// Without swipe, as with tilt, it slides left as far as the lanes at node 3 allow.
		// Example: from lane 2 with lanes 1 and 0 both real, it goes to 0; if lane 1 is a dummy,
		// it stays at 2. A swipe moves at most one lane.
		int tmpPath = currentPath;
		if(!swipe)
		{
			while(currentPath > 0 && !pathNodes[3].getNode()[currentPath-1].isDummy)
			{
				currentPath--;
			}
		}
		else
		{
			if(currentPath-1 >= 0 && !pathNodes[3].getNode()[currentPath-1].isDummy)
			{
				currentPath--;
			}
		}
		
		// Nodes are skipped only when the lane actually changed; the node checked at index 3
		// becomes the new target.
		if(tmpPath != currentPath)
		{
			currentWaypointIndex -= SKIP;
			pathNodes.RemoveRange(0, SKIP);
			SoundManager.playMovementLeftRight();
		}
    }
	
	//Centro
    void goCenter()
	{
		int tmpPath = currentPath;
		// Returns to the middle lane unless the middle node three ahead is a dummy; waypoints are
		// skipped only on a real change.
		if(!pathNodes[3].getNode()[1].isDummy)
		{
			currentPath = 1;
		}
		
		if(tmpPath != currentPath)
		{
			currentWaypointIndex -= SKIP;
			pathNodes.RemoveRange(0, SKIP);
			SoundManager.playMovementLeftRight();
		}
    }

    //Derecha
	private void goRight(bool swipe)
	{
		// Mirror of goLeft toward lane 2: tilt slides as far right as the lanes at node 3 allow, a
		// swipe moves one lane.
		int tmpPath = currentPath;
		if(!swipe)
		{
			while(currentPath < 2 && !pathNodes[3].getNode()[currentPath+1].isDummy)
			{
				currentPath++;
			}
		}
		else
		{
			if(currentPath+1 <= 2 && !pathNodes[3].getNode()[currentPath+1].isDummy)
			{
				currentPath++;
			}
		}
		
		if(tmpPath != currentPath)
		{
			currentWaypointIndex -= SKIP;
			pathNodes.RemoveRange(0, SKIP);
			SoundManager.playMovementLeftRight();
		}
	}
    
    //Chequea si no estoy al final de uno en los pathNodes
    bool atEndOfPath
    {
        get
        {
            // True once every waypoint of the current module has been consumed; Update then
            // switches to the next module.
            return currentWaypointIndex <= 0;
        }
    }
    
    //Distancia a la posición del waypoint actual
    float DistanceToNextWaypoint()
    {
        // Distance from the character to the next waypoint in its lane.
        return Vector3.Distance(characterTransform.position, pathNodes[0].getNode()[currentPath].position);
    }
    
    void swipeDetected(SwipeDetect.SwipeDirection dir)
    {
        // Swipes are ignored in the editor, where Update steers by tilt instead.
        if (!paused && !characterScript.dead && !Application.isEditor)
        {
            switch (dir)
            {
                case SwipeDetect.SwipeDirection.Left:
					// While drunk, left and right are swapped.
					if(DrunkController.instance.hasDrunk)
					{
						goRight(true);
					}
					else
					{
						goLeft(true);
					}
                    break;
                case SwipeDetect.SwipeDirection.Right:
					if(DrunkController.instance.hasDrunk)
					{
						goLeft(true);
					}
					else
					{
						goRight(true);
					}
                    break;
                case SwipeDetect.SwipeDirection.Up:
                    characterScript.jump();
                    break;
                // A down swipe does nothing.
                case SwipeDetect.SwipeDirection.Down:
                    break;
            }
        }
    }
    
    void startMoving()
    {
        // Swipe subscription starts here and is removed in OnDestroy.
        SwipeDetect.swipeEvent += swipeDetected;
        paused = false;
        cameraScript.setFollowing(true);
        // The starting module's waypoints are queued now and the character is placed on the first
        // one in its lane.
        currentWaypointIndex += currentModule.getPathNodes().Length;
        addMoreNodes(currentModule.getPathNodes());
        characterTransform.position = pathNodes[0].getNode()[currentPath].position;
        characterScript.startRotating();
		multiplier = LevelUtils.multiplier();
    }

    /// <summary>
    /// Makes the attached next module current and adds its node count to the waypoint counter. The
    /// old module is returned to the pool through a coroutine. The queue itself is not touched,
    /// since the next module's nodes are already at its front.
    /// </summary>
    private void prepareForNextModule()
    {
        Module tmpModule = currentModule;
        currentModule = nextModule;
        currentModule.setCreateNextModuleCallback("createNextModule", gameObject);

        // If the current lane is a dummy at the new module's first node, lanes are tried in the
        // order 0, 1, 2, wrapping from 2 back to 0, until a real one is found.
        while (pathNodes[0].getNode()[currentPath].isDummy)
        {
            currentPath++;
            if (currentPath > 2)
            {
                currentPath = 0;
            }
        }
        currentWaypointIndex += currentModule.getPathNodes().Length;

        // The old module's cleanup runs before the pool coroutine takes its object back.
        tmpModule.OnDestroy();
        StartCoroutine(ModulePool.returnToPool(tmpModule.gameObject));

    }

    /// <summary>
    /// Each frame, when not paused or dead, it reads tilt in the editor, moves the character along
    /// the queue by modifiedSpeed times deltaTime, adds the moved distance, turns the character
    /// toward a node ahead, and lets lightning or shield steer around dummy lanes.
    /// </summary>
    private void Update()
    {
        if (!paused && !characterScript.dead)
        {
            // Where swipes are ignored, tilt steers (left and right swapped while drunk) and jumps.
            if (Application.isEditor)
            {
                float tiltX = TiltUtils.tiltDirection().x * (DrunkController.instance.hasDrunk ? -1 : 1);
                if (tiltX < -0.5f) goLeft(false);
                else if (tiltX > 0.5f) goRight(false);
                else goCenter();
                if (TiltUtils.tiltDirection().y > 0.5f) characterScript.jump();
            }
            if (!atEndOfPath)
            {
                // Example: modifiedSpeed 5 and deltaTime 0.02 give 0.1 units this frame.
                float distanceToTravel = modifiedSpeed * Time.deltaTime;
                float distanceToNextWaypoint = DistanceToNextWaypoint();
				Vector3 posBefore = characterTransform.position;
                
				//Hace que pase el waypoint sin frenar en cierto modo la velocidad en este frame, y agarra el siguiente
                while (distanceToNextWaypoint < distanceToTravel && !atEndOfPath)
                {
                    // With 0.1 to travel and the waypoint 0.04 away, the character snaps onto it,
                    // the node is consumed, and 0.06 is left for the next one.
                    distanceToTravel -= distanceToNextWaypoint;
                    characterTransform.position = pathNodes[0].getNode()[currentPath].position;
                    currentWaypointIndex--;
                    pathNodes.RemoveAt(0);
					distanceToNextWaypoint = DistanceToNextWaypoint();
                }
                
                // Once the module is finished partway through a frame, the leftover distance is
                // dropped; the next frame switches modules.
                if (atEndOfPath)
                {
                    
                }
                else
                {
                    // The leftover distance moves the character straight toward the next waypoint
                    // in its lane.
                    characterTransform.position += Vector3.Normalize(pathNodes[0].getNode()[currentPath].position - characterTransform.position) * distanceToTravel;
                }

                //Actualiza la distancia de la run
				if(Configuration.tutorialPassed())
				{
					// Distance is the real displacement this frame, snaps included; tutorial runs
					// do not add distance.
					distancePassed += Vector3.Distance(posBefore, characterTransform.position);
					distanceNoCherries += Vector3.Distance(posBefore, characterTransform.position);
					gameHud.updateDistance(distancePassed);
				}

                //Rota al personaje hacia donde va
                Vector3 forward = pathNodes[10].getNode()[currentPath].position - characterTransform.position;
                // The target ten nodes ahead has its height removed, so the character only turns
                // around the vertical axis.
                forward.y = 0.0f;
                // Slerp by 7 * deltaTime closes about 12% of the remaining angle per frame at 60
                // fps, which smooths turns.
                characterTransform.rotation = Quaternion.Slerp(characterTransform.rotation, Quaternion.LookRotation(forward), Time.deltaTime * 7);
				
                // While lightning or a shield is active, the lane is checked 20 nodes ahead and
                // swapped before a dummy lane is reached.
                if (characterScript.gotLightning || ShieldController.instance.hasShield)
                {
					int tmpPath = currentPath;
					
                    // Lanes are tried in the order 0, 1, 2, wrapping from 2 back to 0, until the
                    // node 20 ahead is real.
                    while (pathNodes[20].getNode()[currentPath].isDummy)
                    {
                        currentPath++;
                        if (currentPath > 2)
                        {
                            currentPath = 0;
                        }
                    }
					
					if(tmpPath != currentPath)
					{
						// After a forced change, the 20 nodes in front are dropped so the checked
						// node becomes the next target.
						currentWaypointIndex -= 20;
						pathNodes.RemoveRange(0, 20);
					}
                }
            }
            else
            {
                prepareForNextModule();
            }
        }
    }

    /// <summary>
    /// Appends the given waypoints to the end of the queue in their order.
    /// </summary>
    private void addMoreNodes(PathNode[] pn)
    {
        for (int i = 0; i < pn.Length; i++)
        {
            pathNodes.Add(pn[i]);
        }
    }
    
    /// <summary>
    /// Counts a cherry pickup, resets the cherry-free stretch and tracks combos. Red and yellow
    /// cherries share the combo logic: pickups under 0.3 s apart build a streak, every tenth in a
    /// row is a combo, and combos lapse after 10 s without a new one.
    /// </summary>
    public void gotCherry(int amount, CherryType type)
    {
		// The stretch ending now is saved into the maximum before being zeroed.
		maxDistanceNoCherries = Mathf.Max(maxDistanceNoCherries, distanceNoCherries);
		distanceNoCherries = 0;
		
		cherries += amount;
        gameHud.updateCherries(cherries);
		
		switch(type)
		{
			case CherryType.RED:
				redCherries += amount;

				// A gap of 0.3 s or more restarts the streak at 0, not 1, so a combo fires on the
				// tenth quick pickup after the first.
				if (Time.time - lastCherryTime < .3f)
				{
					cherriesInARow++;
					// Example: quick pickups number 10, 20 and 30 in a row each raise combosInARow
					// by one.
					if(cherriesInARow % 10 == 0)
					{
						SoundManager.playBugHappy(Configuration.currentCharacterId());
						combosInARow++;
						lastComboTime = Time.time;
						comboScript.SpawnComboAtRandomPosition(combosInARow);
						
						if(combosInARow > maxCombos)
						{
							maxCombos = combosInARow;
						}
					}
				}
				else
				{
					cherriesInARow = 0;
				}
				
				lastCherryTime = Time.time;
				
				CherrySoundManager.playCherry(cherriesInARow);
				
				// Checked after any new combo, so a combo fired this pickup keeps the count.
				// Otherwise more than 10 s since the last combo zeroes it.
				if(Time.time - lastComboTime > 10f)
				{
					combosInARow = 0;
					comboScript.SpawnComboAtRandomPosition(combosInARow);
				}
				break;
				
			// Yellow cherries go through the same streak and combo path as red ones and are added
			// to the same redCherries count.
			case CherryType.YELLOW:
				redCherries += amount;

				if (Time.time - lastCherryTime < .3f)
				{
					cherriesInARow++;
					if(cherriesInARow % 10 == 0)
					{
						SoundManager.playBugHappy(Configuration.currentCharacterId());
						combosInARow++;
						lastComboTime = Time.time;
						comboScript.SpawnComboAtRandomPosition(combosInARow);
						
						if(combosInARow > maxCombos)
						{
							maxCombos = combosInARow;
						}
					}
				}
				else
				{
					cherriesInARow = 0;
				}
				
				lastCherryTime = Time.time;
				
				CherrySoundManager.playCherry(cherriesInARow);
				
				if(Time.time - lastComboTime > 10f)
				{
					combosInARow = 0;
					comboScript.SpawnComboAtRandomPosition(combosInARow);
				}
				break;
			
			// Green cherries add 1 to the green count, whatever the amount; they do not touch the
			// streak or combo timers.
			case CherryType.GREEN:
				greenCherries++;
				redCherries += amount;
				SoundManager.playGreenCherry();
				SoundManager.playBugHappy(Configuration.currentCharacterId());
				break;
		} 
    }
	
    /// <summary>
    /// Melons are added both to this run's count and straight to the saved melon balance, so they
    /// are kept even if the run is not finished.
    /// </summary>
    public void gotMelon(int amount)
	{
		melons += amount;
		SoundManager.playMelon();
		SoundManager.playBugHappy(Configuration.currentCharacterId());
		Configuration.melons(Configuration.melons() + amount);
	}
	
	/// <summary>
	/// The three distance marks are handed to later modules through init.
	/// </summary>
	public void gotPowerUp()
	{
		lastPowerUpDistance = distancePassed;
	}

	public void gotPowerDown()
	{
		lastPowerDownDistance = distancePassed;
	}

	public void gotLetterTile()
	{
		lastLetterTileDistance = distancePassed;
	}
	
	/// <summary>
	/// Every magnet pickup counts for goals, but the effect starts only when neither magnet nor
	/// lightning is already active.
	/// </summary>
	public void gotMagnet()
	{
		magnets++;
		
		if(!characterScript.gotMagnet && !characterScript.gotLightning)
		{
			SoundManager.playMagnet();
			SoundManager.playBugHappy(Configuration.currentCharacterId());
			characterScript.gotMagnet = true;
			gameHud.enableMagnet(true);
			MagnetContoller.gotMagnet("magnetComplete", "magnetAlmostComplete", gameObject);
		}
	}
	
	/// <summary>
	/// Called by name from MagnetContoller when the magnet ends; magnetAlmostComplete is its
	/// earlier warning call that starts the HUD blink.
	/// </summary>
	public void magnetComplete()
	{
		characterScript.gotMagnet = false;
		gameHud.enableMagnet(false);
	}
	
	public void magnetAlmostComplete()
	{
		gameHud.magnetStartBlink();
	}
	
    /// <summary>
    /// Starts the lightning boost only when no magnet or lightning is active and the character is
    /// alive. It ends drunk and shield, uses up one stored lightning, and tweens speed up by 3,
    /// field of view to 90 and camera distance to 0.6 over half a second.
    /// </summary>
    public void gotLightning()
	{
		if(!characterScript.gotMagnet && !characterScript.gotLightning && !characterScript.dead)
		{
			DrunkController.stopDrunk();
			
			ShieldController.stopShield();
			characterScript.setupShield(false);
			
			modifiedSpeed = speed;
			// The saved lightning stock is lowered by one here, without checking its value first.
			Configuration.lightnings(Configuration.lightnings() - 1);
			usedFlashes++;
			
			// Example: base speed 5 is tweened to 8 in 0.5 s through onLightningSpeedUpdate.
			iTween.ValueTo(gameObject, iTween.Hash("from", speed, "to", speed + 3f, "time", .5f, "easetype", "linear", "onupdate", "onLightningSpeedUpdate", "onupdatetarget", gameObject));
			iTween.ValueTo(gameObject, iTween.Hash("from", cameraScript.gameObject.camera.fieldOfView, "to", 90, "time", 0.5f, "easetype", "linear", "onupdate", "onLightningFovUpdate", "onupdatetarget", gameObject));
			iTween.ValueTo(gameObject, iTween.Hash("from", cameraScript.distance, "to", 0.6f, "time", 0.5f, "easetype", "linear", "onupdate", "onLightningDistanceUpdate", "onupdatetarget", gameObject));
			characterScript.playLightningBeginAnim();
			characterScript.setupEngine(true);
			
			characterScript.gotLightning = true;
			gameHud.enableLightning(true);
			LightningController.gotLightning("lightningComplete", "lightningAlmostComplete", gameObject);
		}
	}
	
	/// <summary>
	/// Final call when lightning ends: it clears the flag and refills the turbo gauge; the speed
	/// and camera were eased back in lightningAlmostComplete.
	/// </summary>
	public void lightningComplete()
	{
		characterScript.gotLightning = false;
		gameHud.enableLightning(false);
		gameHud.fillTurbo();
	}
	
	/// <summary>
	/// Starts the wind-down before lightning ends: speed back to base, field of view down by 30 (90
	/// to 60 after a full boost) and camera distance back to 1, each over one second.
	/// </summary>
	public void lightningAlmostComplete()
	{
		characterScript.playLightningEndAnim();
		characterScript.setupEngine(false);

		iTween.ValueTo(gameObject, iTween.Hash("from", modifiedSpeed, "to", speed, "time", 1, "easetype", "linear", "onupdate", "onLightningSpeedUpdate", "onupdatetarget", gameObject));
		iTween.ValueTo(gameObject, iTween.Hash("from", cameraScript.gameObject.camera.fieldOfView, "to", cameraScript.gameObject.camera.fieldOfView - 30, "time", 1, "easetype", "linear", "onupdate", "onLightningFovUpdate", "onupdatetarget", gameObject));
		iTween.ValueTo(gameObject, iTween.Hash("from", cameraScript.distance, "to", 1f, "time", 1, "easetype", "linear", "onupdate", "onLightningDistanceUpdate", "onupdatetarget", gameObject));
		gameHud.lightningStartBlink();
	}
	
	/// <summary>
	/// Shared update target for every speed tween in this class: lightning, drunk and respawn all
	/// write modifiedSpeed through it.
	/// </summary>
	void onLightningSpeedUpdate(float val)
	{
		modifiedSpeed = val;
	}
	
	void onLightningFovUpdate(float val)
	{
		cameraScript.gameObject.camera.fieldOfView = val;
	}
	
	void onLightningDistanceUpdate(float val)
	{
		cameraScript.distance = val;
	}
	
	/// <summary>
	/// Mist has no speed or lane effect here; MistController calls mistComplete by name when it
	/// ends.
	/// </summary>
	public void gotMist()
	{
		SoundManager.playMist();
		
		MistController.gotMist("mistComplete", gameObject);
	}
	
	public void mistComplete()
	{
		
	}
	
	/// <summary>
	/// Drunk starts only without lightning and when not already drunk; speed eases to DRUNK_SPEED
	/// while steering is reversed elsewhere.
	/// </summary>
	public void gotDrunken()
	{
		if(!characterScript.gotLightning && !DrunkController.instance.hasDrunk)
		{
			SoundManager.playDrunk();
			iTween.ValueTo(gameObject, iTween.Hash("from", speed, "to", DrunkController.DRUNK_SPEED, "time", .5f, "easetype", "linear", "onupdate", "onLightningSpeedUpdate", "onupdatetarget", gameObject));
			DrunkController.gotDrunk("drunkenComplete", gameObject);
		}
	}
	
	/// <summary>
	/// Eases from the current used speed back to base speed, which may have risen while drunk.
	/// </summary>
	public void drunkenComplete()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", modifiedSpeed, "to", speed, "time", .5f, "easetype", "linear", "onupdate", "onLightningSpeedUpdate", "onupdatetarget", gameObject));
	}
	
	/// <summary>
	/// Shield starts only without lightning and when no shield is active; lightning already ends
	/// any shield when it starts.
	/// </summary>
	public void gotShield()
	{
		if(!characterScript.gotLightning && !ShieldController.instance.hasShield)
		{
			SoundManager.playShield();
			characterScript.setupShield(true);
			// The controller gets the shield's renderer and calls back here by name when the
			// shield is about to end and when it ends.
			ShieldController.gotShield(characterScript.shield.renderer, "shieldComplete", "shieldAlmostComplete", gameObject);
		}
	}
	
	public void shieldAlmostComplete()
	{
		print("shieldAlmostComplete");
	}
	
	public void shieldComplete()
	{
		characterScript.setupShield(false);
	}
	
	/// <summary>
	/// Unsubscribes the swipe handler added in startMoving.
	/// </summary>
	public void OnDestroy() {
		SwipeDetect.swipeEvent -= swipeDetected;
	}
}
