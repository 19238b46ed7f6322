namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// geojson 对象类型
    /// resources：https://developer.mapquest.com/documentation/common/tags/dd_type/ and https://tools.ietf.org/html/rfc7946#section-3.1.1
    /// </summary>
    public enum GeoType
    {
        /// <summary>
        /// 单点
        /// </summary>
        Point = 0,
        /// <summary>
        /// 多点
        /// </summary>
        MultiPoint = 1,
        /// <summary>
        /// LineString through GeometryCollection are the remaining GeoJSON geometry types. They are
        /// numbered 2 to 6, between the point kinds and the feature kinds.
        /// </summary>
        LineString = 2,
        MultiLineString = 3,
        Polygon = 4,
        MultiPolygon = 5,
        GeometryCollection = 6,
        /// <summary>
        /// 要素：坐标类型+点属性类型（比较灵活）
        /// </summary>
        Feature = 7,
        /// <summary>
        /// 集合：多个要素集合类型
        /// </summary>
        FeatureCollection = 8,
    }
}
