using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Handles a caret change
	/// </summary>
	public class CaretChangeCommandHandler : CommandHandlerBase, System.IDisposable
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CaretChangeCommandHandler"/> class.
		/// </summary>
		public CaretChangeCommandHandler()
		{
		}

		#endregion

		#region Fields

		/// <summary>
		/// Owned by this handler and released in Dispose, so each handler has its own help display
		/// instance.
		/// </summary>
		private CommandHelpDisplayHandler _commandHelpDisplay = new CommandHelpDisplayHandler();
		private bool disposed_ = false;
		
		#endregion

		#region Methods

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
			// Caret changes with no document view open are ignored.
			if(TextEditor.DocView != null)
			{
				_commandHelpDisplay.Execute();
			}
		}
		
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		private void Dispose(bool disposing)
		{
			if (!disposed_)
			{
				// Set before releasing so a repeated Dispose call does nothing.
				disposed_ = true;
				// Only an explicit Dispose releases the help display; the finalizer path skips it
				// because that object may already be finalized.
				if (disposing)
				{
					if (_commandHelpDisplay != null)
					{
						_commandHelpDisplay.Dispose();
						_commandHelpDisplay = null;
					}
				}
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="CaretChangeCommandHandler"/> class.
		/// </summary>
		~CaretChangeCommandHandler()
		{
			Dispose(false);
		}

		#endregion
	}
}
