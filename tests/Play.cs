/*
 * Base for every test. xUnit makes one instance per test, so the constructor resets the static
 * platform, screen size and a fresh temporary data folder, and routes Console output, where the
 * Debug stub writes, into log; Dispose restores the console. Because this state is static, tests
 * never run in parallel.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh from the host, its log captured.</summary>
public abstract class Play : IDisposable {
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter output = Console.Out;

	protected Play() {
		Console.SetOut(log);
		Engine.throwExceptions = true;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
		Screen.width = 1920; Screen.height = 1080;
	}

	protected static void Run(params string[] lines) { foreach (var line in lines) Host.Run(line); }
	protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();
	protected static void Send(string name, string method, object arg = null) => Engine.Find(name).SendMessage(method, arg);

	public void Dispose() => Console.SetOut(output);
}
