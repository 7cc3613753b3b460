// Stand-in for Rhino's RhinoCommon: plug-ins (PlugIn, LoadReturnCode).
using System;
using System.Reflection;

namespace Rhino.PlugIns
{
  public enum LoadReturnCode { Success = 1, ErrorShowDialog = 0, ErrorNoDialog = -1 }

  public enum PlugInLoadTime { Disabled = 0, AtStartup = 1, WhenNeeded = 2, WhenNeededIgnoreDockingBars = 6, WhenNeededOrOptionsDialog = 10, WhenNeededOrTabbedDockBar = 18 }

  public abstract partial class PlugIn
  {
    public Assembly Assembly => GetType().Assembly;
    public string Name => Assembly.GetName().Name;
    public string Version => Assembly.GetName().Version.ToString();
    public Guid Id => GetType().GUID;
    public System.Collections.Generic.List<Commands.Command> Commands { get; } = new System.Collections.Generic.List<Commands.Command>();

    protected virtual LoadReturnCode OnLoad(ref string errorMessage) { return LoadReturnCode.Success; }
    protected virtual void OnShutdown() { }

    internal LoadReturnCode Load(ref string errorMessage) { return OnLoad(ref errorMessage); }
    internal void Shutdown() { OnShutdown(); }

    public PersistentSettings Settings { get; } = new PersistentSettings();
  }

  /// <summary>Settings a plug-in keeps between sessions (kept in memory here).</summary>
  public partial class PersistentSettings
  {
    readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
    public string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) ? (string)v : defaultValue; }
    public int GetInteger(string key, int defaultValue) { return values.TryGetValue(key, out var v) ? (int)v : defaultValue; }
    public bool GetBool(string key, bool defaultValue) { return values.TryGetValue(key, out var v) ? (bool)v : defaultValue; }
  }
}
