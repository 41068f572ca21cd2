/*
 * Holds a shared key name for the service status setting.
 */
using DalroVo.Services;

namespace DalroVo.Utils
{
    public static class Constants
    {
        public static readonly string SERVICE_STATUS_KEY = "service_status";
    }
}
