/*
 * A view model that starts with no control attached and answers the "flexDvModel" interface name
 * with itself, passing any other name to the base view.
 */
namespace GrapeCity.DataVisualization.Chart { 

	class _FlexDvModel:_DvView,IFlexDvModel {
		/// <summary>
		/// Only this class can set it.
		/// </summary>
		IControl _control;public IControl control {
			get {
				return _control;
			}
			private set {
				_control=value;
			}
		}

		public _FlexDvModel(IDvDefinition definition,IHeaderViewBuilderCallback headerViewBuilderCallback,IFooterViewBuilderCallback footerViewBuilderCallback) : base(definition,headerViewBuilderCallback,footerViewBuilderCallback) {
			control=null;
		}

		public override IQueryInterface queryInterface(string name) {
			return name=="flexDvModel"?this:base.queryInterface(name);
		}
	}
}
