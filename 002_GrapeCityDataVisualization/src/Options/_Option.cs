/*
 * Static helpers on _Option build and fill options from JSON. Both fromJson overloads lead to the
 * context form, which first stores the raw JSON on the option and then deserializes into it.
 * createOption creates an option by its type name through reflection and then fills it the same
 * way.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public partial class _Option : IOption
    {
        #region public method

        public static T fromJson<T>(T option, JsonElement? json, bool? strictMode) where T : IOption
        {
            return _Option.fromJson<T>(option, json, new _JsonDeserializerContext(strictMode));
        }

        /// <summary>
        /// With no JSON the option is returned as is. The cast assumes every IOption passed here
        /// derives from _Option.
        /// </summary>
        public static T fromJson<T>(T option, JsonElement? json, IJsonDeserializerContext context) where T : IOption
        {
            if (!json.HasValue)
            {
                return option;
            }
            (option as _Option)._setOption(json);
            return _JsonDeserialize.deserialize<T>(option, json.Value, context);
        }

        /// <summary>
        /// typeName must be a full type name in the assembly that defines IOption. The type needs a
        /// two-argument constructor: its first argument is left null, meaning no JSON, and the
        /// second is the context's strict mode.
        /// </summary>
        public static T createOption<T>(string typeName, JsonElement? json, IJsonDeserializerContext context) where T : IOption
        {
            var fullName = "" + typeName;
            var type = typeof(IOption).Assembly.GetType(fullName);
            var args = new object[2];
            args[1] = context._strictMode;
            var option = (IOption)Activator.CreateInstance(type, args);
            if (json.HasValue)
            {
                (option as _Option)._setOption(json);
                option = _Option.fromJson<IOption>(option, json.Value, context);
            }
            return (T)option;
        }

        #endregion
    }
}
