/*
 * Names a converter type and the constructor arguments to build it with, and may appear several
 * times on one property. A null argument array is stored as empty, so readers can take its Length
 * without a null check.
 */
using System;
using System.Text.Json;
using static GrapeCity.DataVisualization.Chart._JsExtension;
using static GrapeCity.DataVisualization.Chart._Utility;

namespace GrapeCity.DataVisualization.Chart
{
	[AttributeUsage(System.AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
	public class _JsonDeserializerConverterAttribute : System.Attribute
	{
		/// <summary>
		/// 转换类
		/// </summary>
		public System.Type ConverterType { get; private set; }

		/// <summary>
		/// 转换类的参数
		/// </summary>
		public object[] ConverterArguments { get; private set; }

		public _JsonDeserializerConverterAttribute(System.Type converterType, params object[] converterArguments)
		{
			this.ConverterType = converterType;
			this.ConverterArguments = converterArguments == null ? new object[0] : converterArguments;
		}
	}
}
