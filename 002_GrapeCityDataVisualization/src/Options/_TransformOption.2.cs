namespace GrapeCity.DataVisualization.Options
{
	using System.Collections.Generic;
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using System;

	/// <summary>
	/// Base for transform options. It keeps a list of names that is validated on every set, and
	/// leaves type to each subclass.
	/// </summary>
	public abstract class _TransformOption : _Option, ITransformOption
	{
		protected List<string> ___names;
		[Validator(typeof(_StringArrayValidator), true, true)]
		[_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true, true)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true)]
		public virtual List<string> names
		{
			get
			{
				return this.___names;
			}
			set
			{
				// The validated list is stored, not the one the caller passed. On the JSON side,
				// this property lists array, null and string converters.
				value = new _StringArrayValidator(true, true, false, true, true, default(double?)).validate(value, nameof(this.names), this);

				if (this.___names != value)
				{
					this.___names = value;
				}
			}
		}

		public abstract TransformType type { get; }
		public _TransformOption(Nullable<JsonElement> option = null, Nullable<Boolean> strictMode = null) : base(null, strictMode)
		{
			this.___names = null;

			// This runs inside the base constructor, before any subclass constructor body. A field
			// that a subclass assigns in its own body therefore replaces what the JSON set.
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
