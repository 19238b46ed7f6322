/*
 * Exposes a JSON schema description for an object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //这个为了给wpf文档、vs菜单产生内容提示而制作的
    public interface IWithJsonSchemaDescription
    {
        IJsonSchemaDescription _getJsonSchemaDescription();
    }
}
