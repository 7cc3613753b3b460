// Stand-in for Rhino's RhinoCommon: the behaviour behind every headless Eto handler (kept values, closing, answers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Eto.Forms;

namespace Rhino.Runtime.EtoHeadless
{
  public partial class HeadlessHandler
  {
    readonly Dictionary<string, object> values = new Dictionary<string, object>();
    public Type HandlerType { get; internal set; }
    public Eto.Widget Widget => values.TryGetValue("Widget", out var w) ? w as Eto.Widget : null;

    // values a fresh control has before its code sets them
    static readonly Dictionary<string, object> defaults = new Dictionary<string, object>
    {
      { "Enabled", true }, { "Visible", true }, { "Closeable", true }, { "ShowInTaskbar", true }, { "TabStop", true },
      { "Minimizable", true }, { "Maximizable", true }, { "Resizable", true }, { "Opacity", 1.0 }, { "SelectedIndex", -1 },
      { "MaxValue", double.MaxValue }, { "MinValue", double.MinValue }, { "Increment", 1.0 }, { "Text", "" }, { "Title", "" },
      { "Size", new Eto.Drawing.Size(-1, -1) }, { "Width", -1 }, { "Height", -1 }, { "LogicalPixelSize", 1f }, { "RecurseToChildren", true }, { "ScrollSize", new Eto.Drawing.Size(-1, -1) },
    };

    /// <summary>Every handler member ends here: properties are kept, methods do what a window without a screen can.</summary>
    public object Call(string name, object[] args, Type returnType)
    {
      if (name.StartsWith("get_") && args.Length == 0) return Get(name.Substring(4), returnType);
      if (name.StartsWith("set_") && args.Length == 1) { Set(name.Substring(4), args[0]); return null; }
      switch (name)
      {
        case "Close":
          if (args.Length == 0) { CloseWindow(); return null; }
          break;
        case "ShowModal":
        case "Show":
          // the window "appears" and its Shown handlers run. A modal dialog then gets its answer and returns.
          Set("Visible", true);
          if (Widget != null) Invoke(Widget, "OnShown", EventArgs.Empty);
          if (name == "ShowModal")
          {
            var texts = (Widget as Eto.Forms.Container)?.Children.OfType<Label>().Select(l => l.Text) ?? Enumerable.Empty<string>();
            Console.Out.WriteLine("[" + Get("Title", typeof(string)) + "] " + string.Join(" ", texts));
            AnswerDialog();
          }
          return null;
        case "ShowModalAsync":
          // Eto's ShowModalAsync gives a task that completes when the dialog closes. Here the task
          // is already complete, no window is marked visible and no Shown handler runs.
          return Task.FromResult(0);
        case "ShowDialog":
          if (typeof(MessageBox.IHandler).IsAssignableFrom(HandlerType)) return MessageBoxAnswer();
          if (typeof(FileDialog.IHandler).IsAssignableFrom(HandlerType)) return FileDialogAnswer();
          if (typeof(SelectFolderDialog.IHandler).IsAssignableFrom(HandlerType)) return FolderAnswer();
          return DialogResult.Cancel;
        case "Invoke":
        case "AsyncInvoke":
          // The action runs at once on the calling thread, whereas Eto's AsyncInvoke queues it on
          // the UI thread and returns before it runs.
          if (args.Length == 1 && args[0] is Action a) { a(); return null; }
          break;
        case "Create":
        case "Initialize":
          // creation arguments are kept as values
          for (int i = 0; i < args.Length; i++) values["Create" + i] = args[i];
          break;
      }
      return Default(name, returnType);
    }

    object Get(string property, Type type)
    {
      if (property == "Width" && values.TryGetValue("Size", out var s)) return ((Eto.Drawing.Size)s).Width;
      if (property == "Height" && values.TryGetValue("Size", out s)) return ((Eto.Drawing.Size)s).Height;
      // a container's children are its visual children: loading reaches them, they know their window
      if (property == "VisualControls" && Widget is Eto.Forms.Container container) return container.Controls;
      if (values.TryGetValue(property, out var v) && (v == null ? !type.IsValueType : type.IsInstanceOfType(v))) return v;
      if (defaults.TryGetValue(property, out v) && type.IsInstanceOfType(v)) return v;
      return Default(property, type);
    }

    void Set(string property, object value)
    {
      values.TryGetValue(property, out var old);
      values[property] = value;
      if (property == "Width" || property == "Height")
      {
        var size = values.TryGetValue("Size", out var s) ? (Eto.Drawing.Size)s : new Eto.Drawing.Size(-1, -1);
        values["Size"] = property == "Width" ? new Eto.Drawing.Size((int)value, size.Height) : new Eto.Drawing.Size(size.Width, (int)value);
      }
      // a changed value raises the control's change event (TextChanged, CheckedChanged, ValueChanged, ...)
      if (!Equals(old, value) && property != "Widget" && Widget != null)
      {
        var m = Widget.GetType().GetMethod("On" + property + "Changed", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
          null, new[] { typeof(EventArgs) }, null);
        m?.Invoke(Widget, new object[] { EventArgs.Empty });
      }
    }

    static object Default(string name, Type type)
    {
      if (type == typeof(void) || type == typeof(object)) return null;
      if (type.IsValueType) return Activator.CreateInstance(type);
      // empty sequences rather than null, the widgets enumerate them
      if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
        return Array.CreateInstance(type.GetGenericArguments()[0], 0);
      if (type == typeof(Task)) return Task.FromResult(0);
      return null;
    }

    void CloseWindow()
    {
      var w = Widget as Window;
      if (w == null) return;
      var cancel = new CancelEventArgs();
      Invoke(w, "OnClosing", cancel);
      if (cancel.Cancel) return;
      values["Visible"] = false;
      Invoke(w, "OnClosed", EventArgs.Empty);
    }

    static void Invoke(object target, string method, EventArgs e)
    {
      var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null);
      m?.Invoke(target, new object[] { e });
    }

    /// <summary>
    /// With StandIn.DialogAnswer set, a modal dialog is answered by its button of that text, else OK/Yes by
    /// its default button and Cancel/No by its abort button.
    /// </summary>
    void AnswerDialog()
    {
      var answer = StandIn.DialogAnswer;
      if (answer == null || !(Widget is Eto.Forms.Container c)) return;
      var button = c.Children.OfType<Button>().FirstOrDefault(b => string.Equals(b.Text, answer, StringComparison.OrdinalIgnoreCase));
      if (button == null)
      {
        bool ok = answer.Equals("OK", StringComparison.OrdinalIgnoreCase) || answer.Equals("Yes", StringComparison.OrdinalIgnoreCase);
        button = Get(ok ? "DefaultButton" : "AbortButton", typeof(Button)) as Button;
      }
      if (button != null && button.Enabled)
      {
        Console.Out.WriteLine("> " + button.Text);
        button.PerformClick();
      }
    }

    static readonly DialogResult[] answers = { DialogResult.Ok, DialogResult.Cancel, DialogResult.Yes, DialogResult.No, DialogResult.Abort, DialogResult.Ignore, DialogResult.Retry };

    /// <summary>Prints the message; a queued answer (Yes/No/OK/Cancel) replies, else the default button.</summary>
    DialogResult MessageBoxAnswer()
    {
      var caption = Get("Caption", typeof(string)) as string;
      Console.Out.WriteLine((string.IsNullOrEmpty(caption) ? "" : caption + ": ") + Get("Text", typeof(string)));
      var buttons = (MessageBoxButtons)Get("Buttons", typeof(MessageBoxButtons));
      var allowed = buttons == MessageBoxButtons.OK ? new[] { DialogResult.Ok }
                  : buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.Ok, DialogResult.Cancel }
                  : buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                  : new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
      if (StandIn.Input.Count > 0)
      {
        var head = StandIn.Input.Peek().Trim();
        var r = answers.FirstOrDefault(x => x.ToString().Equals(head, StringComparison.OrdinalIgnoreCase));
        if (r != DialogResult.None && allowed.Contains(r))
        {
          StandIn.Input.Dequeue();
          Console.Out.WriteLine("> " + r);
          return r;
        }
      }
      var def = (MessageBoxDefaultButton)Get("DefaultButton", typeof(MessageBoxDefaultButton));
      var d = def == MessageBoxDefaultButton.OK ? DialogResult.Ok : def == MessageBoxDefaultButton.No ? DialogResult.No
            : def == MessageBoxDefaultButton.Cancel ? DialogResult.Cancel : def == MessageBoxDefaultButton.Yes ? DialogResult.Yes : allowed[0];
      if (!allowed.Contains(d)) d = allowed[0];
      Console.Out.WriteLine("> " + d);
      return d;
    }

    /// <summary>A file dialog takes the next queued line as the file name (OK); none or "Cancel" cancels.</summary>
    DialogResult FileDialogAnswer()
    {
      Console.Out.Write((Get("Title", typeof(string)) as string) + " (file): ");
      if (StandIn.Input.Count == 0 || StandIn.Input.Peek().Trim().Equals("Cancel", StringComparison.OrdinalIgnoreCase))
      {
        if (StandIn.Input.Count > 0) StandIn.Input.Dequeue();
        Console.Out.WriteLine("Cancel");
        return DialogResult.Cancel;
      }
      var file = StandIn.Input.Dequeue().Trim();
      Console.Out.WriteLine(file);
      values["FileName"] = file;
      return DialogResult.Ok;
    }

    DialogResult FolderAnswer()
    {
      if (StandIn.Input.Count == 0) return DialogResult.Cancel;
      values["Directory"] = StandIn.Input.Dequeue().Trim();
      return DialogResult.Ok;
    }
  }
}
