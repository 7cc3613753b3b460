/*
 * Static, localizable message texts: each property passes its own name through CallerMemberName as
 * the key into a shared table, and Text returns the matching row's local text or its English text.
 * The English flag chooses between the two columns for every property at once. A property whose
 * name has no row yields its own name, so property names and column 0 keys must match exactly.
 */
using System.Runtime.CompilerServices;

namespace valvilin
{
    //----------------------------------------------------
    // Message texts. Row: key, English text, local text.
    // LocalizeClass.ReadLocalTextFromFile fills column 2 by row position from the
    // language file "mcmsg", so the row order is the order of the file's lines:
    // new names go at the end.
    //----------------------------------------------------
    public class mcmsg
    {
        /// <summary>
        /// This starts true, so the local column is ignored until something sets it to false, even
        /// when the column is filled.
        /// </summary>
        public static bool English = true;

        /// <summary>
        /// Column 0 holds the key, column 1 the English text and column 2 the local text, which
        /// stays empty until read; leading and trailing spaces, as in Error and already_exist, are
        /// returned as they stand.
        /// </summary>
        public static string[,] strings =
        {
            { "Add_norleLio_Layer_to_Rhino_failed", "Adding the layer to Rhino failed", "" },
            { "Add_norleLio_group_to_Rhino_failed", "Adding the group to Rhino failed", "" },
            { "Allow_norleLio_to_check_for_update_on_the_Internet", "Allow the plug-in to check for updates on the Internet?", "" },
            { "Continue", "Continue", "" },
            { "Do_you_really_want_to_delete", "Do you really want to delete ", "" },
            { "Do_you_want_to_replace_it", "Do you want to replace it?", "" },
            { "Error", " Error", "" },
            { "Restart_Required", "Restart Required", "" },
            { "Rhino_needs_to_be_restarted_for_the_theme_changes_to_fully_apply", "Rhino needs to be restarted for the theme changes to fully apply.", "" },
            { "This_can_be_a_tool_path_from_a_previous_version_of", "This can be a tool path from a previous version of ", "" },
            { "This_tool_path_appears_to_be_damaged", "This tool path appears to be damaged.", "" },
            { "This_tool_path_contains_no_parameters", "This tool path contains no parameters.", "" },
            { "This_tool_path_contains_no_valid_search_path_to_the_cutter_tool", "This tool path contains no valid search path to the cutter tool.", "" },
            { "Unable_to_load_norleLio", "Unable to load the plug-in.", "" },
            { "Unable_to_post_process_this_toolpath", "Unable to post process this toolpath.", "" },
            { "Unable_to_read_norleLio_options", "Unable to read the options.", "" },
            { "Unspecified_drill_diameter", "Unspecified drill diameter.", "" },
            { "Would_you_like_to_restart_Rhino_now", "Would you like to restart Rhino now?", "" },
            { "already_exist", " already exists. ", "" },
            { "questionsign", "?", "" },
        };

        //-------------------------------
        // The local text when one was read, else the English text.
        private static string Text([CallerMemberName] string key = "")
        {
            // Linear scan over the rows on every property read; the first row with the key wins.
            for (int i = 0; i < strings.GetLength(0); i++)
            {
                // This is an ordinal, case-sensitive comparison.
                if (strings[i, 0] == key)
                {
                    // Example: with English false and an empty local text for Continue, the
                    // English "Continue" is returned.
                    if (!English && !string.IsNullOrEmpty(strings[i, 2]))
                    {
                        return strings[i, 2];
                    }
                    return strings[i, 1];
                }
            }
            // When no row is found the key itself comes back, so a property without a row shows
            // its own name.
            return key;
        }
        //-------------------------------
        public static string Add_norleLio_Layer_to_Rhino_failed => Text();
        public static string Add_norleLio_group_to_Rhino_failed => Text();
        public static string Allow_norleLio_to_check_for_update_on_the_Internet => Text();
        public static string Continue => Text();
        public static string Do_you_really_want_to_delete => Text();
        public static string Do_you_want_to_replace_it => Text();
        public static string Error => Text();
        public static string Restart_Required => Text();
        public static string Rhino_needs_to_be_restarted_for_the_theme_changes_to_fully_apply => Text();
        public static string This_can_be_a_tool_path_from_a_previous_version_of => Text();
        public static string This_tool_path_appears_to_be_damaged => Text();
        public static string This_tool_path_contains_no_parameters => Text();
        public static string This_tool_path_contains_no_valid_search_path_to_the_cutter_tool => Text();
        public static string Unable_to_load_norleLio => Text();
        public static string Unable_to_post_process_this_toolpath => Text();
        public static string Unable_to_read_norleLio_options => Text();
        public static string Unspecified_drill_diameter => Text();
        public static string Would_you_like_to_restart_Rhino_now => Text();
        public static string already_exist => Text();
        /// <summary>
        /// Returns "?" in English; a local text replaces it only when English is false.
        /// </summary>
        public static string questionsign => Text();
    }
}
