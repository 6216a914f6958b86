using UnityEngine;

/// <summary>
/// Has no behaviour beyond empty Unity callbacks.
/// </summary>
public class AwardJewel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
