/*
 * Describes a trendline overlay tagged "fourier", with an order, an optional period and an
 * optional forecast, built on _TrendlineOverlayOption. The constructor fixes the type tag and sets
 * the defaults of order 1, no period and no forecast. It then reads the optional JSON so that
 * parsed values override those defaults. Order and period pass through integer validators on every
 * assignment, and their results are stored.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
   
   public class  _FourierTrendlineOverlayOption:_TrendlineOverlayOption,IFourierTrendlineOverlayOption
{
    private Int32 MY_order;
    private Nullable<Int32> MY_period;
    private ITrendlineForecastOption MY_forecast;
    
    public  _FourierTrendlineOverlayOption(Nullable<JsonElement> option = default(Nullable<JsonElement>),Nullable<Boolean> strictMode = default(Nullable<Boolean>)): base(default(Nullable<JsonElement> ),strictMode){
        this.__type="fourier";
        this.MY_forecast=null;
        this.MY_order=1;
        this.MY_period=default(Nullable<Int32>);
        if(option.HasValue) _JsonOptionReader.read( this,option,strictMode );

    }
    [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
    public override String type{
        get{return this.__type;}
        // The setter discards its value, so neither a "type" key in JSON nor a caller can change
        // the tag set in the constructor.
        set{}
    }
    [_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),false,"_TrendlineForecastOption")]
    public ITrendlineForecastOption forecast{
        get{
            return this.MY_forecast;
        }
        set{
                if(this.MY_forecast!=value)
            {
                this.MY_forecast=value;
            }
        }
    }
    [_JsonDeserializerConverter(typeof(_JsonIntegerConverter),true)]
    [Validator(typeof(_IntegerValidator),false,null,1,6,true)]
    public Int32 order{
        get{
            return this.MY_order;
        }
        // The validator is built with the arguments 1 and 6, matching the attribute above; its
        // result replaces value before the comparison, so the stored order is whatever it returns.
        set{value=new _IntegerValidator(false , default(Nullable<Int32> )  , 1 , 6, true).validate( value,"order" ,this);
                if(this.MY_order!=value)
            this.MY_order=value;}
    }

    [_JsonDeserializerConverter(typeof(_JsonIntegerConverter),true)]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
    [Validator(typeof(_IntegerOrNullValidator),true)]
    public Nullable<Int32> period{
        get{
            return this.MY_period;
        }
        // A JSON null has its own converter and leaves the period unset, as in the constructor;
        // any value still goes through _IntegerOrNullValidator, built with no bounds arguments
        // set.
        set{value=new _IntegerOrNullValidator(true , default(Nullable<Int32> ),default(Nullable<Int32> ),default(Nullable<Int32> ), false).validate( value,"period" ,this);
                if(this.MY_period!=value)
            this.MY_period=value;}
    }
}

}
