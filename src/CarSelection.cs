/*
 * Runs the car selection screen. The static carNumber (1 or 2) indexes the iconOnOff unlock flags
 * and the price array, and index 0 of each is unused. Prev, Next and busselection change carNumber
 * and then call checkLockIcon, which reloads the flags from PlayerPrefs and refreshes the arrows,
 * sprite, lock and buy UI. Update animates the four spec bars toward the selected car's row every
 * frame. Buy spends coins and stores "car1"/"car2", and Drive stores "car" before loading level
 * selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CarSelection : MonoBehaviour {
	public  GameObject _Camera;
	public float smooth;

	public static string player_car;
	public static int carNumber;
	private Vector3 newPosition;

	// Button 
	public UnityEngine.UI.Text TotalCoin;
	public UnityEngine.UI.Text insufficient;
	public UnityEngine.UI.Image[] lockIcon;
	private UnityEngine.UI.Button carButton1;
	private UnityEngine.UI.Button carButton2;
	private UnityEngine.UI.Button carButton3;
	public UnityEngine.UI.Button buy;
	public GameObject[] CostText;
	public GameObject[] BuyText;
	
	private int totalCoins;
	
	/// <summary>
	/// Overwritten by loadGameData with the stored "car1"/"car2" flags, where 1 means unlocked.
	/// </summary>
	private int[] iconOnOff = new int[]{0,1 ,1};
	/// <summary>
	/// Car 1 costs nothing, so its purchase always succeeds.
	/// </summary>
	private int[] price = new int[]{0,0 ,  20000};

	public Sprite[] car;
	public UnityEngine.UI.Image car_;
	public GameObject storePanel;
	public UnityEngine.UI.Image[] specs;
	/// <summary>
	/// Row carNumber-1 holds the target widths of the four spec bars.
	/// </summary>
	public int[,] specsSize = new int[,]{{-50,-60,-80,-60},{-40,-50,-70,-30}};
	
	// Audio
	public AudioSource click;

	void Awake(){
	}
	
	void Start () {
		totalCoins = PlayerPrefs.GetInt ("Coin");
		loadGameData ();
		
		TotalCoin.text = totalCoins+"";
		// The objects named "Prev" and "Next" must exist, because checkLockIcon dereferences these
		// buttons.
		carButton1 = GameObject.Find("Prev").GetComponent<UnityEngine.UI.Button>();
		carButton2 = GameObject.Find("Next").GetComponent<UnityEngine.UI.Button>();

		// The selection resets to car 1 whenever the scene starts, even though the field is
		// static.
		carNumber = 1;
		checkLockIcon ();
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause == true) {
						AudioListener.pause = false;
				}

	}
	
	void Update(){
		changeStat ();
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu");
		}
	}

	void loadGameData(){
		int car1 = PlayerPrefs.GetInt("car1");
		int car2 = PlayerPrefs.GetInt("car2");


		iconOnOff[1] = car1;
		iconOnOff[2] = car2;
	}
	
	void changeStat(){
		// Lerp with t = deltaTime moves each bar a fraction of the remaining gap per frame; for
		// example, a width of -50 toward -40 at a deltaTime of 0.02 becomes -49.8.
		float speed = Mathf.Lerp (specs [0].rectTransform.sizeDelta.x, specsSize [carNumber - 1, 0], 1f * Time.deltaTime);
		float control = Mathf.Lerp (specs [1].rectTransform.sizeDelta.x, specsSize [carNumber - 1, 1], 1f * Time.deltaTime);
		float power = Mathf.Lerp (specs [2].rectTransform.sizeDelta.x, specsSize [carNumber - 1, 2], 1f * Time.deltaTime);
		float durable = Mathf.Lerp (specs [3].rectTransform.sizeDelta.x, specsSize [carNumber - 1, 3], 1f * Time.deltaTime);
		
		specs [0].rectTransform.sizeDelta = new Vector2 (speed, specs [0].rectTransform.sizeDelta.y);
		specs [1].rectTransform.sizeDelta = new Vector2 (control, specs [1].rectTransform.sizeDelta.y);
		specs [2].rectTransform.sizeDelta = new Vector2 (power, specs [2].rectTransform.sizeDelta.y);
		specs [3].rectTransform.sizeDelta = new Vector2 (durable, specs [3].rectTransform.sizeDelta.y);
	}

	public void left_bttn(){
		// Keeps carNumber within 1..2, so price, iconOnOff and car stay in range.
		if(carNumber<=1){
			return;
		} else {
			click.Play();
			carNumber --;
			checkLockIcon ();
		}
	}  
	
	public void right_bttn(){
		if(carNumber>=2){
			return;
		} else {
			click.Play();
			carNumber ++;
			checkLockIcon ();
		}
	} 

	public void store(){
	}

	public void busselection(int busNumber){
		carNumber = busNumber;
		checkLockIcon ();
	}	
	
	
	public void Drive_bttn(){
		click.Play();
		// The car is stored only if it is unlocked; otherwise "car" keeps whatever value it held
		// before.
		if (carNumber == 1 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt("car",1);
		}
		if (carNumber == 2 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt("car",2);
		}

		// The 0.1 s wait lets the click start playing before the scene changes.
		StartCoroutine (drive ());
	}

	IEnumerator drive(){
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel ("LevelSelection");
	}
	
	public void Buy_bttn(){
		click.Play();
		if (totalCoins >= price [carNumber]) {
			int coinLeft = totalCoins - price [carNumber];
			PlayerPrefs.SetInt ("Coin", coinLeft);
			if(carNumber==1){
				PlayerPrefs.SetInt("car1",1);
			}
			if(carNumber==2){
				PlayerPrefs.SetInt("car2",1);
			}

			checkLockIcon();
			
			TotalCoin.text = coinLeft + "";
		} else {
			// When coins are short, the store panel opens instead of buying.
			storePanel.SetActive(true);
			// Insufficient funds
		}
		
		
	}
	
	public void Select_bttn(){ 
		Debug.Log ("Select_bttn");
	} 


	public void Back_bttn(){ 
		click.Play();
		StartCoroutine (back ());
	}

	IEnumerator back(){
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel ("MainMenu");
	}
	

	public void checkLockIcon(){
		// Left or Right Button
		if(carNumber==1){
			carButton1.interactable = false;
		} else {
			carButton1.interactable = true;
		}
		if(carNumber==2){
			carButton2.interactable = false;
		} else {
			carButton2.interactable = true;
		}

		car_.overrideSprite = car [carNumber - 1];
		storePanel.SetActive(false);
		// Reloading the flags here makes a purchase just saved by Buy_bttn show at once.
		loadGameData ();
		// Lock Icon
		if(iconOnOff[carNumber] == 1){
			lockIcon[0].enabled = false; // Lock Icon
			BuyText[0].transform.parent.transform.gameObject.SetActive(false);
			CostText[0].transform.parent.transform.gameObject.SetActive(false);
			buy.interactable = false;
		} else {
			// Only car 2 re-shows the cost label's parent, but the price text is set for any
			// locked car.
			if(carNumber==2){
				CostText[0].transform.parent.transform.gameObject.SetActive(true);
			}
			CostText [0].GetComponent<UnityEngine.UI.Text>().text = price[carNumber] + "";
			lockIcon[0].enabled = true; // Lock Icon
			buy.interactable = true ;
			BuyText[0].transform.parent.transform.gameObject.SetActive(true);
		}
	}
	public void storeBttn(){
	}
	
}
