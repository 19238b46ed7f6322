// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.6.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
	public class _BinStepsValidator:_BaseValidator<System.Collections.Generic.List<double>>
	{
		public _BinStepsValidator(bool strictMode=true):base(strictMode)
		{
		}
		public override System.Collections.Generic.List<double> validate(System.Collections.Generic.List<double> steps,string propName,object instance)
		{
			if(steps==null||steps.Count==0)
			{
				return steps;
			}
			double previous=GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(steps,0);
			for(int index=1;index<steps.Count;index+=1)
			{
				if(GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(steps,index)<previous)
				{
					this._processError(steps,propName,instance,GrapeCity.DataVisualization.ErrorCode.NotInAscendingOrder);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice(steps,index--,1);
					continue;
				}
				previous=GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(steps,index);
			}
			return steps;
		}
	}
}
