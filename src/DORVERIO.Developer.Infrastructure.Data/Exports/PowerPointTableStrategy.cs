#region

using DORVERIO.Developer.Common;

#endregion

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
	/// <summary>
	/// 
	/// </summary>
	public class PowerPointTableStrategy : TableExportStrategy
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="documentCreator"></param>
		public PowerPointTableStrategy(PowerPointDocumentCreator documentCreator)
			: base(
				new PowerPointTableSelector(documentCreator), new TableExportHelper(documentCreator))
		{
		}
	}
}
