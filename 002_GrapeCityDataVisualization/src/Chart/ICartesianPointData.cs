/*
 * Data of one Cartesian point: its owning group and its y value, detail value, x value and
 * expanded y values.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPointData : IPointData
    {
        /// <summary>
        /// Gives the owning group, so a point can reach group-level dimensions and encodings.
        /// </summary>
        ICartesianGroupData _getCartesianGroupData();
        /// <summary>
        /// 根据左侧坐标轴编码配置获取的Y方向值
        /// </summary>
        double? _value();
        /// <summary>
        ///  明细编码获取的值
        /// </summary>
        IDetailValue _detailValue();
        ///// <summary>
        /////  X轴的值
        ///// </summary>
        IDimensionValue _xValue();
        ///// <summary>
        /////  堆叠或分组簇状编码展开后的值,此处为多个,GroupIndex不同的编码index是相同的
        ///// </summary>
        List<IDimensionValue> _yValues();
    }
}
