using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options 
{
public  class _EncodingOption: _Option,IEncodingOption
{
string 
_field=null;
/// <summary>
/// 数据字段名称，编码字段，从数据中获取哪一项用作视觉通道值。
///  The corresponding field name of the data item in data model.
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
[_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
public string field
{get{return this._field;}

set{
    if( this._field!= value)
    {
        this._field = value;
    }
}
}

string 
_label=null;
/// <summary>
/// 数据字段标签，编码字段，当设为 `auto` 时，启用自动获取。
///  The corresponding label of the data item in data model. `auto` for fields is avaiable with CSV file and inline data.
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
[_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
public string label
{get{return this._label;}

set{
    if( this._label!= value)
    {
        this._label = value;
    }
}
}

public _EncodingOption(JsonElement? option=null,bool? strictMode=null): base(null,strictMode){

    {
        if(option.HasValue)
        {
            JsonOption.to(this, option, strictMode);

        }
    }
}

}

}
