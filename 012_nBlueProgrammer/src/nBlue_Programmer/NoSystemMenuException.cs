/*
 * Exception with no message or data beyond the base Exception.
 */
using System;

namespace nBlue_Programmer
{
    public class NoSystemMenuException : Exception
    {
        public NoSystemMenuException() : base()
        {
        }
    }
}
