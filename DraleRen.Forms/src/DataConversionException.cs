/*
 * Exception type carrying only a message, passed unchanged to Exception.
 */
using System;

namespace DraleRen.Forms
{
    public class DataConversionException : Exception
    {
        public DataConversionException(string Message) : base(Message)
        {}
    }
}
