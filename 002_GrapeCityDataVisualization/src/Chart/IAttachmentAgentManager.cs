/*
 * Declares a lookup that returns an attachment agent for a type string and an IQueryInterface
 * object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAttachmentAgentManager
    {
        IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj);
    }
}
