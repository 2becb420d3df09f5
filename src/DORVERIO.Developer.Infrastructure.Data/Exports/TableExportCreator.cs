/*
 * Base class for table creators that build an in-memory result row by row. Initialize stores the
 * object being exported and Cleanup clears it. The row, cell, page and finish hooks do nothing
 * here, so a subclass overrides only the ones it needs and exposes its output through Result.
 */
using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
	/// <summary>
	/// 
	/// </summary>
	public abstract class TableExportCreator : ITableExportCreator, IDisposable
	{
		protected virtual bool ShowSuffix
		{
			get { return true; }
		} 

		/// <summary>
		/// 
		/// </summary>
		public abstract object Result { get; }

		/// <summary>
		/// 
		/// </summary>
		public IExportable ExportingObject
		{
			get { return _exportingObject; }
		}

		private IExportable _exportingObject;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="navigationService"></param>
		/// <param name="exportData"></param>
		public virtual void Initialize(INavigationService navigationService, IExportable exportData)
		{
			_exportingObject = exportData;
		}

		/// <summary>
		/// 
		/// </summary>
		public virtual void Finish()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		public virtual void Cleanup()
		{
			_exportingObject = null;
		}

		/// <summary>
		/// 
		/// </summary>
		public virtual void NewRow()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		public virtual void NewPage()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="element"></param>
		public virtual void WriteCell(IGridElement element)
		{
		}

		#region IDisposable Members

		private bool disposed_;

		/// <summary>
		/// Only marks the instance as disposed; Dispose() passes true and suppresses finalization,
		/// while the finalizer passes false.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed_)
			{
				disposed_ = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~TableExportCreator()
		{
			Dispose(false);
		}

		#endregion
	}
}
