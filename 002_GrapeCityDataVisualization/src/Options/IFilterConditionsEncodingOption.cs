/*
 * A filter made of a list of nested filters, each one an IFilterEncodingOption.
 */
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options
{
    public interface IFilterConditionsEncodingOption: IFilterEncodingOption
    {
        //数组 其中每一项都为{ operate: '', filterValue: ''}
        List<IFilterEncodingOption> conditions { get; set; }
    }
}
