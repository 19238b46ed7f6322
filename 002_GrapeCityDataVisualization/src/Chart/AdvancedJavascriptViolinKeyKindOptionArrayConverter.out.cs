// Copies kept out of the build, moved unchanged from AdvancedJavascriptViolinKeyKindOptionArrayConverter.cs: the built copies stand in other files.
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public abstract class _RotatableAnnotation : _Annotation<IMatrixTransformInfo>, IRotatableAnnotation
    {
    	private double? _rotate;
    	private double? _relativeRotate;
    	protected IMatrix _matrix;

    	public _RotatableAnnotation(double? rotateAngle = null) => rotate = rotateAngle;

    	public IMatrixTransformInfo _getMatrixTransformInfo() => (object)_transformInfo as IMatrixTransformInfo;

    	public double? relativeRotate
    	{
    		get => _relativeRotate;
    		set
    		{
    			if (value == null)
    			{
    				_relativeRotate = null;
    			}
    			else if (!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
    			{
    				_relativeRotate = value * GrapeCity.DataVisualization.TypeScript.Math.PI / ds.a(79);
    			}
    		}
    	}

    	public double? rotate
    	{
    		get => _rotate;
    		set
    		{
    			if (value == null)
    			{
    				_rotate = null;
    			}
    			else if (!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
    			{
    				_rotate = value * GrapeCity.DataVisualization.TypeScript.Math.PI / ds.a(79);
    			}
    		}
    	}

    	protected override void _beforeLayout(IRender render, IRenderContext context)
    	{
    		base._beforeLayout(render, context);
    		if (_getMatrixTransformInfo() != null)
    		{
    			_getMatrixTransformInfo().init();
    			_matrix = null;
    		}
    		else
    		{
    			_transformInfo = _createTransformInfo();
    		}
    	}

    	public override void _render(IRender render, IRenderContext context)
    	{
    		if (_matrix != null)
    		{
    			base._render(render, context);
    		}
    	}

    	protected virtual IMatrixTransformInfo _createTransformInfo() => new _MatrixTransformInfo();

    	public void _updateMatrix(IMatrix matrix) => _matrix = matrix;
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _CoordinateValueValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
    	public _CoordinateValueValidator(bool strictMode = true)
    		: base(strictMode)
    	{
    	}

    	public override string validate(string value, string propName, object instance)
    	{
    		if (value == null)
    		{
    			return null;
    		}
    		if (_Utility._isNullOrEmptyString(value))
    		{
    			_processError<string>(value, propName, instance, (ErrorCode)ds.a(16), Array.Empty<object>());
    			return null;
    		}
    		if (_CoordinateValueExpressionBuilder._defaultBuilder._build(value) == null)
    		{
    			_processError<string>(value, propName, instance, (ErrorCode)ds.a(16), Array.Empty<object>());
    			return null;
    		}
    		return value;
    	}

    	public IJsonSchemaDescription _getJsonSchemaDescription() => new _JsonSchemaStringPatternDescription(dt.j("", 62598));
    }
}
