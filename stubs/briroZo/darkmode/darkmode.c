/* Stand-in for the small native library behind valvilinPlugIn's SetDarkMode import (libmadCAM9.so): it records that dark mode was set. */

int darkmode_set;

__attribute__((visibility("default"))) void SetDarkMode(void)
{
    darkmode_set = 1;
}
