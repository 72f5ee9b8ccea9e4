// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Grid), written for this project:
// a grid column is a text column of the WPF DataGrid that the table view shows.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Utils;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// A column showing the property <see cref="FieldName"/> of each row as text.
    /// </summary>
    public class GridColumn : DataGridTextColumn
    {
        /// <summary>
        /// The property shown.
        /// </summary>
        private string fieldName;

        /// <summary>
        /// The position asked for among the columns.
        /// </summary>
        private int visibleIndex = -1;

        /// <summary>
        /// Whether the cells may be edited.
        /// </summary>
        private DefaultBoolean allowEditing = DefaultBoolean.Default;

        /// <summary>
        /// Gets or sets the name of the row property the column shows.
        /// </summary>
        public string FieldName
        {
            get
            {
                return this.fieldName;
            }

            set
            {
                this.fieldName = value;
                this.Binding = string.IsNullOrEmpty(value) ? null : new Binding(value);
            }
        }

        /// <summary>
        /// Gets or sets whether the column is shown.
        /// </summary>
        public bool Visible
        {
            get { return this.Visibility == Visibility.Visible; }
            set { this.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Gets or sets the column's position among the columns of its view.
        /// </summary>
        public int VisibleIndex
        {
            get
            {
                return this.visibleIndex;
            }

            set
            {
                this.visibleIndex = value;
                this.ApplyVisibleIndex();
            }
        }

        /// <summary>
        /// Gets or sets whether the cells may be edited; <see cref="DefaultBoolean.Default"/>
        /// allows it.
        /// </summary>
        public DefaultBoolean AllowEditing
        {
            get
            {
                return this.allowEditing;
            }

            set
            {
                this.allowEditing = value;
                this.IsReadOnly = value == DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Gets the caption naming the column: its header, or else its field name.
        /// </summary>
        public object ActualColumnChooserHeaderCaption
        {
            get { return this.Header ?? this.FieldName; }
        }

        /// <summary>
        /// Gets or sets the view showing the column.
        /// </summary>
        internal TableView Owner { get; set; }

        /// <summary>
        /// Moves the column to the position asked for, when it has a view and the position lies
        /// within its columns.
        /// </summary>
        internal void ApplyVisibleIndex()
        {
            if (this.Owner != null && this.visibleIndex >= 0 && this.visibleIndex < this.Owner.Columns.Count)
            {
                this.DisplayIndex = this.visibleIndex;
            }
        }
    }
}
