/*
 * Holds one piece of report text with its formatting: centering, underline, bold, italic and a
 * signed relative size. The shorter constructors leave every flag false, and the text-only
 * constructor also sets the size to 0. CheckForTags strips leading inline style tags from a string
 * and reports which styles they set.
 */
using System;
using RENDALOR.Toolbox.Interfaces.Predictions.Specific;

namespace RENDALOR.Toolbox.Predictions.Specific
{
	public class ReportExplainTextItem : IReportExplainTextItem
	{
		private string _text;
		private bool _isCentered;
		private bool _isUnderlined;
		private bool _isBold;
		private bool _isItalic;
		private sbyte _relativeSize;

		public ReportExplainTextItem(string text, bool isCentered, bool isUnderlined, bool isBold, bool isItalic, sbyte relativeSize)
		{
			_text = text;
			_isCentered = isCentered;
			_isUnderlined = isUnderlined;
			_isBold = isBold;
			_isItalic = isItalic;
			_relativeSize = relativeSize;
		}

		public ReportExplainTextItem(string text, sbyte relativeSize)
			: this(text, false, false, false, false, relativeSize)
		{
		}

		public ReportExplainTextItem(string text)
			: this(text, false, false, false, false,0)
		{
		}

		#region Implementation of IReportExplainTextItem
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public bool IsCentered
		{
			get { return _isCentered; }
			set { _isCentered = value; }
		}

		public bool IsUnderlined
		{
			get { return _isUnderlined; }
			set { _isUnderlined = value; }
		}

		public bool IsBold
		{
			get { return _isBold; }
			set { _isBold = value; }
		}

		public bool IsItalic
		{
			get { return _isItalic; }
			set { _isItalic = value; }
		}

		public sbyte RelativeSize
		{
			get { return _relativeSize; }
			set { _relativeSize = value; }
		}

        /// <summary>
        /// Matches a leading b, i or u tag in angle brackets without regard to case, and takes the
        /// last four characters as the closing tag. Passes repeat while a tag was removed and at
        /// least three characters remain. For example, x inside an italic tag pair inside a bold
        /// pair is 15 characters: the first pass sets bold and keeps the 8-character italic pair,
        /// and the second sets italic and leaves x. Null or shorter text returns unchanged, with
        /// all flags false.
        /// </summary>
        private void CheckForTags(string inText, out string outText, out bool isBold, out bool isItalic, out bool isUnderlined)
        {
            outText = inText;
            isBold = false;
            isItalic = false;
            isUnderlined = false;
            if (string.IsNullOrEmpty(outText) || outText.Length < 3) return;
            bool repeat;
            do
            {
                bool modifiedText = false;
                // The prefix is read once per pass, so after one tag is removed, the later checks
                // still compare the old prefix, and at most one tag is removed per pass.
                string prefix = outText.Substring(0, 3);
                if (string.Equals(prefix, "<b>", StringComparison.OrdinalIgnoreCase))
                {
                    outText = outText.Substring(3, outText.Length - 7).Trim();
                    isBold = true;
                    modifiedText = true;
                }
                if (string.Equals(prefix, "<i>", StringComparison.OrdinalIgnoreCase))
                {
                    outText = outText.Substring(3, outText.Length - 7).Trim();
                    isItalic = true;
                    modifiedText = true;
                }
                if (string.Equals(prefix, "<u>", StringComparison.OrdinalIgnoreCase))
                {
                    outText = outText.Substring(3, outText.Length - 7).Trim();
                    isUnderlined = true;
                    modifiedText = true;
                }
                repeat = modifiedText && outText.Length >= 3;
            } while (repeat);
            return;
        }
		#endregion

        #region Implementation of IReportTocElement
        public string Caption
        {
            get; protected set;
        }

        public string Description
        {
            get; protected set;
        }

        #endregion
    }
}
