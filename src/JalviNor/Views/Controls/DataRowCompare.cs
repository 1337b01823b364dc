/*
 * Orders DataRow objects by their "date" column, so earlier days sort first.
 */
using System.Collections.Generic;
using System.Data;
using System;
namespace JalviNor.Views.Controls
{
  internal  class DataRowCompare:IComparer<DataRow>
    {
        #region IComparer<DataRow> Members

        public int Compare(DataRow x, DataRow y)
        {
            // A DBNull date is treated as DateTime.MinValue.
            DateTime back1 = x["date"] is DBNull ? DateTime.MinValue : Convert.ToDateTime( x["date"]);
            DateTime back2 = y["date"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(y["date"]);
            // Time of day is dropped, so same-day rows compare equal; otherwise the result is the
            // whole-day gap, e.g. 5th versus 3rd gives 2.
            return back1.Date.Subtract(back2.Date).Days;
        }

        #endregion
    }
}
