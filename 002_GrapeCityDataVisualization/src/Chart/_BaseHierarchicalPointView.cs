/*
 * Builds one node of a tree of point views over hierarchical data. The constructor stores the
 * parent and eagerly creates child views through the subclass's _createChildView, so a whole
 * subtree exists once its top node is built. Identity, filtering and value reads derive from the
 * data object and the plot's hierarchy field encodings. Data label and tooltip templates default
 * to one line per hierarchy level down to this point's depth, followed by content parts from the
 * aggregate content encodings.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;

	public abstract partial class _BaseHierarchicalPointView<TDefinition, TOwnerView, TParentView> :
		_BasePointView<TDefinition, TOwnerView, IBaseHierarchicalPointData, IPointStyleBuilder>,
		IHierarchicalPointModel
		where TDefinition : class, IHierarchicalPlotDefinition
		where TOwnerView : class, IHierarchicalPlotView, IWithDefinition<TDefinition>
		where TParentView : class, IHierarchicalPointView
	{
		public override IViewModel parent
		{
			get
			{
				// A root point has no parent point, so it reports the plot view as its parent
				// instead.
				if (this._parentPointView == null)
				{
					return this._getPlotView();
				}

				return (IViewModel)this._parentPointView;
			}
		}

		protected readonly TParentView _parentPointView;

		public _BaseHierarchicalPointView(TOwnerView ownerView, TParentView parentPointView, IBaseHierarchicalPointData dataModel)
			: base(ownerView, dataModel)
		{
			// The parent is stored before children are built, so _createChildView can already read
			// it.
			this._parentPointView = parentPointView;

			// _createChildView is abstract and runs here inside the base constructor, before the
			// derived constructor body runs. An override therefore must not rely on fields that
			// body sets.
			this._children = this._createChildernViews(dataModel);
		}

		protected override IPointStyleBuilder _createStyleBuilder()
		{
			return new _PointStyleBuilder<_BaseHierarchicalPointView<TDefinition, TOwnerView, TParentView>>();
		}

		protected override string _createIdentityContent()
		{
			string contentHeaderText = this._createPathIdentityContent();
			string contentPathText = ArrayExtension.join(this._data._path(), ",");
			// For a point at depth 2 under fields Region and City with path East and Boston, the
			// hashed text is "hi,Region_City,East,Boston".
			return _Utility._hashCode($"hi,{contentHeaderText},{contentPathText}");
		}

		private List<IHierarchicalPointView> _createChildernViews(IBaseHierarchicalPointData dataModel)
		{
			List<IHierarchicalPointView> children = new List<IHierarchicalPointView>();
			foreach (IBaseHierarchicalPointData childDataModel in dataModel._getChildren())
			{
				IHierarchicalPointView childView = this._createChildView(childDataModel);
				// Children whose view comes back null are skipped, so this list can be shorter
				// than the data's child list.
				if (childView != null)
				{
					children.Add(childView);
				}
			}

			return children;
		}

		protected abstract IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel);

		private string _createPathIdentityContent()
		{
			IHierarchicalFieldsDetailEncodingDefinition encodings = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
			if (encodings != null)
			{
				// Takes the encoding names of the first depth fields, one per level from the top
				// down to this point.
				List<string> pathValues = ArrayExtension.map(ArrayExtension.slice(encodings._dataFieldDefinitions, 0, this._data._depth()), a => a._getDataField()._getEncodingName());
				return ArrayExtension.join(pathValues, "_");
			}

			return "";
		}

		public double _getDataValue()
		{
			return _Utility._toNonNullNumber(this._data._value(), 0);
		}

		private double? _dataSummaryValue;

		public double _getDataSummaryValue()
		{
			// The value is computed on the first call and kept for the life of this view, so later
			// changes to the data's summary are not seen.
			if (this._dataSummaryValue == null)
			{
				this._dataSummaryValue = _Utility._toNonNullNumber(this._data._getSummaryValue(), 0);
			}

			return this._dataSummaryValue.Value;
		}

		// a point whose parent point view is filtered out is filtered too
		private bool _existsParentPointView()
		{
			return this._parentPointView != null && this._parentPointView._isFiltered();
		}

		public override bool _isFiltered()
		{
			// When the parent is this same kind of view, its own check repeats this step, so a
			// filtered ancestor at any height filters this point.
			if (this._existsParentPointView())
			{
				return true;
			}

			return base._isFiltered();
		}

		private bool? _isEmptySelection;

		protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			// The label pairs the hierarchical token proxy with a text-format proxy built from the
			// text option's format. The tooltip below uses this view itself for formatting.
			_HierarchicalPointViewTokenProxy tokenSource = new _HierarchicalPointViewTokenProxy(this, contentEncodingDefinitions, this._owner._stringFormatting(), this);
			_PointViewTextFormatProxy textFormatSource = new _PointViewTextFormatProxy(this._getTextOption().format, this);
			return new _TemplateProxyAgent(tokenSource, this, textFormatSource);
		}

		protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			return new _TemplateProxyAgent(new _HierarchicalPointViewTokenProxy(this, contentEncodingDefinitions, this._owner._stringFormatting(), this), this, this);
		}

		protected override string _getDefaultDataLabelTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			List<string> parts = new List<string>();

			List<string> detailValues = new List<string>();
			var encodingsDefinition = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition();
			IHierarchicalFieldsDetailEncodingDefinition hierarchicalFieldsDetailEncodingDefinition = encodingsDefinition._getHierarchicalFieldsDetailEncodingDefinition();
			if (hierarchicalFieldsDetailEncodingDefinition != null)
			{
				List<IDataFieldDefinition> dataFieldDefinitions = hierarchicalFieldsDetailEncodingDefinition._dataFieldDefinitions;
				if (dataFieldDefinitions != null && dataFieldDefinitions.Count > 0)
				{
					int depth = this._data._depth();
					// Every field's encoding name goes into detailValues, but only levels below
					// depth add a line. With three fields at depth 2, the parts are
					// "<div>{0}</div><div>{1}</div>".
					for (int i = 0; i < dataFieldDefinitions.Count; i++)
					{
						IDataFieldDefinition definition = dataFieldDefinitions[i];

						string tokenTemplate = "{" + _Utility._integerToString(i) + "}";
						if (i < depth)
						{
							parts.Add($"<div>{tokenTemplate}</div>");
						}
						detailValues.Add(definition._getDataField()._getEncodingName());
					}
				}
			}

			List<string> partContents = this._getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, detailValues, false);

			parts = ArrayExtension.concat(parts, partContents);

			// Level lines come first, then the content parts, joined with no separator.
			return ArrayExtension.join(parts, "");
		}

		protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			List<string> parts = new List<string>();

			List<string> detailValues = new List<string>();
			var encodingsDefinition = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition();
			IHierarchicalFieldsDetailEncodingDefinition hierarchicalFieldsDetailEncodingDefinition = encodingsDefinition._getHierarchicalFieldsDetailEncodingDefinition();
			if (hierarchicalFieldsDetailEncodingDefinition != null)
			{
				List<IDataFieldDefinition> dataFieldDefinitions = hierarchicalFieldsDetailEncodingDefinition._dataFieldDefinitions;
				if (dataFieldDefinitions != null && dataFieldDefinitions.Count > 0)
				{
					int depth = this._data._depth();
					for (int i = 0; i < dataFieldDefinitions.Count; i++)
					{
						IDataFieldDefinition definition = dataFieldDefinitions[i];

						string tokenTemplate = "{" + _Utility._integerToString(i) + "}";
						if (i < depth)
						{
							// Unlike the data label, each level line here repeats the token on
							// both sides of a colon. The content parts are also built with the
							// true flag, and all parts are joined with "<br/>".
							parts.Add($"<div>{tokenTemplate}: {tokenTemplate}</div>");
						}
						detailValues.Add(definition._getDataField()._getEncodingName());
					}
				}
			}

			List<string> partContents = this._getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, detailValues, true);

			parts = ArrayExtension.concat(parts, partContents);

			return ArrayExtension.join(parts, "<br/>");
		}
	}
}
