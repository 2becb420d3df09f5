/*
 * Carries a progress report: a value with its minimum and maximum, a message key and format
 * arguments. The constructor splits a leading job key off the arguments. When the first argument
 * is a string starting with "job." or "diamond.", it becomes JobKey and is removed from
 * AdditionalArgs. ProgressPublication.Raise builds this event and raises it without queuing.
 */
using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    public class ProgressPublicationEvent : PublicationEvent
    {
        #region Private Members

        private string _messageKey;
        private string _jobKey;
        /// <summary>
        /// After construction, this holds the arguments without any job key. It is null when the
        /// job key was the only argument.
        /// </summary>
        private object[] _args;
        private int _minValue;
        private int _maxValue;
        private int _value;

        #endregion

        #region Constructors

        internal ProgressPublicationEvent(ProgressPublication publication, 
                                          object source, 
                                          int value,
                                          int minValue,
                                          int maxValue,
                                          string messageKey, 
                                          params object[] args)
            : base(publication, source)
        {
            _messageKey = messageKey;
            _args = args;
            _minValue = minValue;
            _maxValue = maxValue;
            _value = value;

            //
            // We will check if the first parameter of the arguments is a string 
            // and begins with "job." then we treat this as the jobKey.
            //
            if (_args.Length > 0 && _args[0] is string)
            {
                //
                // This should be the job key.
                //
                _jobKey = _args[0] as string;
                // The prefix comparison is ordinal. An empty string or one with another prefix
                // leaves JobKey null and the arguments unchanged; for example, ("step", 3) keeps
                // both arguments.
                if (string.IsNullOrEmpty(_jobKey) || !(_jobKey.StartsWith("job.", StringComparison.Ordinal) || _jobKey.StartsWith("diamond.", StringComparison.Ordinal)))
                {
                    _jobKey = null;
                }
                else
                {
                    if (args.Length == 1)
                    {
                        _args = null;
                    }
                    else
                    {
                        // Example: ("job.copy", 3, "a") gives JobKey "job.copy" and AdditionalArgs
                        // {3, "a"}. A new array is built, so the caller's array is not modified.
                        _args = new object[args.Length - 1];
                        Array.Copy(args, 1, _args, 0, args.Length - 1);
                    }
                }
            }
        }


        #endregion

        #region Public Properties

	    public string MessageKey
        {
            get
            {
                return _messageKey;
            }
        }

        public string JobKey
        {
            get
            {
                return _jobKey;
            }
        }

        public object[] AdditionalArgs
        {
            get
            {
                return _args;
            }
        }

        public int MinValue
        {
            get
            {
                return _minValue;
            }
        }

        public int MaxValue
        {
            get
            {
                return _maxValue;
            }
        }

        /// <summary>
        /// Value is stored as passed, with no check that it lies between MinValue and MaxValue.
        /// </summary>
        public int Value
        {
            get
            {
                return _value;
            }
        }

        public override EPublicationType Type
	    {
		    get { return EPublicationType.Progress;} 
	    }
        #endregion
    }
}
