// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use.
using System;

namespace SpreadsheetGear.Windows.Forms
{
    public delegate void CellEndEditEventHandler(object sender, CellEndEditEventArgs e);

    public delegate void ShowErrorEventHandler(object sender, ShowErrorEventArgs e);

    public delegate void RangeSelectionChangedEventHandler(object sender, RangeSelectionChangedEventArgs e);

    public class CellEndEditEventArgs : EventArgs
    {
        public CellEndEditEventArgs(IRange activeCell)
        {
            this.ActiveCell = activeCell;
        }

        /// <summary>The cell whose edit has just ended.</summary>
        public IRange ActiveCell { get; private set; }
    }

    /// <summary>An error the view is about to show; a handler that sets Handled keeps it from being shown.</summary>
    public class ShowErrorEventArgs : EventArgs
    {
        public ShowErrorEventArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get; private set; }

        public bool Handled { get; set; }
    }

    public class RangeSelectionChangedEventArgs : EventArgs
    {
        public RangeSelectionChangedEventArgs(IRange rangeSelection)
        {
            this.RangeSelection = rangeSelection;
        }

        public IRange RangeSelection { get; private set; }
    }
}
