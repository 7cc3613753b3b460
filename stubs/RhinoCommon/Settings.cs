// Stand-in for Rhino's RhinoCommon: host settings a run can change (language, dark mode, prompt colours).
using System.Drawing;

namespace Rhino.ApplicationSettings
{
  public static partial class AppearanceSettings
  {
    public static int LanguageIdentifier { get; set; } = 1033;
    public static Color CommandPromptTextColor => Runtime.HostUtils.RunningInDarkMode ? Color.FromArgb(230, 230, 230) : Color.Black;
    public static Color CommandPromptBackgroundColor => Runtime.HostUtils.RunningInDarkMode ? Color.FromArgb(50, 50, 50) : Color.White;
  }
}

namespace Rhino.Runtime
{
  public static partial class HostUtils
  {
    public static bool RunningInDarkMode { get; internal set; }
  }
}
