namespace valvilin
{
    //----------------------------------------------------
    // Indices of the toolpath dialogs in McDialogs.MC_Dlgs (see InitToolPathDialogs)
    //----------------------------------------------------
    public enum mc_dlgs
    {
        Roughing = 0,
        Zlevels = 1,
        PencilTrace = 3,
        Profiling = 4,
        PocketRaster_2D = 5,
        Facing_2D = 6,
        Reroughing = 7,
        Profiling_2D = 17
    }
}
