using System;
using System.IO;
using Microsoft.Win32;

namespace RhinoHost
{
    // What the plug-in's installer writes machine-wide (HKLM) and Mc.CheckRegistry copies to the
    // user on the first start: application values, the plug-in's Install, Settings and Simulator
    // Settings keys, pointing at the sample data shipped beside the plug-in (bin/data).
    public static class InstallerValues
    {
        const string AppSubKey = @"Software\norleLio AB\norleLio\9.0\";
        const string PluginSubKey = AppSubKey + @"Plug-ins\da262747-63d5-4f50-ba03-b7c4f4486737\";

        public static void Write(string dataDir)
        {
            dataDir = Path.GetFullPath(dataDir);
            // The installed build is dated by the plug-in file beside the data folder.
            string plugin = Path.Combine(Path.GetDirectoryName(dataDir), "valvilin.dll");
            DateTime built = File.Exists(plugin) ? File.GetLastWriteTime(plugin) : DateTime.Today;

            using (RegistryKey app = Registry.LocalMachine.CreateSubKey(AppSubKey))
            {
                app.SetValue("ApplicationName", "norleLio");
                app.SetValue("URL_Download", "vendor.example");
                app.SetValue("BuildDate", built.ToString("yyyyMMdd"));
                app.SetValue("LanguageFiles", Path.Combine(dataDir, "Language"));
            }
            // no toolbar file ships: the plug-in keeps its default toolbar
            using (RegistryKey install = Registry.LocalMachine.CreateSubKey(PluginSubKey + "Install"))
            {
                install.SetValue("ToolBar", "");
            }
            using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(PluginSubKey + "Settings"))
            {
                settings.SetValue("Machine Directory", dataDir);
                settings.SetValue("Default_Machine", Path.Combine(dataDir, "machines", "Mill.mch"));
            }
            using (RegistryKey sim = Registry.LocalMachine.CreateSubKey(PluginSubKey + "Simulator Settings"))
            {
                sim.SetValue("Resolution", "0.5");
            }
        }
    }
}
