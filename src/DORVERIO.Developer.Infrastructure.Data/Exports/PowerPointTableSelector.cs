#region

using DORVERIO.Developer.Common;

#endregion

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
	/// <summary>
	/// Chooses how tables go to PowerPoint: as native tables where the running PowerPoint can make them
	/// (version 12 and later), else as HTML tables pasted onto the slides.
	/// </summary>
	public class PowerPointTableSelector : ITableExportCreator
	{
		private const float _nativeTableVersion = 12f;
		private readonly PowerPointDocumentCreator _documentCreator;
		private TableExportCreator _creator;

		public PowerPointTableSelector(IDocumentCreator documentCreator)
		{
			_documentCreator = documentCreator as PowerPointDocumentCreator;
		}

		public object Result
		{
			get { return _creator == null ? null : _creator.Result; }
		}

		public void Initialize(INavigationService navigationService, IExportable exportData)
		{
			// The choice is made once and kept for later exports until Dispose.
			if (_creator == null)
			{
				// Without a PowerPoint document creator, native tables are chosen.
				if (_documentCreator == null || _documentCreator.Version >= _nativeTableVersion)
					_creator = new PowerPointTableCreator();
				else
					_creator = new HtmlSingleTableCreator();
			}
			_creator.Initialize(navigationService, exportData);
		}

		public void NewPage()
		{
			// Calling this before Initialize fails, since no creator has been chosen yet.
			_creator.NewPage();
		}

		public void NewRow()
		{
			_creator.NewRow();
		}

		public void WriteCell(IGridElement element)
		{
			_creator.WriteCell(element);
		}

		public void Finish()
		{
			_creator.Finish();
		}

		public void Dispose()
		{
			if (_creator != null) _creator.Dispose();
			// After Dispose, the next Initialize chooses again.
			_creator = null;
		}
	}
}
