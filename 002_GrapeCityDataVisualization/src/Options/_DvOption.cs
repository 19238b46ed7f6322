using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options 
{
public  class _DvOption: _Option,IDvOption
{
List<IPlotOption> 
_plots=null;
/// <summary>
/// 图表所有绘图选项数组，数组中的每个绘图选项定义了如何对一个数据集执行数据-图形转换操作。
///  The array of plot options for the plot. Each option in the array defines how the data set is converted into graphic elements.
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter),true,"_PlotOption")]
[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter),true,"_PlotOption")]
public List<IPlotOption> plots
{get{return this._plots;}

set{
    if( this._plots!= value)
    {
        this._plots = value;
    }
}
}

IConfigOption 
_config=null;
/// <summary>
/// 配置选项
/// Configuration options
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),false,"_ConfigOption")]
public IConfigOption config
{get{return this._config;}

set{
    if( this._config!= value)
    {
        this._config = value;
    }
}
}

List<IDataOption> 
_data=null;
/// <summary>
/// 数据源选项，定义了图表中所使用的数据集，支持雪花数据模型（Snowflake Data Model）以及运行时数据转换（Runtime Transformations）等操作。
///  The source options that define the dataset used in the plot. Snowflake data modelling and runtime transformations are supported.
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter),true,"_DataOption")]
[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter),true,"_DataOption")]
public List<IDataOption> data
{get{return this._data;}

set{
    if( this._data!= value)
    {
        this._data = value;
    }
}
}

List<ITransformOption> 
_transform=null;
/// <summary>
/// 数据转换选项数组，数组中的每个数据转换选项定义了如何对图表数据集进行一种数据处理操作（筛选、排序、分组聚合等）。
///  The array of transform options for this data option. Each option in the array defines how a data transformation performed upon the datasets.
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonArrayTransformOptionArrayConverter),true)]
[_JsonDeserializerConverter(typeof(_JsonObjectTransformOptionArrayConverter),true)]
[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
[Validator(typeof(_TransformOptionsValidator),true)]
public List<ITransformOption> transform
{get{return this._transform;}

set{
    value=new _TransformOptionsValidator(true).validate(value,"", this);
    if( this._transform!= value)
    {
        this._transform = value;
    }
}
}

RenderMethod? 
_renderMethod=null;
/// <summary>
/// 渲渲染方式。禁用时，为图表中全部绘图对象渲染出一个元素；开启它，在交互时重绘参与交互绘图对象，将其渲染至额外的画布，并在不渲染元素的绘图对象前绘制。
///  Method to draw the plot, Set this when you want to render other than tooltip with different method, such as `canvas`.
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),true,typeof(RenderMethod))]
[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),true,typeof(RenderMethod))]
public RenderMethod? renderMethod
{get{return this._renderMethod;}

set{
    if( this._renderMethod!= value)
    {
        this._renderMethod = value;
    }
}
}

public _DvOption(JsonElement? option=null,bool? strictMode=null): base(null,strictMode){

    {
        if(option.HasValue)
        {
            _JsonDeserializer.create<_DvOption>().deserializeOption(this, option, strictMode);

        }
    }
}

}

}
