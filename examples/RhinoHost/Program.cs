// The start: the Rhino stand-in with the plug-in loaded, running host and command lines from a script file or standard input.
using System;
using System.Collections.Generic;
using System.IO;
using Rhino.Runtime;

namespace RhinoHost
{
  static class Program
  {
    [STAThread]
    static int Main(string[] args)
    {
      StandIn.Start();
      var lines = new List<string>();
      if (args.Length > 0) lines.AddRange(File.ReadAllLines(args[0]));
      else for (string line; (line = Console.In.ReadLine()) != null;) lines.Add(line);
      // the host's own settings at the top of the script (Language, DarkMode, Dialog) hold before the plug-in loads
      int first = 0;
      while (first < lines.Count && (lines[first].StartsWith("Language ") || lines[first].StartsWith("DarkMode ") || lines[first].StartsWith("Dialog ")))
        StandIn.RunLine(lines[first++]);
      var plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "valvilin.dll");
      if (File.Exists(plugin))
      {
        // what the plug-in's installer would have written, pointing at the data shipped beside it
        InstallerValues.Write(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
        StandIn.LoadPlugIn(plugin);
      }
      else Console.WriteLine("valvilin.dll not found: host lines only.");
      StandIn.RunScript(lines.GetRange(first, lines.Count - first));
      StandIn.Shutdown();
      return 0;
    }
  }
}
