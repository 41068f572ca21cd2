using System.Collections.Generic;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.PortableCore.DataTypes 
{
    /// <summary>
    /// The lists and the Center are left null by the constructor, so consumers must handle a
    /// response that sends no markers or polygons.
    /// </summary>
    public class MapResponse : ResponseEntityBase
    {
        /// <summary>
        /// Harita marker listesi
        /// </summary>
        public List<MapMarkerResponse> MarkerList { get; set; }

        /// <summary>
        /// Haritanın merkez konumu
        /// </summary>
        public GeoCoordinate Center { get; set; }

        /// <summary>
        /// Harita poligon listesi
        /// </summary>
        public List<MapPolygonResponse> PolygonList { get; set; }

        /// <summary>
        /// Marker koordinatlarından rota hesaplansın mı
        /// </summary>
        public bool CalculateRoute { get; set; }

        /// <summary>
        /// CalculateRoute defaults to false. When it is true, the route follows MarkerList, so the
        /// order of the markers matters.
        /// </summary>
        public MapResponse()
        {
        }
    }
}
