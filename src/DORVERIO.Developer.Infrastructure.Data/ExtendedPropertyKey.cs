namespace DORVERIO.Developer.Infrastructure.Data
{
	/// <summary>
	/// Keys of the chart data set's extended properties. The result serialisation writes them under one name
	/// and the charts read them under another, so the names of one entry share one key.
	/// </summary>
	public static class ExtendedPropertyKey
	{
		// Header texts (Dictionary<string, string>) of the data set.
		public const string Headers = "Headers";
		/// <summary>
		/// ReportHeaders and ResultValues are aliases of Headers, so writer and reader meet on one
		/// entry; giving either its own string would split them.
		/// </summary>
		public const string ReportHeaders = Headers;
		public const string ResultValues = Headers;

		// Footer texts (Dictionary<string, string>) of the data set.
		public const string Footers = "Footers";
		public const string ReportFooters = Footers;
		public const string ResultFooters = Footers;

		// Category axis label: the head questions on the data set, "entry * cross" on a table.
		public const string CategoryLabelName = "CategoryLabelName";
		/// <summary>
		/// Same aliasing: both names must keep the value of CategoryLabelName.
		/// </summary>
		public const string HeadQuestionName = CategoryLabelName;
		public const string CrossName = CategoryLabelName;

		public const string ColumnValue = "ColumnValue";
		public const string IsSideSwitched = "IsSideSwitched";
	}
}
