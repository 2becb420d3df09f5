/*
 * Base for command handlers. Execute resets Result to true, runs Validate, calls the subclass's
 * DoCommand only when validation passes, and then returns whatever Result holds. Subclasses report
 * their outcome by setting Result inside DoCommand. The other virtual members default to enabled,
 * visible, not checked and not down.
 */
namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public abstract class CommandHandlerBase : ICommandHandler
    {
        #region Fields

        private bool _queueErrors;
        private bool _result;

        #endregion

        #region Methods

        protected abstract void DoCommand(params object[] args);

        #endregion

        #region Properties

        /// <summary>
        /// Written by DoCommand overrides. Execute resets it to true before each run, so an
        /// override that never sets it reports success.
        /// </summary>
        protected bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        #endregion

        #region ICommandHandler Members

        /// <summary>
        /// Returns false without calling DoCommand when Validate rejects the arguments.
        /// </summary>
        public virtual bool Execute(params object[] args)
        {
            _result = true;
            if (Validate(args))
            {
                DoCommand(args);
            }
            else
            {
                _result = false;
            }
            return _result;
        }

        public virtual bool Validate(params object[] args)
        {
            return true;
        }

        public virtual bool GetIsEnabled(object source)
        {
            return true;
        }

        public virtual bool GetIsVisible(object source)
        {
            return true;
        }

        public virtual bool GetIsChecked(object source)
        {
            return false;
        }

        public virtual bool GetIsDown(object source)
        {
            return false;
        }

        public bool QueueErrors
        {
            get { return _queueErrors; }
            set { _queueErrors = value; }
        }

        #endregion
    }
}
