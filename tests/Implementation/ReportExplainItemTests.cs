/*
 * Checks the report-explain building blocks: text items with formatting flags and a signed
 * relative size, image items with an optional width scale, and tables. Table builds a table whose
 * second row is shorter than the first. It must report 2 rows, 2 columns, one header row and no
 * header columns. Tests on it cover cell lookup inside and outside those bounds and the handling
 * of merged regions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using RENDALOR.Toolbox.Interfaces.Predictions;
using RENDALOR.Toolbox.Interfaces.Predictions.Specific;
using RENDALOR.Toolbox.Predictions.Specific;
using Xunit;

namespace Toolbox.Tests.Implementation
{
  public class ReportExplainItemTests
  {
    /// <summary>
    /// No members are needed; the image item only holds the reference, checked with Assert.Same.
    /// </summary>
    private class Image : IToolboxPredictionImage
    {
    }

    /// <summary>
    /// Shared instances let cell lookups be checked by reference.
    /// </summary>
    private static readonly IReportExplainItem A = new ReportExplainTextItem("a"), B = new ReportExplainTextItem("b"), C = new ReportExplainTextItem("c");

    /// <summary>
    /// Row 0 holds A and B, row 1 only C. A null merges gives an empty MergedRegions, while a given
    /// list is kept as the same instance.
    /// </summary>
    private static IReportTable Table(List<Rect> merges = null) => new ReportExplainTableItem(1, 0, 2,
      new List<List<IReportExplainItem>> { new List<IReportExplainItem> { A, B }, new List<IReportExplainItem> { C } }, merges);

    [Fact]
    public void TextItemCarriesItsFormattingAndSize()
    {
      // RelativeSize is an sbyte, hence the (sbyte) casts in the expected arrays.
      IReportExplainTextItem plain = new ReportExplainTextItem("Prediction", -1);
      IReportExplainTextItem heading = new ReportExplainTextItem("Summary", true, true, true, true, 3);

      Assert.Equal(new object[] { "Prediction", false, false, false, false, (sbyte)-1 },
        new object[] { plain.Text, plain.IsCentered, plain.IsUnderlined, plain.IsBold, plain.IsItalic, plain.RelativeSize });
      Assert.Equal(new object[] { "Summary", true, true, true, true, (sbyte)3 },
        new object[] { heading.Text, heading.IsCentered, heading.IsUnderlined, heading.IsBold, heading.IsItalic, heading.RelativeSize });
    }

    [Fact]
    public void ImageItemIsUnscaledUnlessAWidthIsGiven()
    {
      var image = new Image();

      IReportExplainImageItem unscaled = new ReportExplainImageItem(image);
      IReportExplainImageItem scaled = new ReportExplainImageItem(image, 50f);

      Assert.Same(image, unscaled.Image);
      Assert.Null(unscaled.WidthScalePercentage);
      Assert.Equal(50f, scaled.WidthScalePercentage);
    }

    [Fact]
    public void TableGivesItsCellsSizesAndMergedRegions()
    {
      // Covers x 0 to 2 and y 0 to 1, the two cells of the first row.
      var merges = new List<Rect> { new Rect(0, 0, 2, 1) };
      var table = Table(merges);

      Assert.Same(B, table.Cell(0, 1));
      Assert.Same(C, table.Cell(1, 0));
      Assert.Equal(new[] { 2, 2, 1, 0 }, new[] { table.RowCount, table.ColumnCount, table.HeaderRowsCount, table.HeaderColumnsCount });
      Assert.Same(merges, table.MergedRegions);
      Assert.Empty(Table().MergedRegions);
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 0)]
    public void CellPastAShortRowOrPastTheRowsAloneIsEmpty(int row, int column)
    {
      // (1,1) lies past the short second row and (2,0) past the last row. Both give null instead
      // of throwing.
      Assert.Null(Table().Cell(row, column));
    }

    [Fact]
    public void CellPastBothBoundsIsRefused()
    {
      // Only a cell beyond both the row count and the column count is refused with
      // ArgumentException.
      Assert.Throws<ArgumentException>(() => Table().Cell(2, 2));
    }
  }
}
