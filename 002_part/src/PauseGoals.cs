using UnityEngine;
using System.Collections;

public class PauseGoals :MonoBehaviour {
	[HideInInspector] public int  distancePassed;
	[HideInInspector] public int cherries;
	[HideInInspector] public int redCherries;
	[HideInInspector] public int greenCherries;
	[HideInInspector] public int magnets;
	[HideInInspector] public int usedMelons;
	[HideInInspector] public int usedFlashes;
	[HideInInspector] public int maxDistanceNoCherries;
	[HideInInspector] public int maxCombos;
	
	public Goal[] currentGoalsScr;
	
	// Use this for initialization
	void Start () {
		processGoals();
		setupGoals();
	}
	
	void setupGoals(){
		for(int i=0;i<currentGoalsScr.Length;i++){
			var g = currentGoalsScr[i];
			// Indexes CURRENT_GOAL_IDS by the widget index, so it must have at least as many
			// entries as currentGoalsScr. Empty slots hide their widget.
			if(GoalsData.CURRENT_GOAL_IDS[i]!=null){
				g.id = GoalsData.CURRENT_GOAL_IDS[i];
				g.updateData(false,distancePassed,cherries,redCherries,greenCherries,magnets,usedMelons,usedFlashes,maxDistanceNoCherries,maxCombos);
			}else{
				g.enable(false);
			}
		}
	}
	
	/// <summary>
	/// Must run before setupGoals so the goal widgets see this run's newly passed goals. Goals
	/// already passed are skipped, so each one is marked once.
	/// </summary>
	void processGoals(){
		var score = LevelUtils.score(distancePassed,cherries); 
		for(int i=0;i<GoalsData.CURRENT_GOAL_IDS.Length;i++){
			if(GoalsData.CURRENT_GOAL_IDS[i]!=null && Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i])==false){ //only if we have  a goal assigned at this pos and if we didnt pass the goal yet
				var go = GoalsData.GOALS_DATA[GoalsData.CURRENT_GOAL_IDS[i]] as Hashtable;
				// Only "single" and "multiple" are handled; any other value, or an unknown action
				// or type, leaves the goal unchanged.
				if( (string)go["run"] == "single"){ //single run
					switch((string)(go["action"])){
					case "run":	//running related
						switch((string)(go["type"])){
						case "meters": //distance 
							if(distancePassed >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							}
							break;
						case "meters_no_cherries":
							if(maxDistanceNoCherries >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							}
							break;
						}//end running related switch
						break;
					case "collect": //collecting related
						switch((string)(go["type"])){
						case "red_cherries":	//cherries
							if(redCherries >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							}
							break;
						case "green_cherries":
							if(greenCherries >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							}
							break;
						case "magnets":	//magnets
							if(magnets >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							}
							break;
						}//end switch for collecting related
						break;
					case "use": //using  
						switch((string)(go["type"])){
						case "melons":	//used melons
							if(usedMelons >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							}
							break;
						case "flashes":	//used flashes
							if(usedFlashes >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							}
							break;
						}//end switch using
						break;
					case "score":	//score
						if(score >= (int)(go["target"])){
							Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
						}
						break;
					case "beat":	//highscore
						// Compared against the stored high score, so a score equal to it also
						// passes.
						if(score >= Configuration.highestScore()){
							Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
						}
						break;
					case "combo":	//combo
						if(maxCombos >= (int)(go["target"])){
							Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
						}
						break;							
					}//end SINGLE RUN switch	
				}else if ((string)(go["run"]) == "multiple"){//multiple run
					switch((string)(go["action"])){
					case "run":	//running
						// The stored total holds only previous runs; this run is added on top
						// without being saved here. saveGoals does the saving.
						if( (Configuration.distanceMultipleRuns()+distancePassed) >= (int)(go["target"])){
							Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							// The total is reset on pass so the next multi-run goal of this kind
							// starts from zero.
							Configuration.distanceMultipleRuns(0);
						}	
						break;
					case "collect": //collecting related
						switch((string)(go["type"])){
						case "cherries":	//cherries
							if( (Configuration.cherriesMultipleRuns()+cherries) >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
								Configuration.cherriesMultipleRuns(0);
							}
							break;
						case "green_cherries":	//cherries
							if( (Configuration.greenCherriesMultipleRuns()+greenCherries) >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
								Configuration.greenCherriesMultipleRuns(0);
							}	
							break;
						case "magnets":	//magnets
							if( (Configuration.magnetsMultipleRuns()+magnets) >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
								Configuration.magnetsMultipleRuns(0);
							}
							break;
						}//end switch for collecting related 
						break;
					case "use": //using  
						switch((string)(go["type"])){
						case "flashes": //flashes
							if( ( Configuration.flashesMultipleRuns()+usedFlashes) >= (int)(go["target"])){
								Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
								Configuration.flashesMultipleRuns(0);
							}
							break;
						}//end switch using
						break;
					case "score":	//score
						if( (Configuration.scoreMultipleRuns()+score) >= (int)(go["target"])){
							Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i],true);
							Configuration.scoreMultipleRuns(0);
						}
						break;
					}//end MULTIPLE_RUN switch
				}//end MULTIPLE_RUN
			}//if we already passed (and maybe not ), or we dont have goals, skip
		}//for i, goals     
		
	}//end func
	
	//otherwise we dont gather goals info and reset it for each run
	public void saveGoals(){
		var score = LevelUtils.score(distancePassed,cherries); 
		// Adds this run's counts to the stored totals only for goals still unpassed, so
		// processGoals must run first or a goal just passed would be reset to zero and then get
		// this run added back.
		for(int i=0;i<GoalsData.CURRENT_GOAL_IDS.Length;i++){
			if(GoalsData.CURRENT_GOAL_IDS[i]!=null && Configuration.passedGoal(GoalsData.CURRENT_GOAL_IDS[i])==false){ //only if we have  a goal assigned at this pos and if we didnt pass the goal yet
				var go = GoalsData.GOALS_DATA[GoalsData.CURRENT_GOAL_IDS[i]] as Hashtable;
				if( (string)go["run"] == "multiple"){//multiple run
					switch((string)(go["action"])){
					case "run":	//running
						Configuration.distanceMultipleRuns(Configuration.distanceMultipleRuns()+distancePassed);
						break;
					case "collect": //collecting related
						switch((string)(go["type"])){
						case "cherries":	//cherries
							Configuration.cherriesMultipleRuns(Configuration.cherriesMultipleRuns()+cherries);
							break;
						case "green_cherries":	//cherries
							Configuration.greenCherriesMultipleRuns(Configuration.greenCherriesMultipleRuns()+greenCherries);
							break;
						case "magnets":	//magnets
							Configuration.magnetsMultipleRuns(Configuration.magnetsMultipleRuns()+magnets);
							break;
						}//end switch for collecting related 
						break;
					case "use": //using  
						switch((string)(go["type"])){
						case "flashes": //flashes
							Configuration.flashesMultipleRuns(Configuration.flashesMultipleRuns()+usedFlashes);
							
							break;
						}//end switch using
						break;
					case "score":	//score
						Configuration.scoreMultipleRuns(Configuration.scoreMultipleRuns()+score);
						break;
					}//end MULTIPLE_RUN switch
				}//end MULTIPLE_RUN
			}//if we already passed (and maybe not ), or we dont have goals, skip
		}//for i, goals     
	}
}
