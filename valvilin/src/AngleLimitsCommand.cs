/*
 * Registers a Rhino command that sets minimum and maximum angle limits for the A and B axes. In
 * scripted mode it has the AngleLimits dialog fill McDialogs.paramstring without being shown
 * interactively, parses four integers from it, and passes them to
 * Machine.CustomDLL.SetAxisAngleLimits. Otherwise it shows that dialog modally.
 */
using System;
using System.Runtime.InteropServices;
using Rhino;
using Rhino.Commands;
using System.Windows.Forms;
using Rhino.Geometry;
using Rhino.Display;
using System.Linq;
using Eto.Forms;
using System.Resources;

using Eto.Drawing;

namespace valvilin
{
    [System.Runtime.InteropServices.Guid("14014aea-f809-471d-9132-b7750122650a")]
    public class AngleLimitsCommand : Rhino.Commands.Command
    {
        private static AngleLimitsCommand _instance;
        /// <summary>
        /// Each construction overwrites the static field, so Instance returns the most recently
        /// constructed command.
        /// </summary>
        public AngleLimitsCommand()
        {
            _instance = this;
        }

        ///<summary>The only instance of the AngleLimitsCommand command.</summary>
        public static AngleLimitsCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_AngleLimits"; }
        }

        /// <summary>
        /// Returns the first entry that contains the setting name and splits on '=' into exactly
        /// two parts with an integer after the '='. For example, "a_minangle=10" gives val 10 and
        /// true. The match is by substring, and if no entry qualifies, val is 0 and the result is
        /// false.
        /// </summary>
        private static bool GetStringValue(string setting, string[] strs, out int val)
        {
            val = 0;
            foreach (var str in strs)
            {
                if (str.Contains(setting))
                {
                    var vals = str.Split('=');
                    if (vals.Length == 2 && int.TryParse(vals[1], out val))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (mode == RunMode.Scripted)
            {
                McDialogs.AngleLimits.SetFormVisibility();
                McDialogs.Scripted.SetDialogOptions(McDialogs.AngleLimits);
                // Emptied so that only what GetSettings writes is parsed.
                McDialogs.paramstring = "";

                McDialogs.GetSettings(McDialogs.AngleLimits);

                var settings = McDialogs.paramstring.Split(':');

                int A_MIN_ANGLE;
                int A_MAX_ANGLE;
                int B_MIN_ANGLE;
                int B_MAX_ANGLE;
                // All four values must parse; if any is missing, nothing is sent to the DLL.
                if (GetStringValue("a_minangle", settings, out A_MIN_ANGLE)
                    && GetStringValue("a_maxangle", settings, out A_MAX_ANGLE)
                    && GetStringValue("b_minangle", settings, out B_MIN_ANGLE)
                    && GetStringValue("b_maxangle", settings, out B_MAX_ANGLE))
                {
                    if (!Machine.CustomDLL.SetAxisAngleLimits(A_MIN_ANGLE, A_MAX_ANGLE, B_MIN_ANGLE, B_MAX_ANGLE))
                    {
                        System.Windows.Forms.MessageBox.Show("This option is not supported in your custom DLL.");
                    }
                }

                // Scripted runs report success even when parsing fails or the DLL rejects the
                // limits.
                return Rhino.Commands.Result.Success;
            }
            if (McDialogs.AngleLimits.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return Rhino.Commands.Result.Success;
            }

            return Result.Cancel;
        }
    }
}
