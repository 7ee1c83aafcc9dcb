/*
 * Builds a fresh scene of tagged objects carrying the game's scripts, then runs each game job by
 * calling the scripts' public methods, sending per-frame messages and faking collisions, with one
 * text line yielded per step. The constructor has to come first, because loading the scene empties
 * the object list and restarts level time. The steps of run share that scene, PlayerPrefs and
 * time, so each step sees what earlier steps left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Does the engine's part: builds the scene that the scripts expect, runs each job as the engine
// and a player would, and prints what it did.
public class Example {

	public GameObject menu, container, player, bonus, turret, blade;
	/// <summary>
	/// Canvases are children of Menu in index order, so canvas[i] is Menu's child i; screens and
	/// asteroids have no parent.
	/// </summary>
	public GameObject[] canvas = new GameObject[3], screens = new GameObject[3], asteroids = new GameObject[2];
	public AnimateWindow window;
	public AnimationEvents events;

	/// <summary>
	/// If no object has the tag, GetComponent is called on null and throws; if the object lacks a
	/// T, the result is null.
	/// </summary>
	public static T get<T>(string tag) => GameObject.FindGameObjectWithTag (tag).GetComponent<T> ();
	/// <summary>
	/// One word per object from activeSelf; three canvases with only the first active give "on off
	/// off".
	/// </summary>
	public static string on(GameObject[] list) => string.Join (" ", list.Select (g => g.activeSelf ? "on" : "off"));
	/// <summary>
	/// Each recorded one-shot becomes clip name then volume scale, such as "click 0.5 whoosh 0.5".
	/// </summary>
	public static string played(GameObject g) => string.Join (" ", g.GetComponent<AudioSource> ().played.Select (p => p.clip.name + " " + p.volumeScale));
	// 1 for each menu button that can be clicked
	public string buttons() => string.Concat (Enumerable.Range (0, 11).Select (i => menu.transform.GetChild (0).GetChild (i).GetComponent<Button> ().interactable ? 1 : 0));

	// Tagged as named.
	static GameObject make(string name, GameObject parent = null){
		// The tag matches the name, so get<T> and FindGameObjectsWithTag can find the object by
		// its name.
		GameObject g = new GameObject (name) { tag = name };
		// Children are appended in creation order, which keeps GetChild(i) equal to the loop index
		// used when they were made.
		g.transform.SetParent (parent?.transform);
		return g;
	}

	// A fresh scene, as the engine loads one.
	public Example(){
		// The scene must be cleared before any make call, or objects from an earlier Example would
		// answer Find and tag lookups first.
		SceneManager.LoadScene ("Game");
		menu = make ("Menu");
		for (int i = 0; i < 3; i++) {
			canvas [i] = make ("Canvas" + i, menu);
			screens [i] = make ("Screen" + i);
		}
		// The field is set after AddComponent, so the script's Awake runs while canvas is still
		// unset; the same holds for the window and events fields below.
		menu.AddComponent<UICanvasController> ().canvas = canvas;
		// Exactly eleven buttons on canvas 0, matching the Range(0, 11) that buttons() reads.
		for (int i = 0; i < 11; i++) {
			make ("Button" + i, canvas [0]).AddComponent<Button> ();
		}
		make ("Title", canvas [2]);
		make ("FXSlider", make ("FX", canvas [2])).AddComponent<Slider> ();
		make ("MusicSlider", make ("Music", canvas [2])).AddComponent<Slider> ();
		make ("Theme").AddComponent<AudioSource> ();

		container = make ("MenuContainer");
		container.AddComponent<Animation> ();
		window = container.AddComponent<AnimateWindow> ();
		window.audio = container.AddComponent<AudioSource> ();
		window.clickSound = new AudioClip { name = "click" };
		window.whooshSound = new AudioClip { name = "whoosh" };

		events = make ("Screens").AddComponent<AnimationEvents> ();
		events.menuAnimator = events.gameObject.AddComponent<Animator> ();
		events.menuList = screens;

		make ("GameController").AddComponent<GameController> ();
		make ("EnemyManager").AddComponent<EnemyManager> ();
		make ("TurretsManager").AddComponent<TurretsManager> ();
		make ("HighScore").AddComponent<Text> ();
		player = make ("Player");
		bonus = make ("Bonus");
		bonus.AddComponent<CircleCollider2D> ();
		turret = make ("Turret");
		for (int i = 0; i < 2; i++) {
			// Made directly, these keep the tag "Untagged", so tag lookups never find them; they
			// start at x = 10 and x = 15.
			GameObject g = asteroids [i] = new GameObject ("Asteroid" + i);
			g.transform.position = new Vector3 (10 + 5 * i, 0, 0);
			g.AddComponent<AudioSource> ();
			g.AddComponent<CircleCollider2D> ();
			Asteroid a = g.AddComponent<Asteroid> ();
			a.ExplosionPrefab = new GameObject ("Explosion");
			a.explosionSound = new AudioClip { name = "explosion", length = 1f };
			a.rotationSpeed = 10f;
		}
		blade = new GameObject ("Blade");
		blade.AddComponent<BladesMovment> ().MovmentSpeed = 2f;
	}

	// Frames of the engine: time moves on by deltaTime, then each object gets the message.
	public static void frames(int count, string message, params GameObject[] objects){
		// With 1/64 s per frame, 128 frames add exactly 2 s. Level time keeps adding across calls,
		// so a reading after step 5 sees 2.
		Time.deltaTime = 1f / 64;
		for (int f = 0; f < count; f++) {
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (GameObject g in objects) {
				// The message goes to every component, including Transform; a method without
				// parameters is invoked with no arguments.
				g.SendMessage (message);
			}
		}
	}

	public static void collide(GameObject g, GameObject other){
		g.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
	}

	public static void Main(){
		// run is lazy, so each step only acts when the loop asks for its line.
		foreach (string line in new Example ().run ()) {
			Console.WriteLine (line);
		}
	}

	// Each job in turn, with a line of what it did.
	public IEnumerable<string> run(){
		// The fx volume has to be saved before the menu opens, because opening it is when click
		// and whoosh are played.
		PlayerPrefs.SetFloat ("fx", 0.5f);
		window.animateWindowUp ("Menu");
		yield return "1. Open Menu: buttons " + buttons () + ", played " + played (container);

		// The music value is saved only after step 1, so closing the first window still shows both
		// sliders at 0.
		PlayerPrefs.SetFloat ("music", 0.25f);
		foreach (string w in new[] { "Menu", "Settings", "Credits" }) {
			window.animateWindowUp (w);
			window.animateWindowDown ();
			yield return "2. Close " + w + ": canvases " + on (canvas) + ", buttons " + buttons () + ", sliders " + get<Slider> ("FXSlider").value + " " + get<Slider> ("MusicSlider").value;
		}

		get<Slider> ("FXSlider").value = 0.8f;
		get<Slider> ("MusicSlider").value = 0.3f;
		window.saveFxPrefs ();
		window.saveMusicPrefs ();
		yield return "3. Saved fx " + PlayerPrefs.GetFloat ("fx") + ", music " + PlayerPrefs.GetFloat ("music") + ", Theme volume " + get<AudioSource> ("Theme").volume;

		events.showMenuNum (1);
		// The 0 is passed as the single argument to a MoveMenuDown that takes one parameter.
		events.gameObject.SendMessage ("MoveMenuDown", 0);
		yield return "4. Screen 1: screens " + on (screens) + ", gameOverShowMenu " + events.menuAnimator.GetBool ("gameOverShowMenu");

		frames (128, "Update", asteroids);
		foreach (GameObject a in asteroids) {
			// each angle turns by 1 to 9 times rotationSpeed a second
			Vector3 r = a.transform.rotation.eulerAngles;
			// With rotationSpeed 10 over 2 s, 1 to 9 times a second gives 20 to 180 degrees on
			// each axis, the bounds checked here.
			yield return "5. " + a.name + " after 2 s: " + a.transform.position + ", spun " + new[] { r.x, r.y, r.z }.All (d => d >= 20 && d <= 180);
		}

		// The collisions run in order on the same asteroids, so the turret hit sees whatever the
		// bonus hit changed.
		collide (asteroids [0], bonus);
		yield return "6. Asteroid0 meets the bonus: ignored " + Physics2D.GetIgnoreCollision (bonus.GetComponent<Collider2D> (), asteroids [0].GetComponent<Collider2D> ());
		collide (asteroids [0], turret);
		// The lookup is by name, because a destroyed object leaves the scene list while this field
		// still holds it.
		yield return "6. Asteroid0 meets the turret: turret on " + turret.activeSelf + ", asteroid left " + (GameObject.Find ("Asteroid0") != null);
		collide (asteroids [1], player);
		yield return "6. Asteroid1 meets the player: player left " + (GameObject.Find ("Player") != null) + ", bonuses " + GameObject.FindGameObjectsWithTag ("Bonus").Length
			+ ", managers left " + (get<EnemyManager> ("EnemyManager") != null) + " " + (get<TurretsManager> ("TurretsManager") != null)
			+ ", HighScore " + get<Text> ("HighScore").text + ", canvases " + on (canvas);

		// 128 FixedUpdate frames at 1/64 s each, which is another 2 s.
		frames (128, "FixedUpdate", blade);
		yield return "7. Blade after 2 s: " + blade.transform.position;
	}
}
