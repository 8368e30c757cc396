/*
 * Shows the mission briefing for the selected level, using the PlayerPrefs value level_Slt as an
 * index into a fixed list of ten texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour {
	public Text Dtext;
	/// <summary>
	/// Entry 0 is the first level and entry 9 the last; a level_Slt outside 0 to 9 throws
	/// IndexOutOfRangeException.
	/// </summary>
	string[] Dialogues = new string[] {
         "Go to Crime Town and Catch Drug Dealers red Handed...",
		 "A Prisoner has escaped from Jail, Chase and Catch Him before he leaves the town...",
		 "Stop Street Crimes! Catch the Thief before he escape on his bike.....",
		 "Gangsters are escaping after looting Jewelry Shop.. Chase them for some time to Arrest ",
         "Congratulations!!! You have unlocked an Armored Bike... Chase a Prisioner and shoot him down...",
		 " Chase Gangster Car and Shoot it down",
		 "Catch a Prisioner by Hitting him with your bike.. Then Chase a gangster bike to shoot it down..",
		 "Chase a gangster Cars and Shoot them down..... ",
		 "Chase the street Thug running on bike & Shoot him down... Then Chase A gangster Car and Destroy it...",
		 "Catch a Prisioner by hitting him with your Bike... then chase a thief bike and shoot it down.. After that destroy two Gangster Cars....",
	};
	void DialoguesMan(int lvl){
		Dtext.text = Dialogues[lvl];
	}

	void Start () {
		// Runs once, so the briefing reflects level_Slt as it was when the scene loaded.
		DialoguesMan (PlayerPrefs.GetInt ("level_Slt"));
	}
	
	void Update () {

	}
}
