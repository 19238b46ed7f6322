/*
 * A group label on an axis that, on ordinal scales, takes its text from the label template
 * whenever the template returns something. Its identity is a hash of its joined keys with a group
 * prefix. Instead of its own models, it reports the related models of all its children.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineAxisGroupLabelView : _CartesianAxisLabelView
	{
		public override string label
		{
			get
			{
				if (_getAxisView()._getScaleType() == ValueScaleType.Ordinal)
				{
					var content = _getLabelFromTemplate();
					if(content != null)
					{
						_label = content;
					}
				}

				return _label;
			}
		}

		public _LineAxisGroupLabelView(IAxisView axisView, string label, DataValueType value,
			List<DataValueType> keys, List<string> wordSeparators = null) 
			: base(axisView, label, value, keys, wordSeparators)
		{
		}

		protected override string _createIdentityContent()
		{
			// The keys are joined with no separator, so ["ab","c"] and ["a","bc"] produce the same
			// identity.
			var keys = this._keys.join("");
			return _Utility._hashCode("$group-at$" + keys);
		}

		public override List<IViewModel> relatedModels()
		{
			var result = new List<IViewModel>();

			foreach (var child in this._getChildren())
			{
				foreach (var related in child.relatedModels())
				{
					result.push(related);
				}
			}
			return result;
		}
	}
}
