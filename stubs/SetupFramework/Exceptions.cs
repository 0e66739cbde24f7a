// Stand-in for the setup framework's exceptions that BRSetup catches.
using System;

namespace Cyleno.Setup.Common.Exceptions
{
    /// <summary>
    /// Its message keeps a {0} for the caller's description of the port.
    /// </summary>
    public class InvalidPortException : Exception
    {
        public InvalidPortException(string message) : base(message)
        {
        }
    }

    public class SQLValidationException : Exception
    {
        public SQLValidationException(string message) : base(message)
        {
        }
    }
}
