/*
 * Defines the top-level chart option, covering plots, config, data rows, transforms and render
 * method, as the IDvOption interface and its _DvOption class. Properties are filled by
 * JsonOption.to using the converters listed in each property's attributes, which map JSON arrays
 * or single objects to lists of option classes named by string. The transform setter is the only
 * one with logic: it sends every assigned list through _TransformOptionsValidator and stores the
 * result. As with the other option classes, the constructor passes no JSON to the base and applies
 * it itself.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.String;
    using GrapeCity.DataVisualization.Chart;
    
    public partial interface IDvOption : IOption
    {
        List<IPlotOption> plots { get; set; }
        IConfigOption config { get; set; }
        List<IDataOption> data { get; set; }
        List<ITransformOption> transform { get; set; }
        RenderMethod? renderMethod { get; set; }
    }
    
    public class _DvOption : _Option, IDvOption, IOption
    {
        private List<IPlotOption> _plots = null;
        
        /// <summary>
        /// Both a JSON array and a single JSON object are accepted, and the string argument gives
        /// the converter the option class name "_PlotOption".
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonArrayOptionArrayConverter), true,"_PlotOption")][_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), true,"_PlotOption")][_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]public  List<IPlotOption> plots {
            get
            {
                return this._plots;
            }
            set 
            {
                if(this._plots != value)
                    this._plots = value;
            }
        }

        private IConfigOption _config;
        
        /// <summary>
        /// Unlike the other properties, config's converters take false as their second argument,
        /// and only a JSON object or null is accepted.
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false,"_ConfigOption")][_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]public  IConfigOption config {
            get
            {
                return this._config;
            }
            set 
            {
                if(this._config != value)
                    this._config = value;
            }
        }

        private List<IDataOption> _data = null;
        
        [_JsonDeserializerConverterAttribute(typeof(_JsonArrayOptionArrayConverter), true,"_DataOption")][_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), true,"_DataOption")][_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]public  List<IDataOption> data {
            get
            {
                return this._data;
            }
            set 
            {
                if(this._data != value)
                    this._data = value;
            }
        }

        private List<ITransformOption> _transform = null;
        
        [Validator(typeof(_TransformOptionsValidator), true)][_JsonDeserializerConverterAttribute(typeof(_JsonArrayTransformOptionArrayConverter), true)][_JsonDeserializerConverterAttribute(typeof(_JsonObjectTransformOptionArrayConverter), true)][_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]public  List<ITransformOption> transform {
            get
            {
                return this._transform;
            }
            set 
            {
                // The validator may replace the list, so the returned value, not the assigned one,
                // is what gets stored; a path built from _ModuleIdentifier.Default and "transform"
                // is passed along with this object.
                value = new _TransformOptionsValidator(true).validate(value,_ModuleIdentifier.@Default + "transform",this);

                if(this._transform != value)
                    this._transform = value;
            }
        }

        /// <summary>
        /// Nullable, so an absent render method stays null rather than taking the enum's first
        /// value.
        /// </summary>
        private RenderMethod? _renderMethod = default(RenderMethod?);
        
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(RenderMethod))][_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(RenderMethod))][_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]public  RenderMethod? renderMethod {
            get
            {
                return this._renderMethod;
            }
            set 
            {
                if(this._renderMethod != value)
                    this._renderMethod = value;
            }
        }

        public _DvOption(JsonElement? option = default, bool? strictMode = default) : base(default(JsonElement?), strictMode)
        {
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
