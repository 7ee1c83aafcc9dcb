using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Example;

// The scene, PlayerPrefs and the scripts' statics are shared: no two tests run at once.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	Example s = new Example ();

	// Each job of the example, by the lines it prints.
	[Theory]
	[InlineData ("1. Open Menu: buttons 11010000000, played click 0.5 whoosh 0.5")]
	[InlineData ("2. Close Menu: canvases on off off, buttons 11111111111, sliders 0 0",
		"2. Close Settings: canvases off off on, buttons 11111111111, sliders 0.5 0.25",
		"2. Close Credits: canvases off on off, buttons 11111111111, sliders 0.5 0.25")]
	[InlineData ("3. Saved fx 0.8, music 0.3, Theme volume 0.3")]
	[InlineData ("4. Screen 1: screens off on off, gameOverShowMenu True")]
	[InlineData ("5. Asteroid0 after 2 s: (4, 0, 0), spun True",
		"5. Asteroid1 after 2 s: (9, 0, 0), spun True")]
	[InlineData ("6. Asteroid0 meets the bonus: ignored True",
		"6. Asteroid0 meets the turret: turret on False, asteroid left False",
		"6. Asteroid1 meets the player: player left False, bonuses 0, managers left False False, HighScore 2, canvases on off off")]
	[InlineData ("7. Blade after 2 s: (0, 4, 0)")]
	public void jobDoesItsPart(params string[] lines){
		Assert.Equal (lines, s.run ().Where (l => l [0] == lines [0] [0]));
	}

	[Fact]
	public void windowRules(){
		// down with no window opened only plays the whoosh
		PlayerPrefs.SetFloat ("fx", 1f);
		s.window.animateWindowDown ();
		Assert.Equal ("whoosh 1", played (s.container));
		Assert.Empty (s.container.GetComponent<Animation> ().played);
	}

	[Fact]
	public void asteroidRules(){
		// an untagged object does nothing
		collide (s.asteroids [0], s.blade);
		Assert.NotNull (s.asteroids [0].GetComponent<CircleCollider2D> ());
		// game over with no bonus left, exploding at full volume while no fx is saved
		Object.Destroy (s.bonus);
		PlayerPrefs.DeleteKey ("fx");
		collide (s.asteroids [0], s.player);
		Assert.Equal ("explosion 1", played (s.asteroids [0]));
		Assert.Null (GameObject.Find ("Player"));
		Assert.Null (get<EnemyManager> ("EnemyManager"));
		// with no player left an asteroid stays put
		frames (10, "Update", s.asteroids [1]);
		Assert.Equal (15f, s.asteroids [1].transform.position.x);
	}

	[Fact]
	public void highScoreKeepsTheBestRound(){
		// rounds under the example's 2 s, so that its line stays the same
		PlayerPrefs.SetFloat ("highScore", 0f);
		foreach (float round in new[] { 1.9f, 0.5f }) {
			s = new Example ();
			Time.timeSinceLevelLoad = round;
			collide (s.asteroids [0], s.player);
			Assert.Equal ("1", get<Text> ("HighScore").text);
		}
	}
}
