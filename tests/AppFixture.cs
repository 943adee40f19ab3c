using System.Text.RegularExpressions;
using Example;
using Microsoft.AspNetCore.Builder;
using Recorder;
using RentaRio;
using SOLRELIO.SOLRELIOFac.Mobile.Common;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Views;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>
/// MauiProgram configures Ioc.Default once a process, so every test shares one app, run by the
/// example's host on a fresh settings file, against the recorder stand-in on a free loopback port.
/// </summary>
public sealed class AppFixture : IDisposable
{
    readonly WebApplication _recorder = RecorderApi.Build(["--urls", "http://127.0.0.1:0"]);

    public AppFixture()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        _recorder.StartAsync().GetAwaiter().GetResult();
        Url = _recorder.Urls.First();
        Host = new Host(Answers, Output);
        Proxy = (Proxy)Host.Services.GetRequiredService<IProxy>();
    }

    public string Url { get; }

    public Host Host { get; }

    public Proxy Proxy { get; }

    /// <summary>
    /// The answers to the alerts, in turn.
    /// </summary>
    public Queue<string> Alerts => Answers.Lines;

    Answers Answers { get; } = new();

    public StringWriter Output { get; } = new();

    public string Screen => Host.Render();

    public int Rows => Screen.Split('\n').Count(line => Regex.IsMatch(line, @"^  \d+\. "));

    public void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.Do(command);
        }
    }

    /// <summary>
    /// From wherever the app is, back to the start, the settings saved if needed, then signed in.
    /// </summary>
    public void SignIn(string password = "marie-2026")
    {
        Host.OnUiThread(() => Shell.Current.GoToAsync("//StartPage"));
        if (Host.Page is AppSettingsPage)
        {
            Do($"type 1 {Url}", "type 2 DEMO", "tap Save");
        }

        Do("type 1 marie", $"type 2 {password}", "tap Sign in");
    }

    /// <summary>
    /// Signed in, the order in row N of the list opened and delivery note BL-1 typed in.
    /// </summary>
    public void OpenOrder(int row)
    {
        SignIn();
        Do("tap Start", $"pick {row}", "type 1 BL-1", "tap Next");
    }

    public void Dispose() => _recorder.StopAsync().GetAwaiter().GetResult();
}

sealed class Answers : TextReader
{
    public Queue<string> Lines { get; } = new();

    public override string? ReadLine() => Lines.TryDequeue(out var line) ? line : null;
}

[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}
