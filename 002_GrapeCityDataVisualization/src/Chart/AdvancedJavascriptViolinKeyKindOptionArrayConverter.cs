/*
 * Presents one annotation as an item on an annotation overlay, drawn against the plot view that
 * the overlay returns rather than against the overlay itself. The annotation is held in one field
 * that every step reads: binding to an attachment manager, restyling, layout, drawing, hit testing
 * and interface lookup. Refreshing runs the customization hook and then rebuilds the style, and
 * conditional formatting rules finish by refreshing. Layout and drawing run only when the matching
 * readiness checks pass, so subclasses can change when the annotation takes part by overriding
 * those checks.
 */
using ds = dp;
using dt = dq;
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _AnnotationOverlayItemView : _BaseOverlayItemView<IAnnotationOverlayView>, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel
    {
    	/// <summary>
    	/// Set only when binding produces an attachment agent, so it keeps the state type of the
    	/// last binding that succeeded.
    	/// </summary>
    	private string _bindStateType;
    	protected IView ___parentView;
    	protected IAnnotation _annotation;

    	public _AnnotationOverlayItemView(IAnnotationOverlayView overlayView)
    		: base(overlayView)
    	{
    		// The parent is taken from the overlay's plot view once, at construction, and
    		// _getParentView returns it from then on.
    		___parentView = overlayView._getPlotView();
    	}

    	public override IView _getParentView() => ___parentView;

    	public IAnnotation _getAnnotation() => _annotation;

    	public void _updateAnnotation(IAnnotation value)
    	{
    		// A null value is ignored, so once an annotation is set this method never clears it.
    		if (value != null)
    		{
    			_annotation = value;
    		}
    	}

    	public string _parseExcelExpression(string str)
    	{
    		_ExcelSyntaxEngine engine = _ExcelSyntaxEngine._defaultSyntaxEngine();
    		ISyntaxExpression expression = engine.parse(str);
    		unchecked
    		{
    			// Text the engine cannot parse is returned unchanged instead of being evaluated.
    			if (expression == null)
    			{
    				return str;
    			}
    			IIdentifierProxy identifierProxy = _identifierProxy();
    			// Evaluation resolves identifiers through this item's proxy, using the plot's
    			// configured plugins together with the overlay's plugin collection.
    			DataValueType dataValueType = engine.evaluate(expression, identifierProxy, _owner._getAnnotationOverlayDefinition()._getPlotDefinition()._plotConfigOption.plugins, _owner._getAnnotationOverlayDefinition()._pluginCollection);
    			return (dataValueType != (DataValueType)null) ? dataValueType.toString() : "";
    		}
    	}

    	protected string bindStateType => _bindStateType;

    	public void _destruct()
    	{
    		if (_annotation != null)
    		{
    			_annotation._destruct();
    		}
    	}

    	public bool _bindAttachmentManager(_AttachmentAgentManager attachManager, string bindStateType)
    	{
    		// The result keeps the ds.a(0) value unless binding yields an agent, in which case it
    		// takes the ds.a(1) value.
    		bool result = ds.@a(0) != 0;
    		if (_annotation != null && attachManager != null)
    		{
    			// The manager is wrapped in a proxy together with this item before being passed to
    			// the annotation.
    			IAttachmentAgent tabKeyAttachmentAgent = _annotation._bind(new _ProxyAttachmentAgentManager(attachManager, this));
    			if (tabKeyAttachmentAgent != null)
    			{
    				result = ds.@a(1) != 0;
    				tabKeyAttachmentAgent._onAttached(this);
    				_bindStateType = bindStateType;
    			}
    		}
    		return result;
    	}

    	public override void _runConditionalFormatRules()
    	{
    		_OverlayItemConditionalFormattingRuleRunner _OverlayItemConditionalFormattingRuleRunner = new _OverlayItemConditionalFormattingRuleRunner();
    		_OverlayItemConditionalFormattingRuleRunner._apply(this);
    		// Refreshing after the rules run lets any changes they made reach the annotation's
    		// content and style.
    		_refresh();
    	}

    	protected virtual bool _isLayoutContextReady()
    	{
    		if (_annotation == null)
    		{
    			return ds.@a(0) != 0;
    		}
    		// A parent point view that is filtered out blocks layout even when an annotation is
    		// present.
    		if (___parentView is IPointView)
    		{
    			IPointView pointView = ___parentView as IPointView;
    			if (pointView._isFiltered())
    			{
    				return ds.a(0) != 0;
    			}
    		}
    		return ds.a(1) != 0;
    	}

    	protected virtual void _customizeAnnotation(IAnnotation annotation)
    	{
    	}

    	protected virtual void _customizeAnnotationStyle(IAnnotation annotation)
    	{
    		_CssColor _CssColor = default(_CssColor);
    		// Each refresh starts from the owner's shared annotation style passed through the
    		// clone maker, then layers this item's own style options on top.
    		IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(_owner._annotationStyle());
    		_OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
    		if (_isHover())
    		{
    			// While hovered, fill and stroke are both set to this single color, replacing
    			// whatever the style options supplied.
    			_CssColor = new _CssColor(dt.j("", 62890));
    			_StyleUtility._applyFill(style, _CssColor);
    			_StyleUtility._applyStroke(style, _CssColor);
    		}
    		annotation._applyCustomStyle(style);
    	}

    	public void _refresh()
    	{
    		_customizeAnnotation(_annotation);
    		_customizeAnnotationStyle(_annotation);
    	}

    	protected virtual void _beforeAnnotationLayout()
    	{
    	}

    	protected override void _layoutContent(IRender render, IRenderContext context)
    	{
    		if (_isLayoutContextReady())
    		{
    			_annotation._layout(render, context);
    			// This hook runs after the annotation has done its own layout, so overrides see
    			// the laid-out annotation.
    			_beforeAnnotationLayout();
    		}
    		else if (_annotation is IRotatableAnnotation)
    		{
    			(_annotation as IRotatableAnnotation)._updateMatrix(null);
    		}
    	}

    	protected virtual bool _isRenderContextReady()
    	{
    		return (_annotation != null) ? (ds.a(1) != 0) : (ds.a(0) != 0);
    	}

    	protected override void _drawView(IRender render, IRenderContext context)
    	{
    		if (_isRenderContextReady())
    		{
    			_annotation._render(render, context);
    		}
    	}

    	public override IQueryInterface queryInterface(string name)
    	{
    		// Only this one interface name is first asked of the annotation, and base lookup is
    		// the fallback when the annotation returns null.
    		if (name == dt.j("", 62451) && _annotation != null)
    		{
    			IQueryInterface queryInterface = _annotation.queryInterface(name);
    			if (queryInterface != null)
    			{
    				return queryInterface;
    			}
    		}
    		return base.queryInterface(name);
    	}

    	public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
    	{
    		// Items on any other z-level never produce a hit.
    		if (_zLevel != currentZLevel)
    		{
    			return null;
    		}
    		IAnnotation annotation = _annotation;
    		if (annotation != null)
    		{
    			// Only the annotation's stroke counts as a hit area, and a supplied prediction
    			// must also accept the result.
    			if (annotation._containStroke(point))
    			{
    				IHitTestResult hitTestResult = new HitTestResult(point, this, this, (ElementType)ds.a(32), null);
    				if (prediction != null)
    				{
    					if (prediction == null || !prediction.predicate(hitTestResult))
    					{
    						return null;
    					}
    				}
    				return hitTestResult;
    			}
    		}
    		return null;
    	}

    	public IAnnotationOverlayView _getAnnotationOverlayView() => _owner;

    	public override IOverlayView _getOverlayView() => _owner;
    }
}
