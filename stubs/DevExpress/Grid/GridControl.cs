// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Grid), written for this project:
// the grid holds the columns and the rows, and shows them through its table view.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// A data grid: <see cref="Columns"/> and <see cref="ItemsSource"/> are shown by
    /// <see cref="View"/>, a WPF DataGrid. Row handles are row positions in the view.
    /// </summary>
    [ContentProperty(nameof(Columns))]
    public class GridControl : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource),
            typeof(object),
            typeof(GridControl),
            new PropertyMetadata(null, OnItemsSourceChanged));

        /// <summary>
        /// Identifies the <see cref="View"/> property.
        /// </summary>
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(
            nameof(View),
            typeof(TableView),
            typeof(GridControl),
            new PropertyMetadata(null, OnViewChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="GridControl"/> class with a table view.
        /// </summary>
        public GridControl()
        {
            this.Columns = new ObservableCollection<GridColumn>();
            this.Columns.CollectionChanged += this.OnColumnsChanged;
            this.View = new TableView();
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        public ObservableCollection<GridColumn> Columns { get; }

        /// <summary>
        /// Gets or sets the rows: a collection of data items.
        /// </summary>
        public object ItemsSource
        {
            get { return this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the view that shows the rows.
        /// </summary>
        public TableView View
        {
            get { return (TableView)this.GetValue(ViewProperty); }
            set { this.SetValue(ViewProperty, value); }
        }

        /// <summary>
        /// Gets the number of rows shown.
        /// </summary>
        public int VisibleRowCount
        {
            get { return this.View == null ? 0 : this.View.Items.Count; }
        }

        /// <summary>
        /// Gets the value of the current cell, read from its row.
        /// </summary>
        public object CurrentCellValue
        {
            get
            {
                if (this.View == null)
                {
                    return null;
                }

                DataGridCellInfo cell = this.View.CurrentCell;
                GridColumn column = cell.Column as GridColumn;
                return column == null ? null : MemberReader.Read(cell.Item, column.FieldName);
            }
        }

        /// <summary>
        /// Returns the text of a cell: the value of the row's property as a string, or an empty
        /// string when the row or the property does not exist.
        /// </summary>
        /// <param name="rowHandle">The row position.</param>
        /// <param name="fieldName">The property name.</param>
        /// <returns>The cell's text.</returns>
        public string GetCellDisplayText(int rowHandle, string fieldName)
        {
            object row = this.GetRow(rowHandle);
            return Convert.ToString(MemberReader.Read(row, fieldName)) ?? string.Empty;
        }

        /// <summary>
        /// Adds a row to the selection.
        /// </summary>
        /// <param name="rowHandle">The row position.</param>
        public void SelectItem(int rowHandle)
        {
            object row = this.GetRow(rowHandle);
            if (row != null && !this.View.SelectedItems.Contains(row))
            {
                this.View.SelectedItems.Add(row);
            }
        }

        /// <summary>
        /// Selects every row.
        /// </summary>
        public void SelectAll()
        {
            this.View?.SelectAll();
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public void UnselectAll()
        {
            this.View?.UnselectAll();
        }

        /// <summary>
        /// Returns the positions of the selected rows, in ascending order.
        /// </summary>
        /// <returns>The selected row handles.</returns>
        public int[] GetSelectedRowHandles()
        {
            if (this.View == null)
            {
                return new int[0];
            }

            return this.View.SelectedItems.Cast<object>()
                .Select(row => this.View.Items.IndexOf(row))
                .Where(handle => handle >= 0)
                .OrderBy(handle => handle)
                .ToArray();
        }

        /// <summary>
        /// Copies the selected rows to the clipboard, as the DataGrid's Copy command does.
        /// </summary>
        public void CopySelectedItemsToClipboard()
        {
            if (this.View != null && this.View.SelectedItems.Count > 0)
            {
                ApplicationCommands.Copy.Execute(null, this.View);
            }
        }

        /// <summary>
        /// Passes keyboard focus on to the view.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (e.NewFocus == this && this.View != null)
            {
                this.View.Focus();
            }
        }

        /// <summary>
        /// Passes new rows on to the view.
        /// </summary>
        /// <param name="d">The grid.</param>
        /// <param name="e">The event data.</param>
        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl grid = (GridControl)d;
            if (grid.View != null)
            {
                grid.View.ItemsSource = e.NewValue as IEnumerable;
            }
        }

        /// <summary>
        /// Moves the columns and rows from the old view to the new one and shows it.
        /// </summary>
        /// <param name="d">The grid.</param>
        /// <param name="e">The event data.</param>
        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl grid = (GridControl)d;
            TableView oldView = e.OldValue as TableView;
            if (oldView != null)
            {
                DetachColumns(oldView);
                oldView.ItemsSource = null;
                oldView.DataControl = null;
            }

            TableView newView = e.NewValue as TableView;
            if (newView != null)
            {
                newView.DataControl = grid;
                grid.ShowColumns(newView);
                newView.ItemsSource = grid.ItemsSource as IEnumerable;
            }

            grid.Content = newView;
        }

        /// <summary>
        /// Returns the row at a position of the view, or null.
        /// </summary>
        /// <param name="rowHandle">The row position.</param>
        /// <returns>The row, or null.</returns>
        private object GetRow(int rowHandle)
        {
            if (this.View == null || rowHandle < 0 || rowHandle >= this.View.Items.Count)
            {
                return null;
            }

            return this.View.Items[rowHandle];
        }

        /// <summary>
        /// Takes every column out of a view and forgets its place there.
        /// </summary>
        /// <param name="view">The view.</param>
        private static void DetachColumns(TableView view)
        {
            GridColumn[] columns = view.Columns.OfType<GridColumn>().ToArray();
            view.Columns.Clear();
            foreach (GridColumn column in columns)
            {
                column.Owner = null;
                column.ClearValue(DataGridColumn.DisplayIndexProperty);
            }
        }

        /// <summary>
        /// Puts <see cref="Columns"/> into a view, in order, and then moves each to the position
        /// asked for.
        /// </summary>
        /// <param name="view">The view.</param>
        private void ShowColumns(TableView view)
        {
            DetachColumns(view);
            foreach (GridColumn column in this.Columns)
            {
                view.Columns.Add(column);
                column.Owner = view;
            }

            foreach (GridColumn column in this.Columns)
            {
                column.ApplyVisibleIndex();
            }
        }

        /// <summary>
        /// Keeps the view's columns the same as <see cref="Columns"/>.
        /// </summary>
        /// <param name="sender">The column collection.</param>
        /// <param name="e">The change.</param>
        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.View != null)
            {
                this.ShowColumns(this.View);
            }
        }
    }
}
