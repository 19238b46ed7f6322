/*
 * Declares an agent with a string type, a filter over IQueryInterface objects, and a hook that
 * receives the IOverlayItemView it is attached to.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAttachmentAgent
    {
        /// <summary>
        /// 用于标识agent的类型
        /// </summary>
        string _type();

        /// <summary>
        /// 用于判断IQueryInterface的接口参数能否使用此agent
        /// </summary>
        bool _filter(IQueryInterface obj);

        void _onAttached(IOverlayItemView overlayItemView);
    }
}
