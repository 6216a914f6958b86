using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Logo screen that loads MainScene after 3 seconds or when the start event fires.
/// </summary>
public class UILogoWindow : MonoBehaviour {

	private float timer = 0;
	
	bool isEnterMainScene = false;

	void OnEnable(){

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		timer +=Time.deltaTime;
		if (timer > 3){
				Event_OnStartGame();
		}
	}

	/// <summary>
	/// The guard stops Update from loading the scene again on every later frame.
	/// </summary>
	public void Event_OnStartGame(){
		if (isEnterMainScene) return;
		isEnterMainScene = true;
		SceneManager.LoadScene("MainScene");

	}


}
