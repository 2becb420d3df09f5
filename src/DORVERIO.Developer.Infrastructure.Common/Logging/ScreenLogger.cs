/*
 * Forwards messages to one screen view registered through Init. Until a view is registered, or
 * after Init(null), every Write call is dropped without error. Calling Init again replaces the
 * previous view.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Logging
{
    public class ScreenLogger
    {
        #region Private Members

        private ILogView _screen;
        /// <summary>
        /// The instance is created once at type initialization, so all callers share it and its
        /// registered view.
        /// </summary>
        private static readonly ScreenLogger _instance = new ScreenLogger();

        #endregion

        #region Public Properties

        public static ScreenLogger Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Public Methods

        public void Init(ILogView screen)
        {
            _screen = screen;
        }

        /// <summary>
        /// Plain text is always written with the Info log type.
        /// </summary>
        public void Write(string text)
        {
            if (_screen != null)
            {
                _screen.Write(EDiamondLogType.Info, text);
            }
        }

        public void Write(EDiamondLogType type, params object[] args)
        {
            if (_screen != null)
            {
                _screen.Write(type, args);
            }
        }
        #endregion

        public ILogView Screen
        {
            get
            {
                return _screen;
            }
        }
    }
}
