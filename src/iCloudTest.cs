/*
 * Runs typed commands from a debug console. Awake clears the console, subscribes to input
 * submission and builds commandHandlers in the same order as commandList. ProcessCommandLine
 * splits off the first word as the command, looks up its index and calls the handler at that index
 * with the rest of the line. Unknown commands print the command list. Ping reports network
 * connectivity, and login signs in the local user through Unity's Social API.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Gardaro.NativePlugins;
using Gardaro.Framework;
using Gardaro.Framework.Serialization;
using Gardaro.Framework.FileSystem;
using UnityEngine.Networking;
using UnityEngine.Apple.ReplayKit;

public class iCloudTest : MonoBehaviour
{
	static string kTestKey = "TestKey";
	static string kTestValue = "TestValue";
	static string kTestKeyForConflict = "TestKey_Conflict";
	static long kTestValueForConflict = 1;
	static string kTestKeyForChange = "TestKey_Change";
	static double kTestValueForChange = 36.0;

	delegate void CommandHandler(string args);

	#region Fields
	[SerializeField] int testSetToRun = 0;
	[SerializeField] GUIDebugConsole console;

	/// <summary>
	/// Order matters: the index of a name here selects the handler at the same index, so "ping" at
	/// index 6 runs RunCommand_Ping.
	/// </summary>
	List<string> commandList = new List<string> { "help", "set", "get", "remove", "sync", "test", "ping", "dump", "removeall", "fetch", "save", "delete", "login", "compress", "cloud", "kvs" };
	CommandHandler[] commandHandlers;
	#endregion

	private IFileSystem fs = new StandaloneFileSystem(new CQ2Serializer());

	void Awake()
	{
		console.ClearOutput();

		console.Log("iCloudTest initialized");

		console.OnInputFieldSubmit.AddListener(OnInputFieldSubmit);
		// Sixteen handlers, matching the sixteen names in commandList one for one; a new command
		// needs an entry in both lists at the same position.
		commandHandlers = new CommandHandler[] {
			RunCommand_Help,
			RunCommand_Set,
			RunCommand_Get,
			RunCommand_Remove,
			RunCommand_Sync,
			RunCommand_Test,
			RunCommand_Ping,
			RunCommand_Dump,
			RunCommand_RemoveAll,
			RunCommand_Fetch,
			RunCommand_Save,
			RunCommand_Delete,
			RunCommand_Login,
			RunCommand_Compression,
			RunCommand_Cloud,
			RunCommand_KVS
		};
	}

	// Use this for initialization
	void Start()
	{

	}

	void OnEnable()
	{

	}

	void OnDisable()
	{

	}

	void OnInputFieldSubmit(string obj)
	{
		ProcessCommandLine(obj);
	}

	void RunCommand_Test(string args)
	{
		RunInitializeTest();
		RunSynchronizeTest();
		RunGetTest();
		RunSetTest();
		RunGetTest();
		RunRemoveTest();
		RunGetTest();
	}

	void RunCommand_Ping(string args)
	{
		console.LogFormat("Network IsConnected={0}", NativePluginsRegistry.NetworkConnectivity.IsConnected);
	}

	#region UserTest
	void RunInitializeTest()
	{

	}

	void RunSynchronizeTest()
	{

	}

	void RunGetTest()
	{

	}

	void RunSetTest()
	{

	}

	void RunRemoveTest()
	{

	}
	#endregion

	#region Delegates
	void OnKeyValueStoreInitialised(bool success)
	{
		if (success)
		{
			console.Log("CloudServices initialized.");
		}
		else
		{
			console.Log("CloudServices initialize failed.");
		}
	}

	void OnKeyValueStoreDidSynchronise(bool success)
	{
		if (success)
		{
			console.Log("Successfully synchronised in-memory keys and values.");
		}
		else
		{
			console.Log("Failed to synchronise in-memory keys and values.");
		}
	}

	void OnKeyValueStoreChanged(eCloudDataStoreValueChangeReason _reason, string[] _changedKeys)
	{

	}
	#endregion

	void ProcessCommandLine(string input)
	{
		// Example: "set Foo Bar" gives index 3, command "set" and args of length 11 - 1 - 3 = 7,
		// "Foo Bar". With no space, args is empty. A leading space gives index 0, so the whole
		// line becomes the command and fails validation.
		var index = input.IndexOf(' ');
		var command = index > 0 ? input.Substring(0, index) : input;
		// Lowercasing here lets the case-sensitive IndexOf below find the entry that
		// IsValidCommand matched case-insensitively.
		command = command.ToLower();
		var args = index > 0 ? input.Substring(index + 1, input.Length - 1 - index) : string.Empty;

		if (IsValidCommand(command))
		{
			console.Log(input);
			commandHandlers[commandList.IndexOf(command)].Invoke(args);
		}
		else
		{
			console.Log("Invalid input.");
			DisplayCommandList();
		}

	}

	#region Commands
	void RunCommand_Help(string args)
	{
		DisplayCommandList();
	}

	void RunCommand_Set(string args)
	{

	}

	void RunCommand_Get(string args)
	{

	}

	void RunCommand_Remove(string args)
	{

	}
	void RunCommand_Sync(string args)
	{

	}

	void RunCommand_Dump(string args)
	{

	}

	void RunCommand_RemoveAll(string args)
	{

	}

	void RunCommand_Fetch(string args)
	{

	}

	void RunCommand_Save(string args)
	{

	}

	void RunCommand_Delete(string args)
	{

	}

	void RunCommand_Login(string args)
	{
		// Goes to Social.localUser directly rather than through GameServiceManager, so there is no
		// already-authenticated shortcut; the logged ID is Social.localUser.id, read through
		// GetTeamPlayerID.
		Social.localUser.Authenticate((success) =>
		{
			if (success)
			{
				console.LogFormat("User authenticated id={0} name={1}",
								  GameServiceManager.Instance.GetTeamPlayerID(),
								  Social.localUser.userName);
			}
			else
			{
				console.Log("Authentication failed.");
			}
		});
	}

	void RunCommand_Compression(string args)
	{
		TestCompression(args);
	}
	#endregion

	#region Helper Methods
	bool IsValidCommand(string command)
	{
		// Case-insensitive match against every name; an empty command matches none, so it falls
		// through to printing the command list.
		return commandList.Exists((str) => { return String.Compare(str, command, true) == 0; });
	}

	void DisplayCommandList()
	{
		console.Log("Available commands:");

		foreach (var command in commandList)
		{
			console.Log(command);
		}
	}
	#endregion

	void Compress(string path)
	{
	}

	void Decompress(string path)
	{
	}

	void CompareHash(string path)
	{
	}

	void TestCompression(string path)
	{
	}

	void RunCommand_Cloud(string path)
	{
	}

	void RunCommand_KVS(string args)
	{
	}
}
