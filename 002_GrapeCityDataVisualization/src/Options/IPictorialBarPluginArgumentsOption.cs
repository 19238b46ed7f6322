namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// pictorial bar plugin argument.
    /// </summary>
    public interface IPictorialBarPluginArgumentsOption : IOption
    {
        /// <summary>
        /// icon shape. see OCL.
        /// </summary>
        string symbolShape { get; set; } // 'circle # triangle up# triangle left# triangle down# diamond # square # star # plus # telephone'

        /// <summary>
        /// icon size.should have two parts. height,width.
        /// </summary>
        System.Collections.Generic.List<IValueOption> symbolSize { get; set; }

        /// <summary>
        /// Whether sever symbols can be arranged, the default is false.
        /// </summary>
        bool symbolRepeat { get; set; }   

        /// <summary>
        /// symbols between gap. this option is valid only if symbolRepeat option is set as true.
        /// </summary>
        System.Nullable<double> symbolMargin { get; set; } 

        /// <summary>
        /// symbols' rotate angle.
        /// </summary>
        System.Nullable<double> symbolRotate { get; set; }
    }
}
