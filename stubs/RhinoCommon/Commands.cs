// Stand-in for Rhino's RhinoCommon: commands (Command, RunMode, Result) and their events.
using System;

namespace Rhino.Commands
{
  /// <summary>
  /// RhinoCommon's Result also has CancelModelessDialog and ExitRhino, which this stub leaves out.
  /// </summary>
  public enum RunMode { Interactive = 0, Scripted = 1 }

  public enum Result { Success = 0, Cancel = 1, Nothing = 2, Failure = 3, UnknownCommand = 4 }

  public partial class CommandEventArgs : EventArgs
  {
    internal CommandEventArgs(Command cmd, Result result, RhinoDoc doc)
    {
      CommandEnglishName = cmd.EnglishName;
      CommandLocalName = cmd.LocalName;
      CommandPluginName = cmd.PlugIn?.Name ?? "";
      CommandResult = result;
      Document = doc;
      CommandId = cmd.Id;
    }
    public string CommandEnglishName { get; }
    public string CommandLocalName { get; }
    public string CommandPluginName { get; }
    public Result CommandResult { get; }
    public RhinoDoc Document { get; }
    public Guid CommandId { get; }
  }

  public abstract partial class Command
  {
    protected Command() { }

    public abstract string EnglishName { get; }
    public virtual string LocalName => EnglishName;
    public Guid Id => GetType().GUID;
    public PlugIns.PlugIn PlugIn { get; internal set; }

    protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

    public static event EventHandler<CommandEventArgs> BeginCommand;
    public static event EventHandler<CommandEventArgs> EndCommand;

    internal Result Run(RhinoDoc doc, RunMode mode)
    {
      RhinoApp.Raise(BeginCommand, new CommandEventArgs(this, Result.Success, doc));
      Result rc = RunCommand(doc, mode);
      RhinoApp.Raise(EndCommand, new CommandEventArgs(this, rc, doc));
      return rc;
    }
  }
}
