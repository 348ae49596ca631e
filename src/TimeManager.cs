/*
 * Runs a per-level countdown. Start reads the level from the scene name, sets time from levelTimes
 * in minutes and starts a one-second system timer only for Level1 and Level3. The handler
 * decrements time atomically and recomputes minutes, seconds and zero padding, which Update shows
 * as MM:SS. resetTime and Pause restart or halt the same timer, and PlayerInteraction treats time
 * reaching 0 as death.
 */
using UnityEngine;
using System.Timers;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {
	public static int time;
	private Text text;
	private static int min, sec;
	private string mzero = "0";
	private string szero = "0";
	private static Timer aTimer = new Timer(1000); // Sekunden in Millisekunden
	public static bool hasTimer;
	public static bool pause = false;
	private static int[] levelTimes = { 1,0,5,0 };
	private static int level;
   

	public void Start () {
		string currentLevel = Application.loadedLevelName;
		// For "Level3" the last character gives 3, so level is 2 and time starts at 5 * 60 = 300
		// seconds.
		level = int.Parse(currentLevel[currentLevel.Length-1].ToString()) - 1;
        
        hasTimer = currentLevel == "Level1" || currentLevel == "Level3";
		time = levelTimes [level] * 60;
        min = time / 60;
        sec = time % 60;
        text = GetComponent<Text>();
        // A fresh timer each Start, so that no earlier level's timer or handler counts on.
        aTimer.Dispose ();
        aTimer = new Timer(1000);
        aTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
		if (hasTimer) {
			aTimer.Start ();
		}

    }

	void Update () {
		if (hasTimer) {
			text.text = mzero + min + ":" + szero + sec; // Textausgabe formatiert. Minuten:Sekunden
		}
	}

	public static void resetTime(){
		time = levelTimes [level] * 60;
        min = time / 60;
        sec = time % 60;
		if (hasTimer) {
			aTimer.Start ();
		}
	}

    public static void Pause(){
		if (pause) {
			Time.timeScale = 1;
			if (hasTimer) {
				aTimer.Start ();
			}

		} else {
			Time.timeScale = 0;
			if (hasTimer) {
				aTimer.Stop ();
			}
		}
		pause = !pause;
        
    }
    public void OnTimedEvent(System.Object source, ElapsedEventArgs e) {

		System.Threading.Interlocked.Decrement (ref time);
		min = time / 60;
		sec = time % 60;
		if(time == 0){
			aTimer.Stop ();
		}
		else {
			if (min < 10) {
				mzero = "0";
			} else {
				mzero = string.Empty;
			}
			if (sec < 10) {
				szero = "0";
			} else {
				szero = string.Empty;
			}
		}
	}
}
