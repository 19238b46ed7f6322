/*
 * Holds the settings of an ellipse annotation overlay: a width and height that both start at 30
 * and pass through a number validator on every assignment, an optional rotation angle, and a type
 * string. The constructor stamps the type, then, only when a JSON element is given, lets
 * JsonOption.to fill the properties from it.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options 
{
public  class _EllipseOverlayOption: _AnnotationOverlayOption,IEllipseOverlayOption
{
protected double _width=30d;
/// <summary>
/// 椭圆的水平轴长度（像素数量）
///  Length of Ellipse&apos;s horizontal axis (Number of px)
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonNumberConverter),true)]
[Validator(typeof(_NumberValidator),false,0,null,true)]
public double width
{get{return this._width;}

set{
    // The validator's return value, not the raw input, is what gets compared and stored; height
    // repeats this pattern.
    value=new _NumberValidator(true,0d,null,false,true).validate(value,"", this);
    if( this._width!= value)
    {
        this._width = value;
    }
}
}

protected double _height=30d;
[_JsonDeserializerConverter(typeof(_JsonNumberConverter),true)]
[Validator(typeof(_NumberValidator),false,0,null,true)]
/// <summary>
/// 椭圆的垂直轴长度（像素数量）
///  Length of Ellipse&apos;s vertical axis (Number of px)
/// </summary>
public double height
{get{return this._height;}

set{
    value=new _NumberValidator(true,0d,null,false,true).validate(value,"", this);
    if( this._height!= value)
    {
        this._height = value;
    }
}
}

protected double? _angle=null;
/// <summary>
/// 椭圆的旋转角度
///  Ellipse&apos;s rotation angle
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
[_JsonDeserializerConverter(typeof(_JsonNumberConverter),true)]
public double? angle
{get{return this._angle;}

set{
    if( this._angle!= value)
    {
        this._angle = value;
    }
}
}

/// <summary>
/// 椭圆的类型
///  Ellipse&apos;s type
/// </summary>
[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
public override string type{ 
get{
return this.__type;
}
// Assignments are discarded, so type keeps reading whatever __type holds, as set by the
// constructor.
set{
}
}
public _EllipseOverlayOption(JsonElement? option=null,bool? strictMode=null): base(null,strictMode){
// Written before any JSON is applied to the properties.
this.__type="annotation.ellipse";

    {
        if(option.HasValue)
        {
            JsonOption.to(this, option, strictMode);

        }
    }
}

}

}
