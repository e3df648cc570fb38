using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// Under Mono, ending a grid cell edit removes the focused edit box and the form then selects its
    /// first control, whose Enter (in these forms) starts a new document and loses the edit. KeepFocus
    /// moves the focus back to the grid first; on .NET it does nothing.
    /// </summary>
    public static class MonoGrid
    {
        internal static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        public static void KeepFocus(DataGridView grid)
        {
            if (!OnMono) return;
            grid.CellValidated += delegate
            {
                if (grid.EditingControl != null && grid.EditingControl.Focused)
                    grid.Focus();
            };
        }

        /// <summary>
        /// The grid's Enter handler for its InitializeComponent. Mono raises the grid's Enter again each
        /// time a cell edit begins (its edit box taking the focus); that Enter is left out here, so the
        /// handler runs only when the focus comes into the grid. On .NET it is the handler itself.
        /// </summary>
        public static EventHandler Entered(DataGridView grid, EventHandler handler)
        {
            if (!OnMono) return handler;
            return delegate(object sender, EventArgs e)
            {
                if (!grid.IsCurrentCellInEditMode) handler(sender, e);
            };
        }

        /// <summary>
        /// Mono's grid removes the selected rows on Delete without raising UserDeletingRow. DeletingRows
        /// runs the grid's UserDeletingRow handler for each selected row first; a row it cancels leaves
        /// the selection, so it stays. On .NET it does nothing (the grid raises the event itself).
        /// </summary>
        public static void DeletingRows(DataGridView grid, DataGridViewRowCancelEventHandler handler)
        {
            if (!OnMono) return;
            grid.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode != Keys.Delete) return;
                foreach (DataGridViewRow row in grid.SelectedRows.Cast<DataGridViewRow>().ToList())
                {
                    DataGridViewRowCancelEventArgs d = new DataGridViewRowCancelEventArgs(row);
                    handler(grid, d);
                    if (d.Cancel)
                        row.Selected = false;
                }
            };
        }

        /// <summary>
        /// Mono's grid takes Tab to the next column in display order, hidden ones included, and finds no cell
        /// when only hidden columns follow: Tab out of a row's last visible cell leaves the grid with no current
        /// cell. TabToNextRow takes it on to the next row's first visible cell, as .NET does; on .NET it does nothing.
        /// </summary>
        public static void TabToNextRow(DataGridView grid)
        {
            if (!OnMono) return;
            DataGridViewCellEventArgs left = null;
            grid.CellLeave += delegate (object sender, DataGridViewCellEventArgs e) { left = e; };
            grid.CurrentCellChanged += delegate
            {
                DataGridViewCellEventArgs from = left;
                left = null;
                if (grid.CurrentCell != null || from == null || !grid.ContainsFocus || from.RowIndex + 1 >= grid.RowCount) return;
                DataGridViewColumn[] shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
                if (from.ColumnIndex == shown.Last().Index)
                    grid.CurrentCell = grid[shown[0].Index, from.RowIndex + 1];
            };
        }

        /// <summary>
        /// Mono's combo box cells ignore ValueMember: a pick from the list stores the text shown
        /// (DisplayMember) as the cell's value. PickedValues puts the ValueMember value of that row of the
        /// cell's DataTable in its place; on .NET it does nothing.
        /// </summary>
        public static void PickedValues(DataGridView grid)
        {
            if (!OnMono) return;
            grid.CellValueChanged += delegate (object sender, DataGridViewCellEventArgs e)
            {
                DataGridViewComboBoxCell cell = e.RowIndex < 0 || e.ColumnIndex < 0 ? null : grid[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
                DataTable list = cell == null ? null : cell.DataSource as DataTable;
                if (list == null || String.IsNullOrEmpty(cell.DisplayMember) || String.IsNullOrEmpty(cell.ValueMember)) return;
                foreach (DataRow r in list.Rows)
                    if (Equals(r[cell.DisplayMember], cell.Value) && !Equals(r[cell.ValueMember], cell.Value))
                    {
                        cell.Value = r[cell.ValueMember];
                        return;
                    }
            };
        }
    }
}
