// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Editors), written for this project.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// A progress bar; Value, Minimum and Maximum are those of <see cref="ProgressBar"/>.
    /// </summary>
    public class ProgressBarEdit : ProgressBar
    {
    }
}
