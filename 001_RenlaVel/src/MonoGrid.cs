using System;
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
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        public static void KeepFocus(DataGridView grid)
        {
            if (!OnMono) return;
            grid.CellValidated += delegate
            {
                if (grid.EditingControl != null && grid.EditingControl.Focused)
                    grid.Focus();
            };
        }
    }
}
