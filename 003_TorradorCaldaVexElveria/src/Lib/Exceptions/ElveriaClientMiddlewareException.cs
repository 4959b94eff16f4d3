/*
 * Carries a message and an optional inner exception. Its ToString prints the message, the stack
 * trace and, when present, the inner exception's full text, separated by a divider line; unlike
 * Exception.ToString, it leaves out the type name.
 */
using System;
using System.Text;

namespace Torrador.CaldaVex.Elveria.Lib.Exceptions
{
    public class ElveriaClientMiddlewareException : Exception
    {
        public ElveriaClientMiddlewareException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Message:");
            sb.AppendLine(Message);
            sb.AppendLine("Stack Trace:");
            sb.AppendLine(StackTrace);
            sb.AppendLine();

            sb.AppendLine("==========================================================================================================");
            // Without an inner exception, the report ends at the divider line.
            if (InnerException != null)
            {
                sb.AppendLine("Inner Exception:");
                sb.AppendLine(InnerException.ToString());
            }

            return sb.ToString();
        }
    }
}
