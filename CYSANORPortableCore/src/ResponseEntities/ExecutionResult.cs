/*
 * Generic result envelope written with short JSON names: success flag r, alert rmsg, payload rd,
 * code rc. The non-generic form fixes the payload to object, and the implicit conversions let a
 * payload and a result stand in for each other.
 */
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class ExecutionResult : ExecutionResult<object>
    {

    }

    public class ExecutionResult<T>
    {
        [JsonProperty(PropertyName = "r")]
        public bool Result { get; set; }

        [JsonProperty(PropertyName = "rmsg")]
        public AlertMessage ResultMessage { get; set; }

        [JsonProperty(PropertyName = "rd")]
        public T ResultData { get; set; }

        [JsonProperty(PropertyName = "rc")]
        public string ResultCode { get; set; }

        /// <summary>
        /// Starts with an Error alert holding an empty message, so its IsSet stays false until a
        /// message is assigned.
        /// </summary>
        public ExecutionResult()
        {
            this.ResultMessage = new AlertMessage(AlertMessage.EnmAlertMessageTypes.Error, "");
        }

        /// <summary>
        /// Reads ResultData straight off the argument, so converting a null result throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator T(ExecutionResult<T> value)
        {
            return value.ResultData;
        }
        /// <summary>
        /// Wraps the value with Result left false and the default Error alert from the constructor.
        /// </summary>
        public static implicit operator ExecutionResult<T>(T value)
        {
            return new ExecutionResult<T> { ResultData = value };
        }
    }
}
