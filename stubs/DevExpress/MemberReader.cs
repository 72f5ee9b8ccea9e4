// Stand-in for the DevExpress WPF control library, written for this project: reads a named
// property of a data item, as the grid's cells and the chart's series do.
using System.ComponentModel;

namespace DevExpress
{
    /// <summary>
    /// Reads a property of a data item by name.
    /// </summary>
    internal static class MemberReader
    {
        /// <summary>
        /// Returns the value of the property <paramref name="name"/> of <paramref name="item"/>,
        /// or null when the item is null or has no such property.
        /// </summary>
        /// <param name="item">The data item.</param>
        /// <param name="name">The property name.</param>
        /// <returns>The property value, or null.</returns>
        internal static object Read(object item, string name)
        {
            if (item == null || string.IsNullOrEmpty(name))
            {
                return null;
            }

            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, false);
            return property?.GetValue(item);
        }
    }
}
