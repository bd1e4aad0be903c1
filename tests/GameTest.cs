using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's demo scene for each test and drives it with the example's own commands.
/// A script exception printed during the test fails it.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		EngineHost.Printer = _ => { };
		DemoScene.Start();
	}

	public void Dispose() => Assert.DoesNotContain(EngineHost.Output, line => line.Contains("Exception:"));

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Execute(command);
	}

	protected static string Show(string path) => Host.Show(path);

	protected static bool Printed(string text) => EngineHost.Output.Any(line => line.Contains(text));

	protected static void Play(string world = "classic", int levelsFinished = 0)
	{
		Do("call GameManager.SetupGame " + world);
		for (int i = 0; i < levelsFinished; i++)
			Do("trigger Character Finish FinishTag");
	}

	/// <summary>Runs into an obstacle and waits past the restart (or the game over screen).</summary>
	protected static void Die() => Do("trigger Character Spike Obstacle", "wait 1.2");

	protected static void LoseAllLives(int lives)
	{
		for (int i = 0; i < lives; i++)
			Die();
	}

	protected static PlayerManager Player => GameManager.instance.player.GetComponent<PlayerManager>();
	protected static Rigidbody2D Body => GameManager.instance.player.GetComponent<Rigidbody2D>();
}
