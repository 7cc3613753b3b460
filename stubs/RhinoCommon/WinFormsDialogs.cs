// Stand-in for Rhino's RhinoCommon: closes modal Windows Forms dialogs with StandIn.DialogAnswer (no user at the screen).
using System;
using System.Windows.Forms;

namespace Rhino.Runtime
{
  internal static partial class WinFormsDialogs
  {
    static bool hooked;
    static Timer timer;
    static Form waiting;
    static DateTime since;

    /// <summary>Watches the message loop: a modal form that is shown while DialogAnswer is set gets that answer.</summary>
    internal static void Hook()
    {
      if (hooked) return;
      hooked = true;
      try
      {
        Application.Idle += (s, e) => CloseModal();
        timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) => CloseModal();
        timer.Start();
      }
      catch (TypeInitializationException)
      {
        // no display (run without Xvfb): no Windows Forms window can be shown either
        Console.Error.WriteLine("No display: Windows Forms dialogs are not available.");
      }
    }

    static void CloseModal()
    {
      var answer = StandIn.DialogAnswer;
      if (answer == null)
      {
        // nobody will close it: say so once, and after half a minute without an answer cancel it
        foreach (Form f in Application.OpenForms)
          if (f.Modal && f.Visible && waiting != f) { waiting = f; since = DateTime.Now; Console.Out.WriteLine("Dialog \"" + f.Text + "\" is open, no answer set (StandIn.DialogAnswer)."); }
        if (waiting == null || !waiting.Visible || (DateTime.Now - since).TotalSeconds < 30) return;
        Console.Out.WriteLine("Dialog \"" + waiting.Text + "\" cancelled: no answer.");
        answer = "Cancel";
      }
      bool ok = answer.Equals("OK", StringComparison.OrdinalIgnoreCase) || answer.Equals("Yes", StringComparison.OrdinalIgnoreCase);
      foreach (Form f in Application.OpenForms)
      {
        if (!f.Modal || !f.Visible || f.IsDisposed) continue;
        // the dialog's own button first (it may save the values): the one of that text, else its
        // accept/cancel button; then the result itself
        var button = FindButton(f, answer) ?? (ok ? f.AcceptButton : f.CancelButton);
        if (button is IButtonControl b && (!(button is Control c) || c.Enabled)) b.PerformClick();
        if (f.Visible && f.Modal)
          f.DialogResult = ok ? (answer.Equals("Yes", StringComparison.OrdinalIgnoreCase) ? DialogResult.Yes : DialogResult.OK)
                              : (answer.Equals("No", StringComparison.OrdinalIgnoreCase) ? DialogResult.No : DialogResult.Cancel);
        return;
      }
    }

    static Form mainWindow;
    /// <summary>
    /// The host's main window: a Windows Forms window that is never shown, so forms can take it as their
    /// owner (Mono looks the owner up by its handle). No display: IntPtr.Zero.
    /// </summary>
    internal static IntPtr MainWindowHandle()
    {
      if (mainWindow == null)
      {
        try
        {
          mainWindow = new Form { Text = "Rhino", ShowInTaskbar = false };
          var h = mainWindow.Handle;
        }
        catch (TypeInitializationException)
        {
          return IntPtr.Zero;
        }
      }
      return mainWindow.Handle;
    }

    static IButtonControl FindButton(Control parent, string text)
    {
      foreach (Control c in parent.Controls)
      {
        if (c is IButtonControl && c.Visible && string.Equals(c.Text.Replace("&", ""), text, StringComparison.OrdinalIgnoreCase)) return (IButtonControl)c;
        var inner = FindButton(c, text);
        if (inner != null) return inner;
      }
      return null;
    }
  }
}
