// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridView, BandedGridColumn, GridBand and their collections
// (not the maker's code; written from the project's callers): a grid view whose columns sit under captioned bands.
// The columns show as in a GridView, ordered band by band.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this, null);
            OptionsBand = new OptionsBand();
        }

        public BandedGridView(GridControl gridControl) : this()
        {
            GridControl = gridControl;
        }

        public GridBandCollection Bands { get; private set; }
        public OptionsBand OptionsBand { get; private set; }
        public int BandPanelRowHeight { get; set; } = -1;

        internal override GridColumn CreateColumn() { return new BandedGridColumn(); }

        /// <summary>The shown columns band by band (bands in their order), then any column outside a band.</summary>
        public override List<GridColumn> VisibleColumns
        {
            get
            {
                List<GridColumn> shown = base.VisibleColumns;
                List<GridColumn> result = new List<GridColumn>();
                foreach (GridBand band in Bands) AddBand(band, shown, result);
                // A column that belongs to no band is still shown here, after all the banded ones.
                // In DevExpress, a banded view shows only the columns that sit in a visible band.
                result.AddRange(shown.Where(c => !result.Contains(c)));
                return result;
            }
        }

        private static void AddBand(GridBand band, List<GridColumn> shown, List<GridColumn> result)
        {
            if (!band.Visible) return;
            result.AddRange(shown.Where(c => band.Columns.Cast<GridColumn>().Contains(c)));
            foreach (GridBand child in band.Children) AddBand(child, shown, result);
        }
    }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }
        /// <summary>
        /// RowIndex, ColVIndex and AutoFillDown are only stored in this stub, and every band's
        /// columns lie in a single row. DevExpress stacks a band's columns into the rows their
        /// RowIndex names.
        /// </summary>
        public int RowIndex { get; set; }
        public int ColVIndex { get; set; }
        public bool AutoFillDown { get; set; }
    }

    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowHotTrack { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class GridBand : Component
    {
        private string caption = string.Empty;
        private bool visible = true;

        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
            Children = new GridBandCollection(null, this);
            AppearanceHeader = new AppearanceObject();
            OptionsBand = new OptionsBand();
        }

        public string Name { get; set; } = string.Empty;
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public FixedStyle Fixed { get; set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public OptionsBand OptionsBand { get; private set; }
        public GridBandColumnCollection Columns { get; private set; }
        public GridBandCollection Children { get; private set; }
        public GridBand ParentBand { get; internal set; }
        public BandedGridView View { get; internal set; }
        public object Tag { get; set; }

        internal void Changed()
        {
            foreach (BandedGridColumn c in Columns) c.Changed();
        }

        public override string ToString() { return Caption; }
    }

    public class GridBandCollection : CollectionBase, IEnumerable<GridBand>
    {
        private readonly BandedGridView view;
        private readonly GridBand parent;

        internal GridBandCollection(BandedGridView view, GridBand parent)
        {
            this.view = view;
            this.parent = parent;
        }

        public GridBand this[int index] { get { return (GridBand)List[index]; } }

        public GridBand this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }

        public int Add(GridBand band) { return List.Add(band); }

        public GridBand AddBand(string caption)
        {
            GridBand band = new GridBand { Caption = caption };
            Add(band);
            return band;
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand b in bands) Add(b);
        }

        public void Remove(GridBand band) { List.Remove(band); }

        protected override void OnInsertComplete(int index, object value)
        {
            GridBand band = (GridBand)value;
            band.ParentBand = parent;
            band.View = view ?? (parent == null ? null : parent.View);
        }

        IEnumerator<GridBand> IEnumerable<GridBand>.GetEnumerator()
        {
            foreach (GridBand b in List) yield return b;
        }
    }

    public class GridBandColumnCollection : CollectionBase, IEnumerable<BandedGridColumn>
    {
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band) { this.band = band; }

        public BandedGridColumn this[int index] { get { return (BandedGridColumn)List[index]; } }

        public int Add(BandedGridColumn column) { return List.Add(column); }

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (BandedGridColumn c in columns) Add(c);
        }

        public void Remove(BandedGridColumn column) { List.Remove(column); }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BandedGridColumn)value).OwnerBand = band;
        }

        IEnumerator<BandedGridColumn> IEnumerable<BandedGridColumn>.GetEnumerator()
        {
            foreach (BandedGridColumn c in List) yield return c;
        }
    }
}
