/*
 * Moves the object steadily upward at MovmentSpeed units per second, each physics step, without
 * stopping.
 */
using UnityEngine;

public class BladesMovment : MonoBehaviour {

	public float MovmentSpeed;

	void Start () {
	
	}
	
	void FixedUpdate () {

		float step = MovmentSpeed * Time.deltaTime;
		Vector3 Target = new Vector3(0, 10, 0);

		transform.position = Vector3.MoveTowards (transform.position, transform.position + Target, step);
	
	}
}
