/*
 * Wraps the ICommandHandler given at construction and exposes it read-only through CommandHandler,
 * so the handler cannot be replaced once the object exists.
 */
namespace DORVERIO.Developer.Common.App.Services
{
    public class BarItemData
    {
        #region Declarations

        private readonly ICommandHandler _commandHandler;

        public BarItemData(ICommandHandler commandHandler)
        {
            _commandHandler = commandHandler;
        }

        #endregion Declarations

        #region Properties

        public ICommandHandler CommandHandler
        {
            get
            {
                return _commandHandler;
            }
        }


        #endregion Properties
    }
}
