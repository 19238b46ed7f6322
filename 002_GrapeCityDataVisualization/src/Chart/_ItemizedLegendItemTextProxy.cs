/*
 * Supplies the text of a legend item to the formatting code: the empty token yields the item's
 * title, the format is the one given at construction, and queryInterface hands out this object for
 * its two interfaces.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {

    public class _ItemizedLegendItemTextProxy : ITokenProxy ,ITextFormatProxy
    {
        protected readonly ILegendItemDataModel _item;
        protected readonly IStringFormatting _stringFormatting;
        private readonly string _format;

        public _ItemizedLegendItemTextProxy(ILegendItemDataModel item,string format,IStringFormatting stringFormatting=null)
        {
            this._item=item;
            this._format=format;
            // Without given formatting, the default built-in builders are used with the plugin
            // collection from the item's legend definition.
            this._stringFormatting=stringFormatting!=null?stringFormatting:_BuildInStringFormatBuilderCollection
                                                                  ._defaultBuildInstringFormatBuilders()
                                                                  ._stringFormating(null,
                                                                                     item._getIItemizedLegendDataModel()
                                                                                           ._getDefinition()
                                                                                           ._pluginCollection);
        }
        /// <summary>
        /// Only the empty token has a value, the item's title wrapped with this formatting; a null
        /// token, any other token or a null title gives null.
        /// </summary>
        public virtual IValue getTokenValue(string token,string path,double? index=null)
        {
            if(token==null) return null;
            if(token=="")
            {
                string val=this._item._title();
                if(val!=null)
                {
                    return new _DataValueInfo((DataValueType)val,this._stringFormatting);
                }
            }
            return null;
        }

        /// <summary>
        /// The expression is ignored; every expression gets the format given at construction.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression){
            return this._format;
        }

        public string _getDefaultFormatType(){
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return this._stringFormatting;
        }

        /// <summary>
        /// The name must match exactly; any other name gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name){
            if(name=="ITokenProxy"
                ||name=="ITextFormatProxy")
            {
                return this;
            }
            return null;
        }

    }
}
