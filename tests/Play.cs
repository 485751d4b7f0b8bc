using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using ClickerservStub;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays with its own PlayerPrefs file against one Clickerserv stand-in, started on a free
/// loopback port before any of the game's code runs; what the game prints is kept in mOut.
/// </summary>
public class Play
{
	public static Server mServer;
	protected StringWriter mOut = new StringWriter();

	[ModuleInitializer]
	internal static void StartServer()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		mServer = new Server(port, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
		new Thread(mServer.Run) { IsBackground = true }.Start();
		Environment.SetEnvironmentVariable("CLICKERSERV_URL", "http://127.0.0.1:" + port);
	}

	public Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.absoluteURL = "";
		Console.SetOut(TextWriter.Synchronized(mOut));
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Program.Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	protected static bool Shown(string name)
	{
		return Program.Find(name).activeInHierarchy;
	}

	protected static long Points()
	{
		return Get<GameGUI>("Panel_Game").mPlayer.mConspiracyPoints;
	}

	protected static (User user, string action, string values) LastAction(string action)
	{
		return mServer.mActions.LastOrDefault(a => a.action == action);
	}

	/// <summary>
	/// A new game, its welcome warning dismissed.
	/// </summary>
	protected static void NewGame()
	{
		Program.Boot("01");
		Do("click NewGame", "click Panel_Warning");
	}
}
