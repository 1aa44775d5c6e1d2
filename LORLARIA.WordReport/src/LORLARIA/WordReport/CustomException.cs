/*
 * Exception whose constructor writes the given message to the error log.
 */
using WELMERIA.Utilities;
using System;
namespace LORLARIA.WordReport
{
    public class CustomException : Exception
    {
        public CustomException(string errorMessage) { 
            Logger.ErrorLog(errorMessage, string.Empty);
        }
    }
}
