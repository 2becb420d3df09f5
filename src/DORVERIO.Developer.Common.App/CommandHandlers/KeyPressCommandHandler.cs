using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Handles a key press.
	/// </summary>
	public class KeyPressCommandHandler : CommandHandlerBase, System.IDisposable
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyPressCommandHandler"/> class.
		/// </summary>
		public KeyPressCommandHandler()
		{
		}

		#endregion

		#region Fields

		/// <summary>
		/// Owned by this handler and disposed with it.
		/// </summary>
		private CommandToolTipHandler _commandToolTip = new CommandToolTipHandler();
		
		private bool disposed_ = false;
		
		#endregion

		#region Methods

		protected override void DoCommand(params object[] args)
		{
			if(TextEditor.DocView != null)
			{
				// Only backquote and tilde open the command tooltip; other keys are ignored.
				// args[0] must be non-null because ToString is called on it.
				if(args[0].ToString().Equals("`") || args[0].ToString().Equals("~"))
				{
					_commandToolTip.Execute(args);
				}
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
			// The flag is set before releasing, so repeated calls do nothing. The finalizer path
			// skips the owned tooltip handler.
			if (!disposed_)
			{
				disposed_ = true;
				if (disposing)
				{
					if (_commandToolTip != null)
					{
						_commandToolTip.Dispose();
						_commandToolTip = null;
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
		/// Finalizes an instance of the <see cref="KeyPressCommandHandler"/> class.
		/// </summary>
		~KeyPressCommandHandler()
		{
			Dispose(false);
		}

		#endregion
	}
}
