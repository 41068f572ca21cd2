/*
 * Message types: one carries a latitude and longitude pair, the other three carry no data.
 */
namespace DalroVo.Messages
{
    public class LocationErrorMessage
    {
    }

    public class LocationMessage
    { 
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class StartServiceMessage
    { }

    public class StopServiceMessage
    { }

}
