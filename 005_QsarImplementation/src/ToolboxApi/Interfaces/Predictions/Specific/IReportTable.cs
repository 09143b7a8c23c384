/*
 * Describes a table by its column and row counts, header rows and columns, suggested widths and
 * merged regions given as Rect values; each cell, read by row and column index, is itself a report
 * item.
 */
using System.Collections.Generic;
using System.Windows;

namespace RENDALOR.Toolbox.Interfaces.Predictions.Specific
{
    /// <summary>
    /// Table item of a report explaining a prediction
    /// </summary>
    public interface IReportTable : IReportExplainItem
    {
        List<int> SuggestedWidths { get; }

        int ColumnCount { get; }

        int RowCount { get; }

        int HeaderRowsCount { get; }

        int HeaderColumnsCount { get; }

        List<Rect> MergedRegions { get; }

        IReportExplainItem Cell(int rowIndex, int columnIndex);
    }
}
