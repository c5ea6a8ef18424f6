/*
 * An Exception subclass whose constructors only forward their arguments to the base class.
 */
using System;

namespace GartaRex
{
    public class ValrodexException : Exception
    {
        public ValrodexException()
        {
        }

        public ValrodexException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// inex becomes InnerException, preserving the underlying cause.
        /// </summary>
        public ValrodexException(string msg, Exception inex) : base(msg, inex)
        {
        }
    }
}
