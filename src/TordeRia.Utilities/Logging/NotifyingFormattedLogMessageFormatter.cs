/*
 * Wraps a formatted log message with a ManualResetEvent that is set and then closed when the
 * message is disposed, so another thread waiting on the event learns that the message has been
 * handled.
 */
using System;
using System.Threading;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Formatted log message which signals an event when it is disposed.
    /// </summary>
    public class NotifyingFormattedLogMessageFormatter: FormattedLogMessageFormatter, IDisposable
    {
        ManualResetEvent writeEvent_;

        public NotifyingFormattedLogMessageFormatter(int level, string logger, ManualResetEvent writeEvent, string format, params object[] args): base( level, logger, format, args )
        {
            writeEvent_ = writeEvent;
        }

        ~NotifyingFormattedLogMessageFormatter()
        {
            Dispose( false );
        }

        protected virtual void Dispose( bool disposing )
        {
            // Only explicit disposal touches the event, because in a finalizer it may already be
            // finalized; clearing the field makes a second Dispose do nothing.
            if( disposing && writeEvent_ != null )
            {
                writeEvent_.Set();
                writeEvent_.Close();
            }
            writeEvent_ = null;
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}
