namespace valvilin.Properties
{
    //----------------------------------------------------
    // The plug-in's images, read from Properties/Resources.resx (blank placeholders).
    //----------------------------------------------------
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("valvilin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Across
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Across"); }
        }

        internal static System.Drawing.Bitmap Approach_Retract
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Approach_Retract"); }
        }

        internal static System.Drawing.Bitmap CCW
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CCW"); }
        }

        internal static System.Drawing.Bitmap ClockW
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ClockW"); }
        }

        internal static System.Drawing.Bitmap Facing
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Facing"); }
        }

        internal static System.Drawing.Bitmap Parallel
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Parallel"); }
        }

        internal static System.Drawing.Bitmap Pocketing
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pocketing"); }
        }

        internal static System.Drawing.Bitmap Ramp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Ramp"); }
        }

        internal static System.Drawing.Bitmap SafeClearance
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SafeClearance"); }
        }

        internal static System.Drawing.Bitmap StepDown
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StepDown"); }
        }

        internal static System.Drawing.Bitmap StepOver
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StepOver"); }
        }

        internal static System.Drawing.Bitmap Stock_to_leave
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stock_to_leave"); }
        }

        internal static System.Drawing.Bitmap ZigZag_X
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZigZag_X"); }
        }

        internal static System.Drawing.Bitmap ZigZag_Y
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZigZag_Y"); }
        }

        internal static System.Drawing.Bitmap ballcutter_dark
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ballcutter_dark"); }
        }

        internal static System.Drawing.Bitmap flatcutter_dark
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("flatcutter_dark"); }
        }

        internal static System.Drawing.Bitmap cornercutter_dark
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cornercutter_dark"); }
        }

        internal static System.Drawing.Bitmap taperedcutter_dark
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("taperedcutter_dark"); }
        }
    }
}
