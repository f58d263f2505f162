/*
 * Builds the level grid from PlayerPrefs. "LevelCompleted" decides which buttons are clickable,
 * and "Medal_i" and "Star_i" tint each button's children. Buttons are shown in pages of ten. A
 * press stores the level parsed from the button name as "CurrentLevel" and loads the single
 * "Level1" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
	
	public static int LevelCompleted;
	public  UnityEngine.UI.Image btnContainer;
	
	private int pageNumber;
	private int player_name;
	private int lastUnlocked;
	private int bttnCount;
	public AudioSource click;
	
	void Start () {
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause == true) {
						AudioListener.pause = false;
				}

		lastUnlocked = PlayerPrefs.GetInt ("LevelCompleted");
		Debug.Log (lastUnlocked);
		gameObject.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("VolumeLevel");
		gameObject.GetComponent<AudioSource> ().enabled = true;
		for(int i=0;i<btnContainer.gameObject.transform.childCount;i++){
			// Labels button i with the 1-based level number.
			btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = string.Empty + (i+1);// Set Text
			// All buttons except the first start disabled and are re-enabled below when i <=
			// lastUnlocked; for example, lastUnlocked 3 enables levels 1–4.
			if(i!=0){
				btnContainer.gameObject.transform.GetChild(i).GetComponent<UnityEngine.UI.Button>().interactable = false;
			}
			// Only the first ten are visible at start, matching page 0.
			if(i>=10){
				btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}
			if(lastUnlocked>=i){
				btnContainer.gameObject.transform.GetChild(i).GetComponent<UnityEngine.UI.Button>().interactable = true;
			}
			//Medal logo
			Debug.Log(PlayerPrefs.GetInt("Medal_" + i));
			if(PlayerPrefs.GetInt("Medal_" + i)== 1){
				btnContainer.gameObject.transform.GetChild(i).transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color = Color.white;
			}
			//Star logo
			for(int j=0;j<PlayerPrefs.GetInt("Star_"+i);j++){
				btnContainer.gameObject.transform.GetChild(i).transform.GetChild(1).transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().color = Color.white;
			}
		}
	}

	void levelBttn(int page){
		for(int i=0;i<btnContainer.gameObject.transform.childCount;i++){
			btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			// Page 1 shows indices 0–9, and page 2 shows 10 onward.
			if(page == 1 && i<10){
				btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
			} else if(page == 2 && i>=10){
				btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Vehicleselect");
		}
	}
	
	/// <summary>
	/// pageNumber is the page index, from 0 to 1.
	/// </summary>
	public void left_bttn(){
		if(pageNumber<=0){
			return;
		} else {
			click.Play();
			pageNumber --;
			levelBttn(1);
		}
	}  
	
	public void right_bttn(){
		if(pageNumber>=1){
			return;
		} else {
			click.Play();
			pageNumber ++;
			levelBttn(2);
		}
	}

	public void bttnDown(BaseEventData eventData){
		if (eventData.selectedObject == null) {
			return;
		}
		click.Play();
		string id = eventData.selectedObject.name;
		string[] split = id.Split('_');
			// The selected button's name must begin with an integer before '_'; for example, "5_x"
			// stores 5.
			int currentLevel = int.Parse(split[0]);
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);
		Application.LoadLevel ("Level1");
	}

	public void LevelSelection_Back(){ 
		click.Play();
		StartCoroutine (back ());
	}

	IEnumerator back(){
		yield return new WaitForSeconds (0.1f);
		Debug.Log ("Load Velect Selection Screen");
		Application.LoadLevel ("MainMenu");
	}
}
