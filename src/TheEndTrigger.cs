/*
 * Level-end trigger: the first collision with a collider tagged "player" spawns a firework here,
 * stops the sprint particle, opens the success window and, on levels 5 and 10, the skin award tip.
 * While enabled it recolors its mesh on BottomColorChange.
 */
using UnityEngine;

public class TheEndTrigger : MonoBehaviour {

	private bool isEnter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public GameObject particle_lihua;

	void OnCollisionEnter(Collision collisionInfo){
		// isEnter is never cleared, so the win runs once per instance.
		if (isEnter){
			return;
		}
		if(collisionInfo.collider.tag=="player"){
			isEnter = true;
			GameObject obj = GameObject.Instantiate(particle_lihua);
			obj.transform.SetParent(transform);
			obj.transform.localPosition = Vector3.zero;
			PlayerControl.Instance.SprintParticle(false);
			UIManager.Instance.ChangeWindow(UIWindowID.SuccessWindow);
			if(ConstantMgr.Instance.LevelCustoms == 5 || ConstantMgr.Instance.LevelCustoms == 10){
				UIManager.Instance.ShowTip(ToolTipID.AwardSkin,null);
			}
		}
	}

	void OnEnable(){
		PlayerControl.Instance.BottomColorChange += BottomColorUpdate;
	}

	void OnDisable(){
		PlayerControl.Instance.BottomColorChange -= BottomColorUpdate;
	}

	void BottomColorUpdate(){
		GetComponent<MeshRenderer>().material.color = PlayerControl.Instance.ParticleColorUpdate();
		
	}


}
