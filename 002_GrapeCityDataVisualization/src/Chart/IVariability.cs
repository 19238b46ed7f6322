namespace GrapeCity.DataVisualization.Chart
{
    //errorbars 基类 
    public interface IVariability
    {
        double plus { get; }

        double minus { get; }

        //优先级: field > global config
        double? join { get; set; }

        /// <summary>
        /// The setters take nullable values, while the getters return plain doubles.
        /// </summary>
        void setPlus(double? value);
        void setMinus(double? value);
    }
}
