/*
 * Lights this bulb and adds one point each time an object tagged fruit collides with it.
 */
using UnityEngine;

[System.Serializable]
public class healthDan : MonoBehaviour {
	public int points;
	public bool ActivateBulb;

	public healthDan () {
	}

	public virtual void Start () {

	}

	public virtual void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.tag == "fruit")
		{
			ActivateBulb = true;
			points++;
		}
	}
}
