namespace RalroNo.Plugins.SC4
{
	/// <summary>
	/// Dialog of the browser's Filter button on the Cohorts tab; OK or Cancel closes it.
	/// </summary>
	public class CohortFilter : ExemplarFilter
	{
		public CohortFilter()
		{
			this.Name = "CohortFilter";
			this.Text = "Cohort Filter";
		}
	}
}
