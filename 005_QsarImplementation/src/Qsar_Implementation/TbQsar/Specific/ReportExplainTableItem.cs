/*
 * Describes a report table as rows of explain items, with header row and column counts, merged
 * regions and optional suggested widths. Cells are read through Cell by row and column index, and
 * rows may be shorter than the column count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENDALOR.Toolbox.Interfaces.Predictions.Specific;
using System.Windows;

namespace RENDALOR.Toolbox.Predictions.Specific
{
	public class ReportExplainTableItem : IReportTable
	{
		private readonly int _headerRowsCount;
		private readonly int _headerColumnsCount;
        private readonly int _columnCount;
		/// <summary>
		/// Held as given, not copied, so later changes to the caller's list show in RowCount and
		/// Cell.
		/// </summary>
		private readonly List<List<IReportExplainItem>> _rows;
		private readonly List<Rect> _merges;
        
        public ReportExplainTableItem(int headerRowsCount, int headerColumnCount, int columnCount,List<List<IReportExplainItem>> rows, List<Rect> merges=null)
		{
		    _columnCount = columnCount;
			_headerRowsCount = headerRowsCount;
			_headerColumnsCount = headerColumnCount;
			_rows = rows;
			// A missing merge list becomes an empty one, so MergedRegions is never null.
			_merges = merges ?? new List<Rect>();
		}

		#region Implementation of IReportTable

		public List<int> SuggestedWidths { get; set; }
        /// <summary>
        /// Returns the count passed to the constructor, which is not checked against the row
        /// lengths.
        /// </summary>
        int IReportTable.ColumnCount
        {
            get
            {
                return _columnCount;
            }
        }

	    #endregion

        #region Implementation of IReportExplainTableItem

        public int RowCount
		{
			get { return _rows.Count; }
		}
	
		public int HeaderRowsCount
		{
			get { return _headerRowsCount; }
		}

		public int HeaderColumnsCount
		{
			get { return _headerColumnsCount; }
		}

		public List<Rect> MergedRegions
		{
			get { return _merges; }
		}

		public IReportExplainItem Cell(int rowIndex, int columnIndex)
		{
            if (RowCount<=rowIndex && _columnCount<=columnIndex) 
                throw new ArgumentException($"Cell index out of bounds (rowIndex = {rowIndex}/columnIndex={columnIndex}) table rowCount= {RowCount}/ colCount={_columnCount}");
            // A row past the end, or a column past that row's length, yields null, so short rows
            // read as empty cells.
            if (_rows.Count<=rowIndex) return null;
			var row = _rows[rowIndex];
            return row.Count<=columnIndex ? null : row[columnIndex];
		}

		public string Caption { get; set; }

		public string Description { get; set; }

		#endregion
	}
}
