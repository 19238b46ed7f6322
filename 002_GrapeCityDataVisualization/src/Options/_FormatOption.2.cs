/*
 * Holds a format type string and a value string that start as null, can be filled from optional
 * JSON after those defaults are set, and can produce a copy of itself through clone.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
   
   public class  _FormatOption:_Option,IFormatOption,ICloneable<IFormatOption>
{
    private String MY_type;
    private String MY_value;
    
    public  _FormatOption(Nullable<JsonElement> option = default(Nullable<JsonElement>),Nullable<Boolean> strictMode = default(Nullable<Boolean>)): base(default(Nullable<JsonElement> ),strictMode){
        MY_type=null;
        MY_value=null;
        if(option.HasValue) _JsonOptionReader.read( this,option,strictMode );
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
    public String type{
        get{return this.MY_type;}
        set{if(!(this.MY_type!=null&&this.MY_type==value)) this.MY_type=value;}
    }
    [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
    public String value{
        get{return this.MY_value;}
        set{if(!(value!=null&&this.MY_value==value)) this.MY_value=value;}
    }
    public IFormatOption clone(){
        // The copy is built without JSON, so no read happens; it gets this object's strict mode
        // and source option before the two strings are copied over.
        var copy = new _FormatOption(default(Nullable<JsonElement> ),this._strictMode);
        copy._setOption(option());
        copy.type=this.type;
        copy.value=this.value;
        return copy;

    }
}

}
