using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 反序列化上下文
	/// </summary>
	public class _JsonDeserializerContext : IJsonDeserializerContext
	{
		/// <summary>
		/// 严格模式
		/// </summary>
		public bool? _strictMode { get; private set; }

		/// <summary>
		/// 是否忽略
		/// </summary>
		public bool _isIgnored { get; set; }

		public _JsonDeserializerContext(
			bool? strictMode = null)
		{
			this._strictMode = strictMode;
			this._isIgnored = false;
		}
	}
}
