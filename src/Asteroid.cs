/*
 * Moves an asteroid toward the object named "Player" each frame while tumbling it, and resolves
 * its collisions. Hitting a turret deactivates that turret. Hitting the player ends the game
 * through DestroyMovingGame, which opens the end screen, removes the player and all bonuses,
 * destroys the enemy and turret manager components, shows the high score and brings the menu back.
 * After either hit, the asteroid strips its physics, renderer and collider and lasts only as long
 * as its explosion sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System; 

public class Asteroid : MonoBehaviour {
	

	
	public float speed = 3.0F;
	public GameObject player;

	public GameObject ExplosionPrefab;
	public float rotationSpeed;

	public GameObject gameController;
	public AudioSource audio;
	public AudioClip explosionSound;

	public GameObject bonus;


	void Awake()
	{
		audio = GetComponent<AudioSource>();
		gameController = GameObject.FindGameObjectWithTag ("GameController");
	}

	void Update () {

		// MoveTowards never overshoots the target. For example, speed 3 at a 0.02 s frame moves
		// 0.06 units.
		float step = speed * Time.deltaTime;

		// Once no Player exists, as after game over, asteroids stop moving and rotating.
		GameObject p = GameObject.Find ("Player");
		if (p != null) {
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find ("Player").transform.position, step);
			// With int arguments Random.Range returns 1 to 9, so each axis turns between 1 and 9
			// times rotationSpeed degrees per second, re-rolled every frame.
			transform.Rotate (UnityEngine.Random.Range(1,10) * rotationSpeed * Time.deltaTime, UnityEngine.Random.Range(1,10) * rotationSpeed * Time.deltaTime, UnityEngine.Random.Range(1,10) * rotationSpeed * Time.deltaTime); 
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Player" || coll.gameObject.tag == "Turret" )
		{

			audio.PlayOneShot (explosionSound,PlayerPrefs.GetFloat("fx",1f));
			// One explosion appears at the asteroid and one at what it hit, and each is removed
			// after 3 seconds.
			GameObject explosion = Instantiate(ExplosionPrefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
			Destroy (explosion, 3.0f);
			explosion = Instantiate(ExplosionPrefab, coll.gameObject.transform.position, coll.gameObject.transform.rotation);
			Destroy (explosion, 3.0f);

			if (coll.gameObject.tag == "Turret") {
				coll.gameObject.SetActive (false);
			} else {
				DestroyMovingGame (coll);
			}

			// Destroying the object now would also destroy its AudioSource and cut the sound, so
			// the asteroid is made invisible and non-colliding until the clip ends.
			Destroy (GetComponent<Rigidbody2D> ());
			Destroy (GetComponent<MeshRenderer> ());
			Destroy (GetComponent<CircleCollider2D> ());
			Destroy (this.gameObject,explosionSound.length);
		} else if(coll.gameObject.tag == "Bonus"){
			// Collisions with this bonus are ignored from now on, so asteroids pass through
			// bonuses.
			Physics2D.IgnoreCollision (coll.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
		}

	}

	void DestroyMovingGame(Collision2D coll){

		//calling game over
		gameController.GetComponent<GameController> ().openEndGame ();

		//destroying player
		Destroy (coll.gameObject);

		//destroying bonuses
		GameObject[] b = GameObject.FindGameObjectsWithTag ("Bonus");
		if (b != null && b.Length > 0) {
			for (int i = 0; i < b.Length; i++) {
				Destroy (b [i]);
			}
		}

		//destroying enemies
		Destroy(GameObject.FindGameObjectWithTag ("EnemyManager").GetComponent<EnemyManager>());

		//destroying turrets
		Destroy (GameObject.FindGameObjectWithTag ("TurretsManager").GetComponent<TurretsManager>());

		//updating highscore
		GameObject.FindGameObjectWithTag ("HighScore").GetComponent<Text>().text = GameController.highScore;

		GameObject.FindGameObjectWithTag ("MenuContainer").GetComponent<AnimateWindow> ().animateMenuDown ();

	}

}
