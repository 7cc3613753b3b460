/*
 * Applies Rhino's dark palette to an Eto.Forms control tree and, on the WPF backend, asks the
 * Windows window manager for a dark title bar. ApplyDarkMode is the entry point: it exits in light
 * mode or on null, darkens a Dialog's title bar, paints containers and recurses into their
 * children, then colors leaf controls by type. The palette comes from static fields built from
 * Rhino's command-prompt colors.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Eto;
using Eto.Forms;
using Color = System.Drawing.Color;

namespace valvilin;

internal class EtoDarkModeHelper
{
    private const int DWMWA_USE_IMMERSIVE_DARK_MODE = 20;

    /// <summary>
    /// ToArgb packs alpha, red, green and blue into one int, which Eto's FromArgb unpacks, so the
    /// color carries over unchanged.
    /// </summary>
    private static Eto.Drawing.Color EtoColor(Color color)
    {
        return Eto.Drawing.Color.FromArgb(color.ToArgb());
    }

    /// <summary>
    /// Static initializers run once when the class is first used, so later changes to Rhino's
    /// prompt colors are not picked up.
    /// </summary>
    private static Eto.Drawing.Color backgroundColor = EtoColor(
        Rhino.ApplicationSettings.AppearanceSettings.CommandPromptBackgroundColor
    );
    private static Eto.Drawing.Color textColor = EtoColor(
        Rhino.ApplicationSettings.AppearanceSettings.CommandPromptTextColor
    );
    private static Eto.Drawing.Color bordercolor = Eto.Drawing.Color.FromArgb(80, 80, 80, 255);

    /// <summary>
    /// Acts only on the WPF platform, where the native handle is a window handle, and prints the
    /// platform description to the Rhino command line. The DWM call receives 1 as a 4-byte int to
    /// turn the dark title bar on.
    /// </summary>
    public static void EnableDarkTitleBar(Window window)
    {
        if (Platform.Detect.IsWpf)
        {
            var handle = window.NativeHandle;
            Rhino.RhinoApp.WriteLine(Platform.Detect.ToString());
            if (handle != IntPtr.Zero) // Ensure it's not Mac/Linux
            {
                int useDarkMode = 1;
                DwmSetWindowAttribute(handle, DWMWA_USE_IMMERSIVE_DARK_MODE, ref useDarkMode, 4);
            }
        }
    }

    [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
    private static extern int DwmSetWindowAttribute(
        IntPtr hwnd,
        int attr,
        ref int attrValue,
        int attrSize
    );

    /// <summary>
    /// The text turns black while the cursor is over the button and goes back to the theme text
    /// color when it leaves.
    /// </summary>
    private static void ApplyHoverEffect(Button button)
    {
        button.MouseEnter += (sender, e) =>
        {
            button.TextColor = Eto.Drawing.Colors.Black;
        };

        button.MouseLeave += (sender, e) =>
        {
            button.TextColor = textColor;
        };
    }

    public static void ApplyDarkMode(Control control)
    {
        if (!Rhino.Runtime.HostUtils.RunningInDarkMode)
            return;

        if (control == null)
            return;

        // Handle the root window
        if (control is Dialog window)
        {
            EnableDarkTitleBar(window);
        }

        // Apply to container controls
        if (control is Container container)
        {
            container.BackgroundColor = backgroundColor;
            foreach (var child in container.Controls)
                ApplyDarkMode(child);
        }

        // Label
        if (control is Label label)
        {
            // Leaf branches return once they have styled the control. Button comes last, so its
            // branch needs no return.
            label.TextColor = textColor;
            return;
        }

        // TextBox
        if (control is TextBox textBox)
        {
            textBox.BackgroundColor = backgroundColor;
            textBox.TextColor = textColor;
            return;
        }

        // NumericStepper
        if (control is NumericStepper numericStepper)
        {
            numericStepper.BackgroundColor = backgroundColor;
            numericStepper.TextColor = textColor;
            return;
        }

        // ComboBox (DropDown)
        if (control is DropDown dropDown)
        {
            dropDown.BackgroundColor = backgroundColor;
            dropDown.TextColor = textColor;
            return;
        }

        // CheckBox
        if (control is CheckBox checkBox)
        {
            checkBox.BackgroundColor = Eto.Drawing.Colors.Transparent;
            checkBox.TextColor = textColor;
            return;
        }

        // RadioButton
        if (control is RadioButton radioButton)
        {
            radioButton.BackgroundColor = Eto.Drawing.Colors.Transparent;
            radioButton.TextColor = textColor;
            return;
        }

        // GroupBox (Eto.Forms.GroupBox derives from Container)
        if (control is GroupBox groupBox)
        {
            groupBox.BackgroundColor = backgroundColor;
            groupBox.TextColor = textColor;
            return;
        }

        // Button
        if (control is Button button)
        {
            button.BackgroundColor = backgroundColor;
            button.TextColor = textColor;
            ApplyHoverEffect(button);
        }
    }
}
