using System;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace CH.Business
{
    /// <summary>
    /// The detail of the fault that carries an error back to the service caller: the message and
    /// the method in which it arose.
    /// </summary>
    [DataContract]
    public class ExceptionContainer
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Method { get; set; }

        /// <summary>
        /// Builds the fault for an exception caught in the named method, for the caller to throw.
        /// A fault already built here passes on unchanged, so it keeps its first message and method.
        /// </summary>
        public static WebFaultException<ExceptionContainer> PIException(Exception ex, string method)
        {
            if (ex is WebFaultException<ExceptionContainer> fault)
            {
                return fault;
            }
            return PIException(ex.Message, method);
        }

        /// <summary>
        /// Builds the fault for a message raised in the named method, for the caller to throw.
        /// </summary>
        public static WebFaultException<ExceptionContainer> PIException(string message, string method)
        {
            return new WebFaultException<ExceptionContainer>(new ExceptionContainer { Message = message, Method = method }, HttpStatusCode.InternalServerError);
        }
    }
}
