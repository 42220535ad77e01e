using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using QuataBex.NetWork;
using Xunit;

// The engine's live objects, PlayerPrefs and the singletons are static: the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game server stand-in on a free port of this machine, with GAME_SERVER pointing at it, and
/// what the tests need around the game.
/// </summary>
static class Game
{
    private static int accounts;

    static Game()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        GameServer.Server.Start(port);
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port + "/");
    }

    /// <summary>A new start of the game: the network module's singletons are made anew; PlayerPrefs stay.</summary>
    public static void NewStart()
    {
        foreach (Type type in typeof(RequestManager).Assembly.GetTypes().Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>)))
            type.BaseType.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>An account name that the register screen takes and the server has not seen.</summary>
    public static string NewAccount()
    {
        return "user" + ++accounts;
    }

    /// <summary>A new start with a new account registered and logged in, password abc123.</summary>
    public static string LoggedIn()
    {
        NewStart();
        string account = NewAccount();
        Assert.True(RequestManager.Instance.Register(account, "abc123"));
        Assert.True(RequestManager.Instance.Login(account, "abc123"));
        return account;
    }

    /// <summary>What the action logs: scene loads, sounds, Java calls and toasts.</summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
