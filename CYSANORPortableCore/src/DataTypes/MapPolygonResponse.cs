using System.Collections.Generic;

namespace CYSANOR.PortableCore.DataTypes 
{
    /// <summary>
    /// Unlike markers, null values here are still written to the JSON. An empty or null PointList
    /// gives no shape, and IsEditable defaults to false.
    /// </summary>
    public class MapPolygonResponse
    {
        /// <summary>
        /// Poligonun renk bilgisi
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Poligon editlenebilir mi?
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// Poligonu oluşturan koordinat listesi
        /// </summary>
        public List<GeoCoordinate> PointList { get; set; }
    }
}
