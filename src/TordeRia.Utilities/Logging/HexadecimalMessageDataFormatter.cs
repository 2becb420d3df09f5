using System;
using System.Globalization;
using System.Text;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Formats an array as hexadecimal output
    /// </summary>
    /// <remarks>
    /// NOTE:
    /// Works with all .NET framework versions since 2.0.
    /// </remarks>
    public class HexadecimalMessageDataFormatter: FormattedLogMessageFormatter    
    {
        /// <summary>
        /// Once set, Format and GetArguments switch from the header message to the dump-row layout.
        /// </summary>
        bool firstLineWritten_;
        bool writeFirstLine_;
        byte[] array_;
        int currentIndex_;
        string currentBytes_;
        string currentText_;

        /// <summary>
        /// Alters the format if the first line message has not yet been written
        /// </summary>
        protected override string Format
        {
            get { return GetFormat(); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="level">Log level of the message</param>
        /// <param name="logger">Logger of the message</param>
        /// <param name="array">Byte array to format into hexadecimal format</param>
        /// <param name="format">Field format to use in first line of output, ignored if empty</param>
	    /// <param name="args">Arguments used for filling into <paramref name="format"/> if available</param>
        public HexadecimalMessageDataFormatter(int level, string logger, byte[] array, string format, params object[] args): base( level, logger, format, args )
        {
            array_ = new byte[array.Length];
            Array.Copy( array, array_, array_.Length );
            // A null or empty format turns off the header line. HexadecimalDataFormatter relies on
            // this by passing string.Empty.
            writeFirstLine_ = !string.IsNullOrEmpty( format );
        }

        string GetFormat()
        {
            // Row layout: the offset as 8 hex digits, then the hex bytes, then the text. For
            // example, the row starting at offset 32 begins "[00000020]:".
            if( firstLineWritten_ ) return "[{0:X8}]: {1} | {2}";
            return base.Format;
        }

        /// <summary>
        /// Write the byte array to the provided <paramref name="writer"/>
        /// </summary>
        /// <param name="writer">Log Message writer</param>
        /// <returns>Count of messages written</returns>
        protected internal override int WriteMessage(ILogMessageWriter writer)
        {
            // Every WriteMessage call dumps the array from its start. An empty array writes no
            // rows, only the header if one is enabled.
            currentIndex_ = 0;
            int nw = 0;

            if( writeFirstLine_ ) nw += base.WriteMessage( writer );
            firstLineWritten_ = true;

            int index;
            while( currentIndex_ < array_.Length )
            {
                StringBuilder hexBuilder = new StringBuilder(48);
                StringBuilder textBuilder = new StringBuilder(16);
                
                index = currentIndex_;
                // 32 bytes per row. The builder capacities are only starting sizes and grow to 96
                // and 32 characters.
                for (int posn = 0; posn < 32; ++posn)
                {
                    if( index >= array_.Length )
                    {
                        // Pads a short last row to full width so the text column lines up. For
                        // example, 5 remaining bytes get 27 blank three-space cells.
                        while( posn++ < 32 )
                        {
                            hexBuilder.Append( "   " );
                            textBuilder.Append( " " );
                        }
                        break;
                    }
                    byte b = array_[index++];
                    hexBuilder.Append( string.Format( CultureInfo.InvariantCulture, " {0:X2}", b & 0xFF ) );
                    // Only bytes 32 to 127 are shown as characters; all other bytes appear as '.'.
                    textBuilder.Append( b > 31 && b < 128 ? (char) b : '.' );
                }
                currentBytes_ = hexBuilder.ToString();
                currentText_ = textBuilder.ToString();
                nw += base.WriteMessage(writer);
                // Advanced only after the write, so each row's offset argument is the index of its
                // first byte.
                currentIndex_ = index;
            }
            return nw;
        }

        /// <summary>
        /// Provides the appropriate arguments
        /// </summary>
        /// <returns>Arguments for message</returns>
        protected override object[] GetArguments()
        {
            if( !firstLineWritten_ ) return base.GetArguments();
            return new object[] { currentIndex_, currentBytes_, currentText_ };
        }
    }

    /// <summary>
    /// Formats an array as hexadecimal output
    /// </summary>
    /// <remarks>
    /// NOTE:
    /// Works with all .NET framework versions since 2.0.
    /// </remarks>
    public class HexadecimalDataFormatter: HexadecimalMessageDataFormatter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="level">Log level of the message</param>
        /// <param name="logger">Logger name of this instance</param>
        /// <param name="array">Array to format as hexadecimal</param>
        public HexadecimalDataFormatter( int level, string logger, byte[] array ): base( level, logger, array, string.Empty, null )
        {
        }
    }
}
