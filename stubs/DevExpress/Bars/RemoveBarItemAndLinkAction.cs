// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Bars), written for this project.
namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// A menu customization that asks for the built-in menu item of a given name to be removed.
    /// The stand-in's grid has no built-in menu items, so there is nothing to remove.
    /// </summary>
    public class RemoveBarItemAndLinkAction
    {
        /// <summary>
        /// Gets or sets the name of the item to remove.
        /// </summary>
        public string ItemName { get; set; }
    }
}
