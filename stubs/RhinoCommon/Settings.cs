// Stand-in for Rhino's RhinoCommon: host settings a run can change (language, dark mode, prompt colours).
using System.Drawing;

namespace Rhino.ApplicationSettings
{
  public static partial class AppearanceSettings
  {
    public static int LanguageIdentifier { get; set; } = 1033;
    public static Color CommandPromptTextColor => Runtime.HostUtils.RunningInDarkMode ? Color.FromArgb(230, 230, 230) : Color.Black;
    public static Color CommandPromptBackgroundColor => Runtime.HostUtils.RunningInDarkMode ? Color.FromArgb(50, 50, 50) : Color.White;
    public static Color CommandPromptHypertextColor => Color.FromArgb(0, 0, 255);
    public static Color DefaultLayerColor => Color.Black;
    public static Color SelectedObjectColor => Color.Yellow;
  }
}

namespace Rhino.Runtime
{
  public static partial class HostUtils
  {
    public static bool RunningInDarkMode { get; internal set; }
    public static bool RunningOnWindows => System.Environment.OSVersion.Platform == System.PlatformID.Win32NT;
    public static bool RunningOnOSX => false;
    public static bool RunningInRhino => true;
    public static bool RunningInMono => System.Type.GetType("Mono.Runtime") != null;
  }
}
