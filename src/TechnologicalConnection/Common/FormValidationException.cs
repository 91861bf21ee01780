/*
 * Exception type for form validation failures; it carries no message.
 */
using System;

namespace Lanrinix.InfoPower.TechnologicalConnection.Common
{
    public class FormValidationException : Exception
    {
        public FormValidationException()
        {
        }
    }
}
