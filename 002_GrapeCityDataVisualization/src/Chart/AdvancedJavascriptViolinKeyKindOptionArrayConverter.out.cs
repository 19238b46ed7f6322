// Copies kept out of the build, moved unchanged from AdvancedJavascriptViolinKeyKindOptionArrayConverter.cs: the built copies stand in other files.
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// A rotatable annotation stores its angles after scaling them. Each layout resets or creates
    /// matrix transform info, _updateMatrix then supplies the matrix, and _render draws only once a
    /// matrix is set, so the calls must come in that order.
    /// </summary>
    public abstract class _RotatableAnnotation : _Annotation<IMatrixTransformInfo>, IRotatableAnnotation
    {
    	private double? _rotate;
    	private double? _relativeRotate;
    	protected IMatrix _matrix;

    	/// <summary>
    	/// The angle goes through the rotate setter, so the same scaling and null/NaN handling
    	/// apply as for later assignments.
    	/// </summary>
    	public _RotatableAnnotation(double? rotateAngle = null) => rotate = rotateAngle;

    	/// <summary>
    	/// Gives null when _transformInfo is not matrix transform info.
    	/// </summary>
    	public IMatrixTransformInfo _getMatrixTransformInfo() => (object)_transformInfo as IMatrixTransformInfo;

    	/// <summary>
    	/// Null clears the value and NaN is ignored, leaving the previous value. Any other value is
    	/// multiplied by π and divided by the constant from ds.a(79), so the getter does not return
    	/// the number that was set.
    	/// </summary>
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
    		// Existing info is reset and the old matrix dropped, so a matrix from an earlier
    		// layout is not drawn. Without info, the virtual factory creates it.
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
    		// Nothing is drawn until _updateMatrix has supplied a matrix.
    		if (_matrix != null)
    		{
    			base._render(render, context);
    		}
    	}

    	/// <summary>
    	/// Subclasses may override this to supply their own matrix transform info.
    	/// </summary>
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

    	/// <summary>
    	/// Null passes without error. An empty string, or text the coordinate expression builder
    	/// cannot parse, is reported through _processError and gives null; valid text is returned
    	/// unchanged.
    	/// </summary>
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

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds rotation, two skews and two scales. init restores the same starting values as the
    /// field initialisers, and lerp blends every component between two infos at t.
    /// </summary>
    public class _MatrixTransformInfo : IMatrixTransformInfo
	{
		private double _rotation;
		private double _skewX;
		private double _skewY;
		private double _scaleX = ds.d(1);
		private double _scaleY = ds.d(1);

		public _MatrixTransformInfo() { }

		public virtual void init()
		{
			_rotation = ds.d(0);
			_skewX = ds.d(0);
			_skewY = ds.d(0);
			_scaleX = ds.d(1);
			_scaleY = ds.d(1);
		}

		/// <summary>
		/// The argument must be matrix transform info, otherwise the cast gives null and the first
		/// read throws.
		/// </summary>
		public virtual void assign(ITransformInfo info)
		{
			IMatrixTransformInfo source = (object)info as IMatrixTransformInfo;
			_rotation = source._getRotation();
			_scaleX = source._getScaleX();
			_scaleY = source._getScaleY();
			_skewX = source._getSkewX();
			_skewY = source._getSkewY();
		}

		public virtual void lerp(ITransformInfo start, ITransformInfo end, double t)
		{
			IMatrixTransformInfo from = (object)start as IMatrixTransformInfo;
			IMatrixTransformInfo to = (object)end as IMatrixTransformInfo;
			_rotation = Utils.lerp(from._getRotation(), to._getRotation(), t);
			_scaleX = Utils.lerp(from._getScaleX(), to._getScaleX(), t);
			_scaleY = Utils.lerp(from._getScaleY(), to._getScaleY(), t);
			_skewX = Utils.lerp(from._getSkewX(), to._getSkewX(), t);
			_skewY = Utils.lerp(from._getSkewY(), to._getSkewY(), t);
		}

		public virtual bool equalsWith(ITransformInfo other)
		{
			if (other is IMatrixTransformInfo)
			{
				IMatrixTransformInfo matrixInfo = (object)other as IMatrixTransformInfo;
				// All five components are compared with exact double equality, so tiny rounding
				// differences count as different; non-matrix info always takes the second result.
				if (_rotation == matrixInfo._getRotation()
					&& _skewX == matrixInfo._getSkewX()
					&& _skewY == matrixInfo._getSkewY()
					&& _scaleX == matrixInfo._getScaleX()
					&& _scaleY == matrixInfo._getScaleY())
				{
					return ds.@a(1) != 0;
				}
			}
			return ds.@a(0) != 0;
		}

		public double _getRotation() => _rotation;

		public void _setRotation(double value) => _rotation = value;

		public double _getScaleX() => _scaleX;

		public void _setScaleX(double value) => _scaleX = value;

		public double _getScaleY() => _scaleY;

		public void _setScaleY(double value) => _scaleY = value;

		public double _getSkewX() => _skewX;

		public double _getSkewY() => _skewY;

		/// <summary>
		/// The copy gets all five values through assign and shares no state with this instance,
		/// since they are plain doubles.
		/// </summary>
		public virtual ITransformInfo clone()
		{
			_MatrixTransformInfo copy = new _MatrixTransformInfo();
			copy.assign(this);

			return copy;
		}
    }
}
