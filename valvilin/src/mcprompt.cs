/*
 * Static, localizable command line prompts, looked up the same way as the message texts. Each
 * property's name arrives as the key through CallerMemberName, and Text returns the local text
 * when English is false and one was read, else the English text. A name missing from the table
 * comes back unchanged.
 */
using System.Runtime.CompilerServices;

namespace valvilin
{
    //----------------------------------------------------
    // Command line prompts. Row: key, English text, local text.
    // LocalizeClass.ReadLocalTextFromFile fills column 2 by row position from the
    // language file "mcprompt", so the row order is the order of the file's lines:
    // new names go at the end.
    //----------------------------------------------------
    public class mcprompt
    {
        /// <summary>
        /// This is a separate field from the message texts' flag, so prompts and messages switch
        /// language independently; it defaults to English.
        /// </summary>
        public static bool English = true;

        /// <summary>
        /// Twenty rows, each holding a key, the English prompt and the local prompt; the local
        /// column starts empty, so every prompt is English until it is filled.
        /// </summary>
        public static string[,] strings =
        {
            { "Pick_Line", "Pick line", "" },
            { "Pick_Line_for_Max_Angle_limit", "Pick line for max angle limit", "" },
            { "Pick_Line_for_Min_Angle_limit", "Pick line for min angle limit", "" },
            { "Select_Circles_Edgecurves_or_Points", "Select circles, edge curves or points", "" },
            { "Select_Surfaces", "Select surfaces", "" },
            { "Select_closed_region_curves", "Select closed region curves", "" },
            { "Select_curves", "Select curves", "" },
            { "Select_drive_surface", "Select drive surface", "" },
            { "Select_edge_curves", "Select edge curves", "" },
            { "Select_model_for_toolpath_calculation", "Select model for toolpath calculation", "" },
            { "Select_object_for_indexed_direction", "Select object for indexed direction", "" },
            { "Select_rotary_axis", "Select rotary axis", "" },
            { "Select_rotary_axis_and_spindle_axis", "Select rotary axis and spindle axis", "" },
            { "Select_spindle_axis", "Select spindle axis", "" },
            { "Select_stock_model", "Select stock model", "" },
            { "Select_toolpath", "Select toolpath", "" },
            { "Select_trimming_curves", "Select trimming curves", "" },
            { "Select_two_curves", "Select two curves", "" },
            { "Set_axis_mode", "Set axis mode", "" },
            { "Trimming_option", "Trimming option", "" },
        };

        //-------------------------------
        // The local text when one was read, else the English text.
        private static string Text([CallerMemberName] string key = "")
        {
            // Scans the rows in order and stops at the first key match.
            for (int i = 0; i < strings.GetLength(0); i++)
            {
                if (strings[i, 0] == key)
                {
                    // Both conditions are needed: with English false and an empty local cell,
                    // returning column 2 alone would give an empty prompt.
                    if (!English && !string.IsNullOrEmpty(strings[i, 2]))
                    {
                        return strings[i, 2];
                    }
                    return strings[i, 1];
                }
            }
            // Unknown key: e.g. a property named Pick_Point with no row would return "Pick_Point"
            // itself.
            return key;
        }
        //-------------------------------
        public static string Pick_Line => Text();
        public static string Pick_Line_for_Max_Angle_limit => Text();
        public static string Pick_Line_for_Min_Angle_limit => Text();
        public static string Select_Circles_Edgecurves_or_Points => Text();
        public static string Select_Surfaces => Text();
        public static string Select_closed_region_curves => Text();
        public static string Select_curves => Text();
        public static string Select_drive_surface => Text();
        public static string Select_edge_curves => Text();
        public static string Select_model_for_toolpath_calculation => Text();
        public static string Select_object_for_indexed_direction => Text();
        public static string Select_rotary_axis => Text();
        public static string Select_rotary_axis_and_spindle_axis => Text();
        public static string Select_spindle_axis => Text();
        public static string Select_stock_model => Text();
        public static string Select_toolpath => Text();
        public static string Select_trimming_curves => Text();
        public static string Select_two_curves => Text();
        public static string Set_axis_mode => Text();
        /// <summary>
        /// A new prompt needs both a row and a property spelled exactly like its key.
        /// </summary>
        public static string Trimming_option => Text();
    }
}
