using Rhino;
using Rhino.Commands;
using Rhino.Input.Custom;
using Rhino.PlugIns;
using Rhino.UI;
using System;
using System.Runtime.InteropServices;

namespace valvilin
{
    // The plug-in name, version, developer, and company are supplied by custom attributes
    [Guid("a6a95f32-3805-409d-925f-151041b34abb")]
    public class valvilinPlugIn : PlugIn
    {
        private const int madCAM_version = 9;

        [DllImport("madCAM9.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void SetDarkMode();

        public valvilinPlugIn()
        {
            // Set in the constructor so Instance is available before OnLoad runs.
            Instance = this;
        }

        public static valvilinPlugIn Instance { get; private set; }

        // Called from static PlugIn.LoadPlugIn()
        protected override LoadReturnCode OnLoad(ref string errorMessage)
        {
            // Add a "BeginOpenDocument" event handler to provide a custom behavior
            // when a new document begins loading, and the handler will be removed
            // when the plugin is unloaded.

            // For more options see the EventHandler reference:
            // https://developer.rhino3d.com/api/rhinocommon/rhino.rhinodoc#events

            RhinoDoc.BeginOpenDocument += Rhino_BeginOpenDocument;
            RhinoApp.AppSettingsChanged += RhinoApp_AppSettingsChanged;

            // Converts the host's numeric language identifier into a culture name string such as
            // "en-US".
            jaltaVel.LocalizeClass.strculture = new 
                System.Globalization.CultureInfo(Rhino.ApplicationSettings.AppearanceSettings.LanguageIdentifier).Name;
            Mc.CheckRegistry();
            Mc.GetAppPar();

            Mc.LoadPlugInToolbarCollection();

            // The native dark mode call is made only for the theme active at load. A switch later
            // in the session is handled by the restart prompt instead.
            if (IsDarkMode)
            {
                SetDarkMode();
            }

            McDialogs.InitToolPathDialogs();
            Mc.InitmadCAM();
            Mc.CheckServiceRelease();

            // ExeVersion is the major version number, so it is compared against the single number
            // in madCAM_version.
            int rhinoVersion = Rhino.RhinoApp.ExeVersion;

            if (rhinoVersion !=  madCAM_version)
            {

                errorMessage = "This version of madCAM is designed for Rhino " + madCAM_version +
                        ".\n\nYou are running Rhino " + rhinoVersion + ".\n\n" +
                        "Please install the correct madCAM version for Rhino " + rhinoVersion + ".";
                return LoadReturnCode.ErrorShowDialog;
            }

            return base.OnLoad(ref errorMessage);
        }

        /// <summary>
        /// Shows a dialog asking the user to restart Rhino.
        /// </summary>
        public static void NotifyRestartRequired()
        {
            string message = mcmsg.Rhino_needs_to_be_restarted_for_the_theme_changes_to_fully_apply + "\n\n" +
                            mcmsg.Would_you_like_to_restart_Rhino_now;
            string title = mcmsg.Restart_Required;
            
            // Only Yes exits the host. No and Cancel both keep it running, and the prompt is not
            // shown again because the handler unsubscribes after one call.
            if (madCAMmsgBox.Show(message, Eto.Forms.MessageBoxType.Information, 
                Eto.Forms.MessageBoxButtons.YesNoCancel, 400, 145) == Eto.Forms.DialogResult.Yes)
            {
                Rhino.RhinoApp.Exit();
            }
        }

        /// <summary>
        /// Event handler called when the next command finishes — triggers the Rhino restart dialog once.
        /// </summary>
        private void Rhino_OnEndCommand(object sender, Rhino.Commands.CommandEventArgs e)
        {
            NotifyRestartRequired();

            // Unsubscribe immediately so the dialog does not appear again on subsequent commands.
            Rhino.Commands.Command.EndCommand -= Rhino_OnEndCommand;
        }

        /// <summary>
        /// Handles the Rhino AppSettingsChanged event to detect dark mode changes at any time during the
        /// session — fires whenever the Light/Dark theme is switched in Rhino's UI Settings.
        /// </summary>
        private void RhinoApp_AppSettingsChanged(object sender, EventArgs e)
        {
            bool currentDarkMode = Rhino.Runtime.HostUtils.RunningInDarkMode;
            
            if (IsDarkMode != currentDarkMode)
            {
                // Storing the new theme first means further settings events that leave the theme
                // unchanged do not schedule another prompt.
                IsDarkMode = currentDarkMode;

                // Subscribe to the next command event to trigger the Rhino restart dialog
                // after the user has closed whatever dialog or command they are currently in.
                // This provides a single, user-controlled pause point instead of interrupting immediately.
                Rhino.Commands.Command.EndCommand -= Rhino_OnEndCommand;
                Rhino.Commands.Command.EndCommand += Rhino_OnEndCommand;
            }
        }

        // Called when the plug-in is being unloaded because Rhino is shutting down
        protected override void OnShutdown()
        {
            // Remove the BeginOpenDocument event handler
            RhinoDoc.BeginOpenDocument -= Rhino_BeginOpenDocument;
            // Both handlers added in OnLoad are removed here, so they are not called once the
            // plug-in has shut down.
            RhinoApp.AppSettingsChanged -= RhinoApp_AppSettingsChanged;

            Mc.StopClient();
            // Null, empty or whitespace-only names are skipped, so the value stored earlier under
            // "Last Cutter" is left in place.
            if (Mc.Cutter.LastCutterName != null && Mc.Cutter.LastCutterName.Trim() != "") // save last cutter
            {
                Mc.RegistryWrite("Last Cutter", Mc.Cutter.LastCutterName);
            }

            Mc.CheckServiceRelease();

            base.OnShutdown();
        }

        /// <summary>
        /// Event handler when a new document begins loading.
        /// </summary>
        private void Rhino_BeginOpenDocument(object sender, DocumentEventArgs e)
        {

            // Runs as soon as a document begins opening, so state from the previous file is
            // cleared before the new one loads.
            Mc.Model.ResetmadCAM();
        }
        /// <summary>
        /// Initialized when the type is first used, before OnLoad runs, so it holds the theme the
        /// session started with. Later changes are compared against this value.
        /// </summary>
        static bool IsDarkMode = Rhino.Runtime.HostUtils.RunningInDarkMode;

    }
}
