/*
 * Top-level model view built from a definition. It answers the "dvModel" interface query with
 * itself and passes other names to the base view. Header and footer views are created only when
 * their option exists with a non-empty title; otherwise null is returned.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	internal class _DvModel : _BaseDvView<_HeaderView, _FooterView>, IFlexDvModel, IDvModel
	{
		public IControl control { get; private set; }

		public _DvModel(IDvDefinition model) : base((IDvDefinition)model)
		{
			this.control = null;
		}

		public override IQueryInterface queryInterface(string name)
		{
			if (name == "dvModel")
			{
				return this;
			}

			return base.queryInterface(name);
		}

		protected override _HeaderView _createHeaderView(IConfigOption option)
		{
			if (option.header != null && option.header.title != null && option.header.title.Length > 0)
			{
				return new _HeaderView(this, option.header);
			}

			return null;
		}

		protected override _FooterView _createFooterView(IConfigOption option)
		{
			if (option.footer != null && option.footer.title != null && option.footer.title.Length > 0)
			{
				return new _FooterView(this, option.footer);
			}

			return null;
		}
	}
}
