using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Sirius
{
    /// <summary>
    /// DataGrid over a DataView: sorts it by one column of the current table style, on request or
    /// on a click on the column's header, and keeps each titled column's width in the registry.
    /// </summary>
    public class GridView : DataGrid
    {
        public GridView()
        {
            RowLines = 1;
            SortAscent = true;
            TableStyles.CollectionChanged += TableStylesCollectionChanged;
        }

        public event EventHandler SortChanged;

        /// <summary>
        /// index of the sort column in the current table style's GridColumnStyles
        /// </summary>
        public int SortedColumn { get; set; }
        public bool SortAscent { get; set; }
        /// <summary>
        /// key under HKEY_CURRENT_USER that keeps the column widths, each under its HeaderText
        /// </summary>
        public string RegisterPrefsPath { get; set; }
        public int RowLines { get; set; }

        /// <summary>
        /// row height of the table styles added from now on
        /// </summary>
        public int RowHeight { get; set; }

        public DataView dataView
        {
            get { return DataSource as DataView; }
        }

        public int Count
        {
            get { return dataView == null ? 0 : dataView.Count; }
        }

        /// <summary>
        /// The grid only shows the rows; on an empty list that allows new rows, Mono's grid would
        /// start editing a row that isn't there when it gets the focus.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (dataView != null) dataView.AllowNew = false;
            base.OnDataSourceChanged(e);
        }

        public void MakeSort()
        {
            string column = TableStyles[0].GridColumnStyles[SortedColumn].MappingName;
            // a column that the bound table lacks (w_PLU in import mode) leaves the order as it is
            if (dataView.Table.Columns.Contains(column))
                dataView.Sort = column + (SortAscent ? " ASC" : " DESC");
            // Mono's grid repaints on a reset of its list only when the row count changes
            Invalidate();
            if (SortChanged != null) SortChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// a click on a titled column's header sorts by it; a second click turns the order round
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && hit.Type == HitTestType.ColumnHeader && TableStyles.Count > 0
                && TableStyles[0].GridColumnStyles[hit.Column].HeaderText.Length > 0)
            {
                SortAscent = (hit.Column != SortedColumn) || !SortAscent;
                SortedColumn = hit.Column;
                MakeSort();
            }
            base.OnMouseDown(e);
        }

        private void TableStylesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            DataGridTableStyle style = e.Element as DataGridTableStyle;
            if (e.Action != CollectionChangeAction.Add || style == null) return;
            // Mono's grid fails on a change of its table style while the list is empty
            if (RowHeight > 0 && Count > 0) style.PreferredRowHeight = RowHeight;
            foreach (DataGridColumnStyle column in style.GridColumnStyles)
                column.WidthChanged += ColumnWidthChanged;
        }

        private void ColumnWidthChanged(object sender, EventArgs e)
        {
            DataGridColumnStyle column = (DataGridColumnStyle)sender;
            if (String.IsNullOrEmpty(RegisterPrefsPath) || column.HeaderText.Length == 0) return;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegisterPrefsPath))
            {
                key.SetValue(column.HeaderText, column.Width);
            }
        }
    }

    /// <summary>
    /// Draws the cell's text in its own font, aligned by StringAlignment.
    /// </summary>
    public class TextColumn : DataGridTextBoxColumn
    {
        private readonly Font m_Font;

        public TextColumn(GridView grid, Font font)
        {
            m_Font = font;
            ListNumber = -1;
            StringAlignment = StringAlignment.Near;
        }

        /// <summary>
        /// index of the column in the bound table, -1 where the table lacks it
        /// </summary>
        public int ListNumber { get; set; }
        public StringAlignment StringAlignment { get; set; }

        /// <summary>
        /// a display column: it opens no editor, so the grid keeps the keys (Space ticks the row)
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            if (ListNumber < 0) return;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = StringAlignment;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                // the grid may paint a row that a shrunk list no longer holds: the column style reads it safely
                g.DrawString(Convert.ToString(GetColumnValueAtRow(source, rowNum)), m_Font, foreBrush, bounds, format);
            }
        }
    }

    /// <summary>
    /// Marks the grid's current row with an arrow.
    /// </summary>
    public class ArrowColumn : DataGridTextBoxColumn
    {
        private readonly GridView m_Grid;

        public ArrowColumn(GridView grid)
        {
            m_Grid = grid;
            ListNumber = -1;
            // the grid repaints only the cells that the current cell leaves and enters
            grid.CurrentCellChanged += (sender, e) => grid.Invalidate();
        }

        public int ListNumber { get; set; }

        /// <summary>
        /// a display column: it opens no editor, which would cover the arrow with the product's id
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            if (rowNum != m_Grid.CurrentRowIndex) return;
            int size = Math.Min(bounds.Width, bounds.Height) / 3;
            int middle = bounds.Top + bounds.Height / 2;
            g.FillPolygon(foreBrush, new Point[] {
                new Point(bounds.Left + size, middle - size),
                new Point(bounds.Left + 2 * size, middle),
                new Point(bounds.Left + size, middle + size) });
        }
    }
}
