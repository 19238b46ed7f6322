namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// For (3, 4): the magnitude is 5, the dot product with (1, 0) is 3, the cross product with (6,
    /// 8) is 0 because they are parallel, and reversing gives (4, 3).
    /// </summary>
    public interface IVector2d
    {
        /// <summary>
        /// Only getters are declared for the two components.
        /// </summary>
        double _x { get; }
        double _y { get; }

        /// <summary>
        /// 向量的长度
        /// </summary>
        double _magnitude();

        /// <summary>
        /// 向量相加
        /// </summary>
        IVector2d _add(IVector2d v);

        /// <summary>
        /// 向量相减
        /// </summary>
        IVector2d _sub(IVector2d v);

        /// <summary>
        /// 向量乘标量
        /// </summary>
        IVector2d _scalar(double n);

        /// <summary>
        /// 点积
        /// </summary>
        double _dot(IVector2d v);

        /// <summary>
        /// 叉积；0-平行
        /// </summary>
        double _cross(IVector2d v);

        /// <summary>
        /// 单位向量
        /// </summary>
        IVector2d _normalize(double? magnitude = null);

        /// <summary>
        /// x,y分量反过来
        /// </summary>
        IVector2d _reverse();

        /// <summary>
        /// 垂直向量
        /// </summary>
        /// <param name="isLeftHand">左手边还是右手边的垂直向量</param>
        IVector2d _perpendicular(bool? isLeftHand = null);

        /// <summary>
        /// 夹角 in degree
        /// </summary>
        double _angle(IVector2d v);
    }
}
