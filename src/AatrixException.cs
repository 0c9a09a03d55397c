/*
 * Exception whose Message returns the text given to the constructor instead of the base message,
 * so wrapping layers can chain prefixed texts.
 */
using System;
namespace Sage.MINOVIO.AatrixIntegration
{
    public class AatrixRegException : Exception
    {
        string errMessage;

        public AatrixRegException( string errMessage )
        {
            this.errMessage = errMessage;
        }

        public override string Message
        {
            get
            {
                return errMessage;
            }
        }
    }
}
