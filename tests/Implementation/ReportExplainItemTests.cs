using System;
using System.Collections;
using System.Collections.Generic;
using RENDALOR.Toolbox.Interfaces.Predictions;
using RENDALOR.Toolbox.Interfaces.Predictions.Specific;
using RENDALOR.Toolbox.Predictions.Specific;
using Xunit;

namespace Toolbox.Tests.Implementation
{
  public class ReportExplainItemTests
  {
    private class Image : IToolboxPredictionImage
    {
    }

    private static readonly IReportExplainItem A = new ReportExplainTextItem("a"), B = new ReportExplainTextItem("b"), C = new ReportExplainTextItem("c");

    // The test project does not reference WindowsBase (System.Windows.Rect of the merged regions): Rect and the table are made by reflection.
    private static readonly Type Rect = Type.GetType("System.Windows.Rect, WindowsBase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", true);

    private static IReportTable Table(IList merges = null) => (IReportTable)Activator.CreateInstance(typeof(ReportExplainTableItem), 1, 0, 2,
      new List<List<IReportExplainItem>> { new List<IReportExplainItem> { A, B }, new List<IReportExplainItem> { C } }, merges);

    private static IList MergedRegions(IReportTable table) => (IList)typeof(IReportTable).GetProperty("MergedRegions").GetValue(table);

    [Fact]
    public void TextItemCarriesItsFormattingAndSize()
    {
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
      var merges = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(Rect));
      merges.Add(Activator.CreateInstance(Rect, 0.0, 0.0, 2.0, 1.0));
      var table = Table(merges);

      Assert.Same(B, table.Cell(0, 1));
      Assert.Same(C, table.Cell(1, 0));
      Assert.Equal(new[] { 2, 2, 1, 0 }, new[] { table.RowCount, table.ColumnCount, table.HeaderRowsCount, table.HeaderColumnsCount });
      Assert.Same(merges, MergedRegions(table));
      Assert.Empty(MergedRegions(Table()));
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 0)]
    public void CellPastAShortRowOrPastTheRowsAloneIsEmpty(int row, int column)
    {
      Assert.Null(Table().Cell(row, column));
    }

    [Fact]
    public void CellPastBothBoundsIsRefused()
    {
      Assert.Throws<ArgumentException>(() => Table().Cell(2, 2));
    }
  }
}
