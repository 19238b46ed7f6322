/*
 * Accepts content that the string operator splits into exactly two parts headed by the option
 * constant, and rewrites a name from the default Excel pattern list into that prefixed form.
 * Anything else is reported and returned unchanged.
 */
using GrapeCity.DataVisualization.TypeScript;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	//数据点内容文本
	public class _PathWithStyleOptionContentValidator : _BaseValidator<string>
	{
		public _PathWithStyleOptionContentValidator(bool strictMode = true) : base(strictMode)
		{

		}
		public override string? validate(string? content, string propName, object instance)
		{
			//支持 null 值，否则会替换为传入的 default 值 ""
			if (content == null)
			{
				return null;
			}
			if (content == "")
			{
				this._processError(content, propName, instance, ErrorCode.conversion_needed);
				return "";
			}
			var trimmedContent = content.trim();
			var items = trimmedContent.split(Consts.stringOperator);
			// Two-part content is never looked up as a pattern name, so a wrong first part goes
			// straight to the error; the lookup below uses the untrimmed content.
			if (items.Count == 2)
			{
				if (items[0] == Consts.option)
				{
					return content;
				}
			}
			else
			{
				var pattern = _ExcelNamedPatternList.defaultExcelPattern.pattern.get(content);
				if (pattern != null)
				{
					return Consts.optionWithStringOperator + pattern.join(" ");
				}
			}
			this._processError(content, propName, instance, ErrorCode.conversion_needed);
			return content;
		}
	}
}
