/*
 * Decides how axis labels are laid out, and also acts as the builder that hands out its own shared
 * instance. The builder returns that instance only when the plugin options name this policy's type
 * and its empty name. The policy itself gives fixed answers: rotate to -45 whenever an angle is
 * given, a layout count of 3, clip or ellipsis overflow, and a space as the only wrap separator.
 * Whether a word can wrap is left to the render's word wrap policy when the render has one.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExcelAxisLabelLayoutPolicy : IAxisLabelLayoutPolicy, IQueryInterface, IAxisLabelLayoutPolicyBuilder, IPlugin
	{
		/// <summary>
		/// Returns this instance only when the list is non-null, non-empty and holds at least one
		/// option whose type and name both equal this policy's; otherwise it returns null. For
		/// example, a single option with this type and name "" yields this.
		/// </summary>
		public IAxisLabelLayoutPolicy _buildAxisLabelLayoutPolicy(IAxisView axisView, List<IConfigPluginOption> pluginOptions)
		{
			if (pluginOptions != null)
			{
				if (pluginOptions.Count <= 0)
				{
					return null;
				}
				if (pluginOptions.filter((a) => {
							return a.type == this.type && a.name == this.name;
						}).Count > 0)
				{
					return this;
				}
			}
			return null;
		}

		public static readonly _ExcelAxisLabelLayoutPolicy excelAxisLabelLayoutPolicy = new _ExcelAxisLabelLayoutPolicy();

		public string name
		{
			get
			{
				return "";
			}
		}
		public string type
		{
			get
			{
				return _BuildInAxisLabelLayoutPolicyBuilderCollection._pluginType;
			}
		}
		public double priority
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Delegates to the render's word wrap policy, with space separators, when the render
		/// implements IWithStringWrapPolicy and that policy is set; without either, it reports that
		/// the word can wrap.
		/// </summary>
		public bool _canWordWrap(string word, double size, IRender render)
		{
			if (render != null)
			{
				if (render is IWithStringWrapPolicy)
				{
					IWithStringWrapPolicy policy = (IWithStringWrapPolicy)render;
					if (policy.wordWrapPolicy != null)
					{
						return policy.wordWrapPolicy.buildWrappedStrings(render.renderEngine, word, size, this._wordWrapSeparators()).canWrap;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Every given angle, including 0, maps to -45; only a missing angle maps to negative
		/// infinity.
		/// </summary>
		public double _autoChangeAngle(double? angle)
		{
			if (!angle.HasValue)
			{
				return double.NegativeInfinity;
			}
			return -45;
		}
		public double _layoutCount()
		{
			return 3;
		}
		/// <summary>
		/// Only a nonzero angle gives Ellipsis; an angle of 0 or a missing angle gives Clip.
		/// </summary>
		public TextOverflow? _autoOverflow(double? angle)
		{
			if (angle != null)
			{
				var v = angle.Value;
				if (v == 0)
				{
					return TextOverflow.Clip;
				}
				return TextOverflow.Ellipsis;
			}
			return TextOverflow.Clip;
		}
		public List<string> _wordWrapSeparators()
		{
			return new List<string>
			{
				" "
			};
		}

		public IQueryInterface queryInterface(string name)
		{
			if (name == "IAxisLabelLayoutPolicy" || name == "IPlugin" || name == "IAxisLabelLayoutPolicyBuilder")
			{
				return this;
			}
			return null;
		}
	}
}
