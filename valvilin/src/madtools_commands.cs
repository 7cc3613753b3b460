/*
 * Defines the Rhino commands for one toolpath workflow. The steps are picking the model, choosing
 * curves or regions, and opening the dialog for each operation. Each command class keeps its most
 * recently constructed object in a static field, exposed through Instance. Most RunCommand methods
 * call McDialogs.ShowDialog with a dialog index and a caption, and call a toolpath builder only
 * when that returns true. Several commands first refresh shared state held in SetMCObjects,
 * RegionTools or Mc, such as region curves, the stock box and clipping planes. Model selection
 * resets the toolpath list index and sets McIndexed.modelselected.
 */
using System;
using System.Runtime.InteropServices;
using Rhino;
using Rhino.Commands;
using Rhino.Input;



namespace valvilin
{
    /// <summary>
    /// The Guid attribute gives Rhino a fixed identity for the command class, and every class in
    /// this namespace carries a different one.
    /// </summary>
    [Guid("b430900b-eb33-466a-85b8-a1038e083c44")]
    public class valvilinSelectModel : Command
    {
        /// <summary>
        /// Holds the last instance built by the constructor; it stays null until Rhino constructs
        /// the command, and a second construction would replace it.
        /// </summary>
        private static valvilinSelectModel _instance;

        public valvilinSelectModel()
        {
            _instance = this;
        }

        public static valvilinSelectModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// EnglishName is the command name typed at the Rhino command line; all of them here share
        /// the MC_ prefix.
        /// </summary>
        public override string EnglishName
        {
            get { return "MC_SelectModel"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // The EXPORTMODEL command must succeed before any selection prompt is shown; a false
            // from it, or from SelectModel, returns Failure before any shared state below is
            // touched.
            if (!Mc.Command("EXPORTMODEL")) return Result.Failure;   

            if (!Mc.Model.SelectModel(mcprompt.Select_model_for_toolpath_calculation, true)) return Result.Failure;     
            
            // Reached only after a model was selected: the toolpath list index goes back to 0, the
            // model flag is set, then the stock box and clipping planes are refreshed for the new
            // model.
            SetMCObjects.TpList.index = 0;
            McIndexed.modelselected = true;
            Mc.StockBox.UpdateBox();
            RegionTools.ClippingPlanes.UpdatePlanes(false);
            return Result.Success;
        }
    }


    [Guid("6c07578d-dbcf-407f-9cf7-61b88c543bc7")]
    public class PlanarCommand : Command
    {
        private static PlanarCommand _instance;

        public PlanarCommand()
        {
            _instance = this;
        }

        public static PlanarCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_PlanarFinishing"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Dialog index 2 is passed as a literal. If ShowDialog returns false the command ends
            // with Nothing and GetMCObjects.Toolpath is not called.
            if (!McDialogs.ShowDialog(mode, 2, "", "Planar", "" , false))  return Result.Nothing;
            else GetMCObjects.Toolpath();
           
            return Result.Success;
        }
    }

    [Guid("d66c5ac2-0818-48ad-8cf9-68ddaeb78182")]
    public class ProfilingCommand : Command
    {
        private static ProfilingCommand _instance;

        public ProfilingCommand()
        {
            _instance = this;
        }

        public static ProfilingCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_Profiling"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {

            // Emptying CrvIDArr first keeps curve IDs from an earlier profiling run out of this
            // selection.
            RegionTools.CrvIDArr.Clear();
            string p;
            // The out string p is filled by the curve selection and passed on as the fifth
            // argument of whichever dialog opens below.
            if (!ProfilingTools.SelectProfilingCurves(mode, mcprompt.Select_curves, 0, 0, out p)) return Result.Cancel;

            // For indexed mode we jump right to the directions angle dialog after curve selection
            if (McAxismode.CurrentAxisMode == 1 | McAxismode.AxisParams.indexed == 1)
            {
                // Only when the dialog is not visible do we want to show it on command line
                bool FromCommandline = false;
                // A scripted run sets FromCommandline, so EnableDirections gets true there and
                // false for an interactive run.
                if (mode == RunMode.Scripted) FromCommandline = true;

                ((McDialogs.MC_Dlgs[(int)mc_dlgs.Profiling_2D].dlg as Profiling2DDLG)).EnableDirections(FromCommandline);
                // This indexed branch uses the Profiling_2D dialog and builds through
                // ProfilingUtils.MakeProfilingToolpath, not GetMCObjects.Toolpath. Both sides of
                // the single | in the test above are evaluated, and either value being 1 selects
                // it.
                if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.Profiling_2D, "", "Profiling", p, false)) 
                    return Result.Nothing;
                else
                    ProfilingUtils.MakeProfilingToolpath();
            }
            else
            {
                // Non-indexed profiling opens the plain Profiling dialog and builds through
                // GetMCObjects.Toolpath.
                if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.Profiling, "", "Profiling", p, false)) return Result.Nothing;
                    else GetMCObjects.Toolpath();
            }

            return Result.Success;
        }

                
    }

    [Guid("fc4481c2-79a2-42b6-bce3-920baff2f8cc")]
    public class RegionCurvesCommand : Command
    {
        private static RegionCurvesCommand _instance;

        public RegionCurvesCommand()
        {
            _instance = this;
        }

        public static RegionCurvesCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_RegionCurves"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // No longer clear regions here - preserve previously selected curves
            SetMCObjects.DisposeNurbsCurves();
            // Only the temporary NURBS curves are disposed before selecting. The stored regions
            // are recalculated and the stock box updated only when Select returns true; otherwise
            // the command returns Cancel.
            if (RegionTools.RegionCurves.Select(mcprompt.Select_closed_region_curves, 0))
            {
                SetMCObjects.CalculateRegions();
                Mc.StockBox.UpdateBox();
            }
            else return Result.Cancel;


            return Result.Success;
        }
    }

    // This one selects multiple region curves for 2.5D pocketing, similar to Region Curves command
    [Guid("0f1fab24-8661-4b80-bdf0-9f573a29fa67")]
    public class PocketingCommand : Command
    {
        private static PocketingCommand _instance;

        public PocketingCommand()
        {
            _instance = this;
        }

        public static PocketingCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_Pocketing"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            
            // No longer clear regions here - preserve previously selected curves
            // Just dispose the temporary nurbs curves used for region validation
            SetMCObjects.DisposeNurbsCurves();

            // For pocketing, the string passed in the fifth dialog argument is fixed at "Climb"
            // rather than coming from a selection.
            string p = "Climb";
            
            // Use the pocketing-specific curve selection method
            if (!RegionTools.Curves.Select(mode, mcprompt.Select_closed_region_curves, 0, 0)) return Result.Cancel;
            
            // Regions are recalculated from the just-selected curves before the PocketRaster_2D
            // dialog opens. A cancelled dialog still leaves those recalculated regions in place.
            SetMCObjects.CalculateRegions();
            if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.PocketRaster_2D, "", "Pocketing", p, false)) return Result.Nothing;
            else GetMCObjects.Toolpath();

            return Result.Success;
        }
    }

    [Guid("5af941c5-6041-4254-8dee-b0911d527da0")]
    public class FacingCommand : Command
    {
        private static FacingCommand _instance;

        public FacingCommand()
        {
            _instance = this;
        }

        public static FacingCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_Facing"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Facing follows the pocketing sequence. The only differences are the last Select
            // argument, 1 instead of 0, the Facing_2D dialog and an empty fifth dialog argument.
            SetMCObjects.DisposeNurbsCurves();

            // No longer clear regions here - preserve previously selected curves

              
            if (!RegionTools.Curves.Select(mode, mcprompt.Select_closed_region_curves, 0, 1)) return Result.Cancel;
            
            SetMCObjects.CalculateRegions();

            if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.Facing_2D, "", "Facing", "", false)) return Result.Nothing;
            else GetMCObjects.Toolpath();

            return Result.Success;
        }
    }

    
    [Guid("cdbca476-ef7f-4eaf-ba9b-9f5b9180bd72")]
    public class PencilTraceCommand : Command
    {
        private static PencilTraceCommand _instance;

        public PencilTraceCommand()
        {
            _instance = this;
        }

        public static PencilTraceCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_PencilTracing"; }
        }

        /// <summary>
        /// Pencil tracing has no selection step; it goes straight to its dialog and builds the
        /// toolpath only when ShowDialog returns true.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // No longer clear regions here - preserve previously selected curves

            if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.PencilTrace, "", "Pencil_Trace", "", false)) return Result.Nothing;
            else GetMCObjects.Toolpath();

            return Result.Success;
        }
    }

    

    [Guid("669020bf-5f44-43ff-82dd-6c3939a7aad8")]
    public class OptionsCommand : Command
    {
        private static OptionsCommand _instance;

        public OptionsCommand()
        {
            _instance = this;
        }

        public static OptionsCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_Options"; }
        }

        /// <summary>
        /// Each run creates a new OptionsDLG and stores it in McDialogs.Options. The dialog is
        /// shown modally, so the code below waits for it to close.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // A fresh dialog is built on every run and disposed when it is closed, OK or Cancel.
            McDialogs.Options = new OptionsDLG();

            // Just show...dialog handles positioning and will hide when Rhino hides
            if (McDialogs.Options.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                
                // After OK, a set OptionsDLG.upgrade_now flag makes the command call
                // Rhino.RhinoApp.Exit.
                if (OptionsDLG.upgrade_now) Rhino.RhinoApp.Exit(true);
            }
            else
            {
                // Any result other than OK disposes the dialog and returns Cancel. The OK path
                // disposes it further down, so both paths release the dialog built above.
                McDialogs.Options.Dispose();
                return Result.Cancel;
            }
            

            McDialogs.Options.Dispose();
            return Result.Success;
        }
    }

    [Guid("cb95a899-c2e7-40e9-9a3a-84ab1bb8c0ba")]
    public class Re_RoughingCommand : Command
    {
        private static Re_RoughingCommand _instance;

        public Re_RoughingCommand()
        {
            _instance = this;
        }

        public static Re_RoughingCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_ReRoughing"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {

            // The Check_Xtra command must succeed first; a false return gives Failure without
            // showing the ReRoughing dialog.
            if (!Mc.Command("Check_Xtra")) return Result.Failure;
            // Unlike the other dialog calls here, this one passes true as the last ShowDialog
            // argument.
            if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.Reroughing, "", "ReRoughing", "", true)) return Result.Nothing;
            else GetMCObjects.Toolpath();

            return Result.Success;
        }
    }

    [Guid("6f96e90c-788a-4763-997f-a14f21c48932")]
    public class RotaryModelCommand : Command
    {
        private static RotaryModelCommand _instance;

        public RotaryModelCommand()
        {
            _instance = this;
        }

        public static RotaryModelCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_SetRotaryModel"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // The temporary NURBS curves are disposed and the model is reset before the axis
            // selection, so a cancelled selection still leaves the model reset.
            SetMCObjects.DisposeNurbsCurves();
            Mc.ResetModel();
            // A third Select argument of 2 is used with the rotary-axis and spindle-axis prompt;
            // the other Curves.Select calls pass 0.
            if (!RegionTools.Curves.Select(mode, mcprompt.Select_rotary_axis_and_spindle_axis, 2, 0)) return Result.Cancel;
            // The result of Check_Fouraxis is not tested, so Success is returned once the curve
            // selection succeeds.
            Mc.Command("Check_Fouraxis");

            return Result.Success;
        }
    }


    [Guid("0e7c1fb5-07b2-47f4-8c9d-57f0ed59612a")]
    public class ZlevelsCommand : Command
    {
        private static ZlevelsCommand _instance;

        public ZlevelsCommand()
        {
            _instance = this;
        }

        public static ZlevelsCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_ZlevelFinishing"; }
        }
        
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // When ShowDialog returns false this command returns Cancel, where the other
            // dialog-driven commands return Nothing.
            if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.Zlevels, "", "Zlevels", "", false)) return Result.Cancel;
            else GetMCObjects.Toolpath();

            return Result.Success;
        }
    }

    [Guid("100feade-34eb-49f7-bd37-7696be350c59")]
    public class RoughingCommand : Command
    {
        private static RoughingCommand _instance;

        public RoughingCommand()
        {
            _instance = this;
        }

        public static RoughingCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_Roughing"; }
        }
        
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Roughing opens only its dialog, with no selection step, and builds through
            // GetMCObjects.Toolpath when ShowDialog returns true.
            if (!McDialogs.ShowDialog(mode, (int)mc_dlgs.Roughing, "", "Roughing", "", false)) return Result.Nothing;
            else GetMCObjects.Toolpath();
            
            return Result.Success;
        }
    }

    

}
