using System;

namespace DORVERIO.Developer.Infrastructure.Common
{
    /// <summary>
    /// Provides a generic type to event arguments.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Set only by the constructor and exposed without a setter, so the value is fixed once the
        /// args exist.
        /// </summary>
        private T _value;

        /// <summary>
        /// Initializes a new instance of the EventArgs class.
        /// </summary>        
        /// <param name="value"></param>
        public EventArgs(T value)
        {
            _value = value;
        }

        /// <summary>
        /// Gets the value of the EventArgs
        /// </summary>
        public T Value
        {
            get
            {
                return _value;
            }
        }
    }
}
