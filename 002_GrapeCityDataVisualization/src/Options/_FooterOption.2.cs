/*
 * Holds title, size, padding, alignment and style settings read from an optional JSON element. The
 * constructor first gives every field its default and only then hands the element to
 * _JsonOptionReader, which fills the properties using the converter attributes on each one. Width,
 * height and maxHeight run each incoming value through a validator and store its result. The other
 * setters store the value they receive whenever it differs from the current one.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
   
    public class  _FooterOption:_Option,IFooterOption
    {
        /// <summary>
        /// Null in these backing fields means not set; the two alignment fields are enums, so they
        /// always hold a value, with Left and Top as defaults.
        /// </summary>
        private String MY_title;
        private IValueOption MY_width;
        private IValueOption MY_height;
        private IValueOption MY_maxHeight;
        private IPaddingOption MY_padding;
        private HAlign MY_hAlign;
        private VAlign MY_vAlign;
        private IStyleOption MY_style;
        private ITextStyleOption MY_textStyle;
        
        /// <summary>
        /// No JSON is passed to the base constructor because a base constructor runs before this
        /// body, so anything it read would be overwritten by the defaults assigned below;
        /// strictMode is still forwarded to the base and also passed to the reader.
        /// </summary>
        public  _FooterOption(Nullable<JsonElement> option = default(Nullable<JsonElement>),Nullable<Boolean> strictMode = default(Nullable<Boolean>)): base(default(Nullable<JsonElement> ),strictMode){
            MY_title=null;
            MY_width=null;
            MY_height=null;
            MY_maxHeight=null;
            MY_padding=null;
            MY_hAlign=HAlign.Left;
            MY_vAlign=VAlign.Top;
            MY_style=null;
            MY_textStyle=null;
            // With no element, which is the default argument, the object keeps the defaults above;
            // with one, the reader assigns the JSON properties on top of them.
            if(option.HasValue) _JsonOptionReader.read( this,option,strictMode );

        }

        /// <summary>
        /// From JSON the title accepts only an explicit null or a string.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
        public String title{
            get{return this.MY_title;}
            set{if(this.MY_title!=value) this.MY_title=value;}
        }

        /// <summary>
        /// Width lists auto-capable converters and an auto-capable validator; height and maxHeight
        /// use a validator without the Auto part that is built with the extra arguments 0 and 1.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonStringWithAutoPixelPercentageValueOptionConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectWithAutoValueOptionConverter),false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageAutoValidator),false)]
        public IValueOption width{ 
            get{
                return this.MY_width;
            }
            set{
                // The validated result replaces value before the comparison, so what gets stored
                // is whatever the validator returns; the property name and this owner are handed
                // to it along with the value.
                value=new _ValueOptionWithPixelPercentageAutoValidator(false ).validate( value,"width" ,this);
                    if(this.MY_width!=value)
                {
                    this.MY_width=value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter),false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator),false,0,1)]
        public IValueOption height{ 
            get{
                return this.MY_height;
            }
            set{
                // Built with the same validator type and arguments as maxHeight; only the property
                // name passed differs.
                value=new _ValueOptionWithPixelPercentageValidator(false , 0 , 1 , false, false, false).validate( value,"height" ,this);
                    if(this.MY_height!=value)
                {
                    this.MY_height=value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter),false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator),false,0,1)]
        public IValueOption maxHeight{ 
            get{
                return this.MY_maxHeight;
            }
            set{
                value=new _ValueOptionWithPixelPercentageValidator(false , 0 , 1 , false, false, false).validate( value,"maxHeight" ,this);
                    if(this.MY_maxHeight!=value)
                {
                    this.MY_maxHeight=value;
                }
            }
        }

        /// <summary>
        /// Padding has no validator: a number, string or object from JSON becomes an IPaddingOption
        /// through these converters, and the setter stores it unchanged.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),new Object[]{false,"_PaddingOption",true})]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter),false)]
        public IPaddingOption padding{ 
            get{
                return MY_padding;
            }
            set{
                    if(this.MY_padding!=value)
                {
                    this.MY_padding=value;
                }
            }
        }

        /// <summary>
        /// Both enum properties accept either a number or a name in JSON, and no null converter is
        /// listed for them.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),new Object[]{true,typeof(HAlign)})]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),new Object[]{true,typeof(HAlign)})]
        public HAlign hAlign{ 
            get{
                return MY_hAlign;
            }
            set{
                    if(this.MY_hAlign!=value)
                {
                    this.MY_hAlign=value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),new Object[]{true,typeof(VAlign)})]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),new Object[]{true,typeof(VAlign)})]
        public VAlign vAlign{ 
            get{
                return MY_vAlign;
            }
            set{
                    if(this.MY_vAlign!=value)
                {
                    this.MY_vAlign=value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter),true)]
        public IStyleOption style{ 
            get{
                return this.MY_style;
            }
            set{
                    if(this.MY_style!=value)
                {
                    this.MY_style=value;
                }
            }
        }

        /// <summary>
        /// An object in JSON is converted as a _TextStyleOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),false,"_TextStyleOption")]
        public ITextStyleOption textStyle{ 
            get{
                return this.MY_textStyle;
            }
            set{
                    if(this.MY_textStyle!=value)
                {
                    this.MY_textStyle=value;
                }
            }
        }
    }
}
