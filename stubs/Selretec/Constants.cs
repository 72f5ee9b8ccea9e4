// Stand-in for the maker's shared constants (Selretec.Constants). Written for this project.
namespace Selretec.Constants
{
    /// <summary>
    /// Shared constants.
    /// </summary>
    public static class Constants
    {
    }
}
