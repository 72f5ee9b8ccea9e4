// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Grid), written for this project:
// the table view is the WPF DataGrid that shows a grid's rows and columns.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Shows the rows of its <see cref="DataControl"/> in a table, one row per item.
    /// </summary>
    public class TableView : DataGrid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableView"/> class: only the grid's
        /// columns, no new-item row, rows deleted only by the program, copies with headers.
        /// </summary>
        public TableView()
        {
            this.AutoGenerateColumns = false;
            this.CanUserAddRows = false;
            this.CanUserDeleteRows = false;
            this.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
        }

        /// <summary>
        /// Occurs when the context menu opens over the table. The stand-in has no built-in menu
        /// items, so the customizations a handler adds change nothing.
        /// </summary>
        public event GridMenuEventHandler ShowGridMenu;

        /// <summary>
        /// Occurs after an edited cell value has been written to its row.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>
        /// Occurs when an edited row is committed; the row already holds the new values.
        /// </summary>
        public event GridRowValidationEventHandler ValidateRow;

        /// <summary>
        /// Gets the grid whose rows the view shows.
        /// </summary>
        public GridControl DataControl { get; internal set; }

        /// <summary>
        /// Gets or sets the position of the focused row: the current row, or else the selected
        /// one; -1 for none. Setting it makes the row current and scrolls it into view.
        /// </summary>
        public int FocusedRowHandle
        {
            get
            {
                int handle = this.CurrentItem == null ? -1 : this.Items.IndexOf(this.CurrentItem);
                return handle >= 0 ? handle : this.SelectedIndex;
            }

            set
            {
                if (value >= 0 && value < this.Items.Count)
                {
                    this.CurrentItem = this.Items[value];
                    this.ScrollIntoView(this.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Sizes every column to its header and cells.
        /// </summary>
        public void BestFitColumns()
        {
            foreach (DataGridColumn column in this.Columns)
            {
                column.Width = DataGridLength.Auto;
            }
        }

        /// <summary>
        /// Tells which part of the table an element belongs to.
        /// </summary>
        /// <param name="d">The element, for example the original source of a mouse event.</param>
        /// <returns>The part hit.</returns>
        public TableViewHitInfo CalcHitInfo(DependencyObject d)
        {
            for (DependencyObject current = d; current != null && current != this; current = GetParent(current))
            {
                Button button = current as Button;
                if (button != null && button.Command == DataGrid.SelectAllCommand)
                {
                    return new TableViewHitInfo(TableViewHitTest.ColumnButton);
                }
            }

            return new TableViewHitInfo(TableViewHitTest.None);
        }

        /// <summary>
        /// Raises <see cref="ShowGridMenu"/> before the context menu opens.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            this.ShowGridMenu?.Invoke(this, new GridMenuEventArgs());
            base.OnContextMenuOpening(e);
        }

        /// <summary>
        /// Raises <see cref="CellValueChanged"/> once a committed cell edit has reached the row.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            base.OnCellEditEnding(e);
            if (!e.Cancel && e.EditAction == DataGridEditAction.Commit)
            {
                object row = e.Row.Item;
                this.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action(() => this.CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row))));
            }
        }

        /// <summary>
        /// Raises <see cref="ValidateRow"/> when a row edit is committed.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnRowEditEnding(DataGridRowEditEndingEventArgs e)
        {
            base.OnRowEditEnding(e);
            if (!e.Cancel && e.EditAction == DataGridEditAction.Commit)
            {
                this.ValidateRow?.Invoke(this, new GridRowValidationEventArgs(e.Row.Item));
            }
        }

        /// <summary>
        /// Returns the visual parent of an element, or the logical parent of a text element.
        /// </summary>
        /// <param name="d">The element.</param>
        /// <returns>The parent, or null.</returns>
        private static DependencyObject GetParent(DependencyObject d)
        {
            if (d is Visual || d is System.Windows.Media.Media3D.Visual3D)
            {
                return VisualTreeHelper.GetParent(d);
            }

            return LogicalTreeHelper.GetParent(d);
        }
    }
}
