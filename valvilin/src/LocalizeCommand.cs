using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino;
using Rhino.Commands;

namespace valvilin
{
    [System.Runtime.InteropServices.Guid("6b1f0f5e-4c2a-4d8e-9a51-2f7c3e1d9b40")]
    public class LocalizeCommand : Rhino.Commands.Command
    {
        private static LocalizeCommand _instance;
        public LocalizeCommand()
        {
            _instance = this;
        }

        ///<summary>The only instance of the LocalizeCommand command.</summary>
        public static LocalizeCommand Instance
        {
            get { return _instance; }
        }

        public override string EnglishName
        {
            get { return "MC_Localize"; }
        }

        /// <summary>
        /// Opens the translator's editor over the plug-in's dialogs and its Eto dialogs.
        /// </summary>
        protected override Rhino.Commands.Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            List<Form> forms = McDialogs.GetDialogList();
            // a dialog whose command is behind an edition check is left out while that check refuses
            forms.RemoveAll(f => (f is FourAxisFunctionsDlg && !Mc.Command("Check_Fouraxis")) || (f is FiveAxisFunctionsDlg && !Mc.Command("Check_Expert")) ||
                                 ((f is DriveSurfaceOptionsDlg || f is PerpLinesForm) && !Mc.Command("CHECK_PROFESSIONAL")));
            jaltaVel.LocalizeClass.editforms = forms;
            if (jaltaVel.LocalizeClass.methodList.Count == 0)
            {
                McDialogs.SetEtoDialogList();
            }
            new jaltaVel.LocalizeForm().ShowDialog();
            return Rhino.Commands.Result.Success;
        }
    }
}
