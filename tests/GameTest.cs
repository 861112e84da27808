using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new run of the program would: fresh saved values, no server.</summary>
public abstract class GameTest : IDisposable
{
    LeaderboardServer server;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        Environment.SetEnvironmentVariable("WWW_SERVER", null);
        foreach (Type script in new[] { typeof(storeAll), typeof(MainMenuNGUI), typeof(classicSelect), typeof(GUIManager), typeof(HDAdsController) })
        {
            foreach (FieldInfo field in script.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
        storeAll.timeCountDown = 90;
        GUIManager.ShowInternetWarning = true;
    }

    public void Dispose()
    {
        server?.Stop();
        File.Delete(Environment.GetEnvironmentVariable("PREFS_FILE"));
    }

    /// <summary>The leaderboard stand-in on a free loopback port, with the game's requests pointed at it.</summary>
    protected void StartServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new LeaderboardServer(port);
        server.Start();
        Environment.SetEnvironmentVariable("WWW_SERVER", "http://127.0.0.1:" + port);
    }

    protected static void Save(string key, int value) { ObscuredPrefs.SetInt(key, value); }

    protected static int Saved(string key) { return ObscuredPrefs.GetInt(key, -1); }

    protected static void Play(string scene, params string[] commands)
    {
        Host.Start(scene);
        Do(commands);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    /// <summary>Steps frames until the condition holds, at most the given game time; returns the time it took.</summary>
    protected static double Until(Func<bool> condition, double seconds)
    {
        int frames = 0;
        while (!condition() && frames++ < seconds / Engine.frameTime) Engine.Step();
        return frames * Engine.frameTime;
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    protected static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

    protected static string Played(string name) { return GameObject.Find(name).GetComponent<Animation>().lastPlayed; }

    protected static bool Logged(string line) { return Engine.log.Contains(line); }

    protected static int Count(string name) { return Engine.objects.Count(o => o.name == name); }
}
