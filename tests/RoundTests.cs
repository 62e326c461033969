/*
 * Starts rounds through Play.Round, with the spawner off, and places clones by hand with Play.Put.
 * The tests check the HUD text, the attack timer, splash hits on enemies and friends, the dead
 * line, spawning and a round's end. Time moves in Frame.Wait's 1/30 s frames. Build does not reset
 * Controller's static Timer, Score and cur_health, so the tests set them directly and read them
 * back.
 */
using UnityEngine;
using Xunit;

// A round, its attackers and its end
public class RoundTests {

	[Fact]
	public void DisplayShowsTimeScoreAndLives() {
		Play.Round();
		// Minutes and zero-padded seconds with the fraction dropped: 75.4 gives 1:15, since 75 =
		// 60 + 15, and 9.5 gives 0:09.
		Assert.Equal("Время: 1:59", Play.Text(Program.controller.Timer_GUI));
		Controller.Timer = 75.4f;
		Controller.Score = 12;
		Frame.Run(0);
		Assert.Equal("Время: 1:15", Play.Text(Program.controller.Timer_GUI));
		Assert.Equal("Счет: 12", Play.Text(Program.controller.Score_GUI));
		Controller.Timer = 9.5f;
		Frame.Run(0);
		Assert.Equal("Время: 0:09", Play.Text(Program.controller.Timer_GUI));
		// Counts from 3 down to 0, and each time the number of active life icons must equal
		// cur_health.
		for (int lives = 3; lives >= 0; lives--) {
			Controller.cur_health = lives;
			Frame.Run(0);
			int shown = Play.Named("life1").Count + Play.Named("life2").Count + Play.Named("life3").Count;
			Assert.Equal(lives, shown);
		}
	}

	[Fact]
	public void ClickAttacksOnceUntilTheAttackRunsDown() {
		Play.Round();
		Animator anim = Program.controller.anim;
		// Pixel (400, 500) is world (0, 3.33); the menu is inactive during a round, so no button
		// is there.
		Frame.Click(400, 500);
		Assert.Equal(2.8f, Program.controller.timer);
		Assert.True(anim.GetBool("attack"));
		Frame.Wait(0.2f);
		// A click while the timer runs must not reset it to 2.8.
		Frame.Click(100, 100);
		Assert.True(Program.controller.timer < 2.8f);
		while (Play.Named("splash(Clone)").Count == 0) Frame.Run(Frame.Length);
		Play.At(-4.804f, -1.292f, Play.Named("splash(Clone)")[0]);
		Assert.InRange(Program.controller.timer, 1.3f, 1.4f);
		Frame.Wait(0.1f);
		Assert.InRange(Play.Named("splash(Clone)").Count, 1, 2);
		Frame.Wait(1.5f);
		Assert.False(anim.GetBool("attack"));
	}

	[Fact]
	public void SpawnerSendsACloneEveryFifthToTwoSeconds() {
		Play.Round();
		Program.spawner.gameObject.SetActive(true);
		Frame.Wait(4);
		var clones = Frame.objects.FindAll(o => o.name == "enemy(Clone)" || o.name == "friend(Clone)");
		// Over 4 s, one clone every 0.2 to 2 s gives between 4 / 2 = 2 and 4 / 0.2 = 20 clones.
		Assert.InRange(clones.Count, 2, 20);
		Assert.All(clones, c => Assert.Equal(-1.3f, c.transform.position.y, 3));
		Assert.All(clones, c => Assert.InRange(c.transform.position.x, 1, 9));
	}

	[Fact]
	public void EnemyScoresWhenSplashedAndCostsALifeAtTheLine() {
		Play.Round();
		var enemy = Play.Put(Program.spawner.enemy, 0, -1.3f).gameObject;
		// The splash moves right at 6 units a second (see SplashMovesRightFadesAndGoes), so within
		// the three frames of 0.1 s it meets the 1-unit enemy box 1.5 units away; each kill is
		// expected to add 5.
		Play.Put(Program.controller.splash, -1.5f, -1.3f);
		Frame.Wait(0.1f);
		Assert.Equal(5, Controller.Score);
		Assert.True(enemy.GetComponent<Animator>().GetBool("dead"));
		// The prefab's Animator is untouched because the stub's Animator.Copy gave the clone its
		// own dictionary.
		Assert.False(Program.spawner.enemy.GetComponent<Animator>().GetBool("dead"));
		Assert.Contains(enemy, Frame.objects);
		Frame.Wait(0.4f);
		Assert.DoesNotContain(enemy, Frame.objects);

		var walker = Play.Put(Program.spawner.enemy, -5.5f, -1.3f).gameObject;
		Frame.Wait(0.3f);
		// An enemy starting 1 unit from the line at -6.5 costs one life within 0.3 s and leaves
		// the score at 5.
		Assert.Equal(2, Controller.cur_health);
		Assert.Contains(walker, Frame.objects);
		Frame.Wait(1);
		Assert.DoesNotContain(walker, Frame.objects);
		Assert.Equal(5, Controller.Score);

		// With one life left, two enemies reaching the line together must stop at 0 lives and open
		// the game-over screen.
		Controller.cur_health = 1;
		Play.Put(Program.spawner.enemy, -5.5f, -1.3f);
		Play.Put(Program.spawner.enemy, -5.5f, -1.3f);
		Frame.Wait(0.3f);
		Assert.Equal(0, Controller.cur_health);
		Assert.True(Program.gameOver.activeSelf);
	}

	[Fact]
	public void FriendCostsALifeWhenSplashedAndNothingAtTheLine() {
		Play.Round();
		Play.Put(Program.spawner.friend, 0, -1.3f);
		Play.Put(Program.controller.splash, -1.5f, -1.3f);
		Frame.Wait(0.1f);
		Assert.Equal(2, Controller.cur_health);
		Assert.Equal(-1, Controller.Score);

		var walker = Play.Put(Program.spawner.friend, -5.5f, -1.3f).gameObject;
		// A friend at the line must vanish within 0.6 s without costing a life.
		Frame.Wait(0.6f);
		Assert.DoesNotContain(walker, Frame.objects);
		Assert.Equal(2, Controller.cur_health);
	}

	[Fact]
	public void SplashMovesRightFadesAndGoes() {
		Play.Round();
		var splash = Play.Put(Program.controller.splash, 0, 3).gameObject;
		Frame.Wait(0.5f);
		Play.At(3, 3, splash);
		Assert.Equal(0.25f, splash.GetComponent<Renderer>().material.color.a, 3);
		// The prefab keeps alpha 1 because the stub's Renderer.Copy clones the material; the clone
		// must be gone between 0.9 and 1.1 s.
		Assert.Equal(1, Program.controller.splash.GetComponent<Renderer>().material.color.a);
		Frame.Wait(0.4f);
		Assert.Contains(splash, Frame.objects);
		Frame.Wait(0.2f);
		Assert.DoesNotContain(splash, Frame.objects);
	}

	[Fact]
	public void GameOverByTimeOrLivesPaysOnceAndKeepsTheRecord() {
		PlayerPrefs.SetInt("Player Money", 6);
		Play.Menu();
		// The menu alone running for 121 s must not end anything, because the game object is
		// inactive.
		Frame.Wait(121);
		Assert.False(Program.gameOver.activeSelf);
		Play.Round();
		PlayerPrefs.SetInt("Player Score", 0);
		Controller.Score = 23;
		Controller.Timer = 0.5f;
		Frame.Wait(0.6f);
		Assert.True(Program.gameOver.activeSelf);
		Frame.Wait(2);
		Assert.False(Program.game.activeSelf);
		Assert.True(Program.panel.transform.position.y < 1);
		// The expected money goes from 6 to 10 with score 23, and from 10 to 12 with score 10
		// later on.
		Assert.Equal(10, Controller.Money);
		Assert.Equal(10, PlayerPrefs.GetInt("Player Money"));
		Assert.Equal(23, PlayerPrefs.GetInt("Player Score"));
		Assert.Equal("//Рекорд: 23", Play.Text(Play.Named("record")[0]));
		Assert.Equal("//Количество теней: 10", Play.Text(Program.controller.AllMoney_GUI));
		Assert.Equal("Счет: 23", Play.Text(Play.Named("final score")[0]));

		Play.Round();
		Controller.Score = 10;
		Controller.cur_health = 0;
		Frame.Run(Frame.Length);
		Assert.True(Program.gameOver.activeSelf);
		// Losing every life is expected to set the timer to 0 as well.
		Assert.Equal(0, Controller.Timer);
		Frame.Wait(1);
		Assert.False(Program.game.activeSelf);
		Assert.Equal(12, PlayerPrefs.GetInt("Player Money"));
		// A score of 10 leaves the record of 23 in place.
		Assert.Equal(23, PlayerPrefs.GetInt("Player Score"));
	}
}
