/*
 * Declares two exception types for policy synchronization errors. Each has parameterless, message,
 * and message-plus-inner-exception constructors that pass their arguments to the base class.
 */
using System;
using System.Windows.Forms;
using System.Timers;

namespace Fence.Engine.Modules
{
    /// <summary>
    /// Derives from Exception, not GeneralException, so a catch block for GeneralException will not
    /// catch it.
    /// </summary>
    public class PolicySynchronizerWebRequestException : Exception
	{
		public PolicySynchronizerWebRequestException() { }
		public PolicySynchronizerWebRequestException(string message) : base(message) { }
        public PolicySynchronizerWebRequestException(string message, Exception inner) : base(message, inner) { }
	}

    /// <summary>
    /// Derives from GeneralException, so handlers catching GeneralException also catch this type.
    /// </summary>
    public class PolicySynchronizerException : GeneralException
    {
        public PolicySynchronizerException() { }
        public PolicySynchronizerException(string message) : base(message) { }
        public PolicySynchronizerException(string message, Exception inner) : base(message, inner) { }
    }
}
