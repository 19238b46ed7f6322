namespace GrapeCity.DataVisualization.Chart
{
    public partial class _BinDataFieldDefinition : _DataFieldDefinition, IBinDataFieldDefinition
    {
        public IBinDataField binDataField()
        {
            return _dataField as IBinDataField;
        }
    }
}
