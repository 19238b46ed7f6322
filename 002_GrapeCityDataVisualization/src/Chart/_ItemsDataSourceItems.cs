/*
 * Pairs one item with each index where it occurs. The constructor records the first index, and add
 * appends later ones in call order, keeping duplicates.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    internal class _ItemsDataSourceItems<u>
    {
        public u item{ get; private set; }
        public List<int> indexes { get; private set; }
        public _ItemsDataSourceItems(u item,int index)
        {
            this.item = item;
            this.indexes = new List<int>(){ index };
        }
        public void add(int index)
        {
            indexes.push(index);
        }
    }
}
