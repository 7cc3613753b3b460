// Stand-in for Rhino's RhinoCommon: the application (RhinoApp), its toolbar files and settings events.
using System;
using System.Collections.Generic;
using System.IO;

namespace Rhino
{
  public static partial class RhinoApp
  {
    /// <summary>Set by Exit: the host was asked to close (the process keeps running).</summary>
    public static bool ExitRequested { get; internal set; }

    public static void WriteLine() { Console.Out.WriteLine(); }
    public static void WriteLine(string message) { Console.Out.WriteLine(message); }
    public static void WriteLine(string format, object arg0) { Console.Out.WriteLine(Format(format, arg0)); }
    public static void Write(string message) { Console.Out.Write(message); }

    // A format string with no place holders prints as it is (Rhino does the same).
    static string Format(string format, params object[] args)
    {
      try { return string.Format(format ?? "", args); }
      catch (FormatException) { return format; }
    }

    public static IntPtr MainWindowHandle() { return Runtime.WinFormsDialogs.MainWindowHandle(); }
    /// <summary>The host's major version, a setting of the stand-in.</summary>
    public static int ExeVersion { get; set; } = 9;

    public static void Exit() { Exit(false); }
    public static void Exit(bool allowCancel)
    {
      ExitRequested = true;
      WriteLine("Exit requested.");
      Raise(Closing, EventArgs.Empty);
    }

    public static ToolbarFileCollection ToolbarFiles { get; } = new ToolbarFileCollection();

    public static event EventHandler AppSettingsChanged;
    public static event EventHandler Closing;

    internal static void RaiseAppSettingsChanged() { Raise(AppSettingsChanged, EventArgs.Empty); }

    /// <summary>As the host does, a handler that throws is reported and the others still run.</summary>
    internal static void Raise(Delegate handlers, EventArgs e)
    {
      if (handlers == null) return;
      foreach (var h in handlers.GetInvocationList())
      {
        try { h.DynamicInvoke(null, e); }
        catch (System.Reflection.TargetInvocationException ex) { WriteLine("Exception in an event handler: " + ex.InnerException?.Message); }
      }
    }
  }

  namespace UI
  {
    public partial class ToolbarFile
    {
      internal ToolbarFile(string path) { Path = path; Name = System.IO.Path.GetFileNameWithoutExtension(path); }
      public string Path { get; }
      public string Name { get; }
    }
  }

  /// <summary>The toolbar files the host has open (names only; nothing is shown).</summary>
  public partial class ToolbarFileCollection : IEnumerable<UI.ToolbarFile>
  {
    readonly List<UI.ToolbarFile> files = new List<UI.ToolbarFile>();

    public UI.ToolbarFile FindByName(string name, bool ignoreCase)
    {
      var cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
      return files.Find(f => string.Equals(f.Name, name, cmp));
    }

    public UI.ToolbarFile FindByPath(string path)
    {
      return files.Find(f => string.Equals(f.Path, path, StringComparison.OrdinalIgnoreCase));
    }

    public UI.ToolbarFile Open(string path)
    {
      if (!File.Exists(path)) return null;
      var f = FindByPath(path);
      if (f != null) return f;
      f = new UI.ToolbarFile(path);
      files.Add(f);
      RhinoApp.WriteLine("Toolbar file opened: " + f.Name);
      return f;
    }

    public IEnumerator<UI.ToolbarFile> GetEnumerator() { return files.GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return files.GetEnumerator(); }
  }
}
