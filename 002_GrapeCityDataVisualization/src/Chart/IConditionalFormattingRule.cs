/*
 * A formatting rule with its option, evaluated against a view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IConditionalFormattingRule
    {
        GrapeCity.DataVisualization.Options.IRuleOption _option { get; }

        void _evaluate(IView context);
    }
}
