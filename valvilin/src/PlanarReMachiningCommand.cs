/*
 * Defines a Rhino command that runs a check, shows a dialog and then a toolpath step, mapping each
 * stage's outcome to the command result.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace valvilin
{
    [System.Runtime.InteropServices.Guid("61369087-d608-4e33-9d70-d61bc33567c3")]
    public class PlanarReMachiningCommand : Rhino.Commands.Command
    {
        public PlanarReMachiningCommand()
        {
            // Each construction overwrites the shared static, so Instance returns the most
            // recently constructed command.
            _instance = this;
        }

        ///<summary>The only instance of the MC_PlanarReMachining command.</summary>
        public static PlanarReMachiningCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_PlanarReMachining"; }
        }

        protected override Rhino.Commands.Result RunCommand(Rhino.RhinoDoc doc, Rhino.Commands.RunMode mode)
        {
            // A false result stops the command as a failure before any dialog opens.
            if (!Mc.Command("Check_Xtra"))
            {
                return Rhino.Commands.Result.Failure;
            }
            // A false dialog result ends the command as cancelled, so the toolpath step never
            // runs.
            if (!McDialogs.ShowDialog(mode, 9, "", "Planar_ReMachining", "", false))
            {
                return Rhino.Commands.Result.Cancel;
            }
            GetMCObjects.Toolpath();
            return Rhino.Commands.Result.Success;
        }

        private static PlanarReMachiningCommand _instance;
    }
}
