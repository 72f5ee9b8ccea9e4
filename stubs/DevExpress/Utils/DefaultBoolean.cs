// Stand-in for the DevExpress WPF control library (DevExpress.Utils), written for this project.
namespace DevExpress.Utils
{
    /// <summary>
    /// A three-state switch: on, off, or left to the owner's default.
    /// </summary>
    public enum DefaultBoolean
    {
        /// <summary>On.</summary>
        True = 0,

        /// <summary>Off.</summary>
        False = 1,

        /// <summary>The owner's default.</summary>
        Default = 2,
    }
}
