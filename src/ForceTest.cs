/*
 * Debug tool: pressing Space breaks every child off this object, gives each a falling, spinning,
 * outward-pushed rigidbody and destroys it after timer seconds.
 */
using UnityEngine;

public class ForceTest : MonoBehaviour {

	[Header("添加向下的瞬时速度")]
	public float downVelocity = 10f;

	[Header("扭矩力大小")]
	public float torqueForce = 1f;

	[Header("水平向外的力")]
	public float relativeForce = 2f;


	[Header("销毁的时间")]
	public float timer = 0.5f;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Space)){
			// Walks backwards because CollisionEffect unparents each child, which shrinks
			// childCount and shifts the indices after it.
			for(int i = transform.childCount - 1;i>= 0;i--){
				CollisionEffect(transform.GetChild(i).gameObject);
			}
		}

	}

	public void  CollisionEffect(GameObject obj){

		obj.GetComponent<MeshCollider>().enabled = false;
		Rigidbody rig = obj.AddComponent<Rigidbody>();
		rig.velocity += Vector3.down*downVelocity;
		rig.useGravity = true;
		obj.transform.parent = null;
		rig.AddRelativeTorque( UnityEngine.Random.onUnitSphere*torqueForce,ForceMode.VelocityChange);
		rig.AddRelativeForce(new Vector3(0,0,relativeForce),ForceMode.Impulse);
		GameObject.Destroy(obj,timer);
	}
}
