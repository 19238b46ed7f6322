/*
 * Tooltip content made of exactly one text item, built at construction.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TextTooltipContent : ITooltipContent
	{
		private readonly ITextContent _textContent;
		public _TextTooltipContent(string text, IStyle style)
		{
			this._textContent = new _TextContent(text, style);
		}
		/// <summary>
		/// Each call returns a new one-element list holding the same shared text content instance.
		/// </summary>
		public List<ITextContent> _getTextContents()
		{
			var textContents = new List<ITextContent>();
			textContents.push(this._textContent);
			return textContents;
		}
	}
}
