/*
 * Holds one latitude and longitude pair; the other map types reuse it for marker locations, map
 * centers and polygon points.
 */
namespace CYSANOR.PortableCore.DataTypes
{
    /// <summary>
    /// Coğrafi koordinat
    /// </summary>
    [System.Serializable]
    public class GeoCoordinate
    {
        /// <summary>
        /// Enlem
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Boylam
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Leaves both coordinates at 0.
        /// </summary>
        public GeoCoordinate()
        {
        }

        public GeoCoordinate(double Latitude, double Longitude)
        {
            // Parameters share the property names, so "this." is needed to assign the properties.
            this.Latitude = Latitude;
            this.Longitude = Longitude;
        }
    }
}
