/// <summary>
/// True only in a debug build, one built with the symbol GARDADEX_DEBUG.
/// </summary>
public static class GardaDexDebugSettings
{
#if GARDADEX_DEBUG
    public static bool _isDebug = true;
#else
    public static bool _isDebug = false;
#endif
}
