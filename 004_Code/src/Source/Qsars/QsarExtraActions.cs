/*
 * Fixed identifier and caption for the action that explains a profiler QSAR result.
 */
using System;

namespace Toolbox.General.Qsars
{
   public static class QsarExtraActions
   {
      public static readonly Guid ExplainProfilerPredictionGuid = new Guid("D7A401F0-A79E-4178-BE26-7CFEF915F7E6");
      public static readonly string ExplainProfilerCaption = "Explain profiler QSAR result";
   }
}
