/*
 * Acts as both the overlay detail-key plugin and the policy it builds: building a policy returns
 * the same instance. The policy checks whether a detail value's key matches any key in a
 * configured list. The constructor sets the name, priority and type once, and their setters are
 * private.
 */
using CompatibleString = dq;
using CompatibleUtilities = dp;
namespace GrapeCity.DataVisualization.Chart{using System.Text;using System.Collections.Generic;using GrapeCity.DataVisualization.Options;public class CompatibleOverlayDetailKeyPlugin:IOverlayDetailKeyPolicyBuilder,IQueryInterface,IOverlayDetailKeyPolicy,IPlugin{
        private string _name;public string name{get{return this._name;}private set{this._name=value;}}public CompatibleOverlayDetailKeyPlugin(){name=CompatibleString.j("",63031);priority=CompatibleUtilities.d(0);type=CompatibleString.j("",58686);}private double _priority;public double priority{get{return this._priority;}private set{this._priority=value;}}
private string _type;public string type{get{return this._type;}private set{this._type=value;}}
public IOverlayDetailKeyPolicy _buildOverlayDetailKeyPolicy(){return this;}
/// <summary>
/// A null key list means no filter, so everything matches. Otherwise a null detail value never
/// matches, and an empty list matches nothing.
/// </summary>
public bool _containsDetailKey(List<DataValueType> detailKeyCollection,IDetailValue detailValue){if(detailKeyCollection==null){return true;}if(detailValue==null){return false;}
// For each configured key, tries config-data equality first, then a string match for a null config
// key, then compares against the detail key converted to text and back.
foreach(DataValueType configKey in detailKeyCollection){if(_OptionUtility._isDataEqualsConfigData(detailValue._key(),configKey)){return true;}DataValueType detailKey=detailValue._key();if(configKey==null){if(_DataValueTypeUtility._isString(detailKey)){if(_DataValueTypeUtility._toString(detailKey)=="Group/Child member (path)"){return true;}}}if(detailKey!=null){if(_DataValueTypeUtility._equalsWith(configKey,_DataValueTypeUtility._toDataValueTypeOrNull(_DataValueTypeUtility._toSystemString(detailKey)))){return true;}}}return false;}
        /// <summary>
        /// Returns this instance for the listed interface names and null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name){if(name=="IOverlayDetailKey"||name=="IOverlayDetailKey"||name=="OverlayDetailKeyPolicyPlugin"){return this;}return null;}}}
