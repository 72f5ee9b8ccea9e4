// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Grid), written for this project:
// the event data and hit information of the table view.
using System;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Handles <see cref="TableView.ShowGridMenu"/>.
    /// </summary>
    /// <param name="sender">The view.</param>
    /// <param name="e">The menu customizations.</param>
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    /// <summary>
    /// Handles <see cref="TableView.CellValueChanged"/>.
    /// </summary>
    /// <param name="sender">The view.</param>
    /// <param name="e">The changed row.</param>
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// Handles <see cref="TableView.ValidateRow"/>.
    /// </summary>
    /// <param name="sender">The view.</param>
    /// <param name="e">The row to validate.</param>
    public delegate void GridRowValidationEventHandler(object sender, GridRowValidationEventArgs e);

    /// <summary>
    /// The part of a table view that was hit.
    /// </summary>
    public enum TableViewHitTest
    {
        /// <summary>None of the parts named here.</summary>
        None,

        /// <summary>The button in the corner above the rows, which selects all rows.</summary>
        ColumnButton,
    }

    /// <summary>
    /// The data of <see cref="TableView.ShowGridMenu"/>.
    /// </summary>
    public class GridMenuEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the changes asked for to the built-in menu.
        /// </summary>
        public Collection<RemoveBarItemAndLinkAction> Customizations { get; } = new Collection<RemoveBarItemAndLinkAction>();
    }

    /// <summary>
    /// The data of <see cref="TableView.CellValueChanged"/>.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CellValueChangedEventArgs"/> class.
        /// </summary>
        /// <param name="row">The data item of the row.</param>
        public CellValueChangedEventArgs(object row)
        {
            this.Row = row;
        }

        /// <summary>
        /// Gets the data item of the row whose cell changed.
        /// </summary>
        public object Row { get; }
    }

    /// <summary>
    /// The data of <see cref="TableView.ValidateRow"/>.
    /// </summary>
    public class GridRowValidationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridRowValidationEventArgs"/> class.
        /// </summary>
        /// <param name="row">The data item of the row.</param>
        public GridRowValidationEventArgs(object row)
        {
            this.Row = row;
        }

        /// <summary>
        /// Gets the data item of the row.
        /// </summary>
        public object Row { get; }
    }

    /// <summary>
    /// Which part of a table view an element belongs to.
    /// </summary>
    public class TableViewHitInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableViewHitInfo"/> class.
        /// </summary>
        /// <param name="hitTest">The part hit.</param>
        public TableViewHitInfo(TableViewHitTest hitTest)
        {
            this.HitTest = hitTest;
        }

        /// <summary>
        /// Gets the part hit.
        /// </summary>
        public TableViewHitTest HitTest { get; }
    }
}
