using System;
using System.Collections;
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.UI.Forms.Helpers
{
    public static class StringTagHelper
    {
        /// <summary>
        /// For the given enumeration, returns back the strongly-typed StringTagItem that has a Tag that matches the given match object.
        /// </summary>
        /// <typeparam name="T">The Type of the tag that is embedded in the StringTagItem. Should be a serializable Type.</typeparam>
        /// <param name="enumerable">The containing enumeration.</param>
        /// <param name="matchObject">The object that represents the 'Tag' property that is present in each StringTagItem.</param>
        public static StringTagItem<T> GetStringTagMatch<T>(IEnumerable enumerable, T matchObject)
        {
            if (enumerable == null)
                throw new ArgumentNullException("enumerable");

            StringTagItem<T> result = null;

            foreach (object obj in enumerable)
            {
                // Only items whose T is exactly the requested T match; items of other types or tag
                // types are skipped.
                StringTagItem<T> stringTagItem = obj as StringTagItem<T>;
                if (stringTagItem != null)
                {
                    // Each candidate's Tag must be non-null, since its own Equals is called.
                    // matchObject itself may be null.
                    if (stringTagItem.Tag.Equals(matchObject))
                    {
                        result = stringTagItem;
                        break;
                    }
                }
            }

            // The first match is returned; null means none matched or the sequence was empty.
            return result;
        }
    }

    /// <summary>
    /// ToString() compliant class, which has given text, and an associated data tag.
    /// </summary>
    public class StringTagItem<T>
    {
        public StringTagItem(string text, T tag)
        {
            _tag = tag;
            _text = text;
        }

        private readonly T _tag;
        public T Tag { get { return _tag; } }

        /// <summary>
        /// The constructor always overwrites this, so ToString returns the given text, even if it
        /// is null.
        /// </summary>
        private readonly string _text = string.Empty;

        public override string ToString()
        {
            return _text;
        }
    }
}
