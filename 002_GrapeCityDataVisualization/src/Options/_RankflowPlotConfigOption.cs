/*
 * Plot configuration for a Rankflow chart that adds one nested rankflow layout option,
 * deserialized from an object into _RankflowOption or left null. queryInterface answers the
 * IRankflowPlotConfigOption name with this instance and passes every other name to the base class.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    using __Metadata = _RankflowOption;

    /// <summary>
    /// 表示 Rankflow 图配置。
    /// </summary>
    public class _RankflowPlotConfigOption : _PlotConfigOption,IRankflowPlotConfigOption
    {
        private IRankflowOption _rankflow;

        /// <summary>
        /// Rankflow 图的配置。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, IRankflowOption>(false)]
        [_JsonDeserializerConverter<_JsonObjectOptionConverter, __Metadata>(false)]
        public IRankflowOption rankflow { get => this._rankflow; set
            {
            if(this._rankflow != value) 
                this._rankflow = value;
            } }

        /// <summary>
        /// 构造一个 IRankflowPlotConfigOption 实例。
        /// </summary>
        /// <param name="option"></param>
        /// <param name="strictMode"></param>
        public _RankflowPlotConfigOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // The option starts null; only a rankflow object in the JSON or a later assignment
            // supplies one.
            this._rankflow = null;
            if(option.HasValue)
                _Deserializer.deserialize(this, option.Value, strictMode);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The comparison is an exact, case-sensitive string match; any other name, including
            // base interface names, falls through to the base queryInterface.
            if (name == "IRankflowPlotConfigOption")
                return this;
            return base.queryInterface(name);
        }
    }
}
