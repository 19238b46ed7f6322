/*
 * Holds a text string and its style; both are set once by the constructor and can only be read
 * afterwards through the ITextContent properties.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TextContent : ITextContent
	{
		private IStyle _style;
		public IStyle style
		{
			get
			{
				return _style;
			}
			private set
			{
				_style = value;
			}
		}
		private string _text;
		public string text
		{
			get
			{
				return _text;
			}
			private set
			{
				_text = value;
			}
		}
		public _TextContent(string text, IStyle style)
		{
			this.text = text;
			this.style = style;
		}
	}

}
