/*
 * An application exception that wraps an inner cause, plus an extension method that passes any
 * exception to FormException.ShowException with two empty strings and -1.
 */
using System;
using Jalrono.Net.UI;

namespace Jalrono.Net.App
{
    public class AppException : Exception
    {
        public AppException(string sMessage, Exception xInner) : base(sMessage, xInner)
        {
        }
    }

    public static class ExceptionExtensions
    {
        public static void Show(this Exception xException)
        {
            FormException.ShowException(xException, "", "", -1);
        }
    }
}
