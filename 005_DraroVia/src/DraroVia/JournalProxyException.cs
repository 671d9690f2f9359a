using System;

namespace DraroVia
{
    /// <summary>
    /// Carries no message or inner exception; only the exception type tells callers what went
    /// wrong.
    /// </summary>
    class JournalProxyException : Exception
    {
        public JournalProxyException()
        {
        }
    }
}
