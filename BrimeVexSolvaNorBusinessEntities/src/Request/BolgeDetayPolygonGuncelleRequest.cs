/*
 * Holds a list of polygons, each an inner list of GeoCoordinate points; the list is null when
 * unset.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class BolgeDetayPolygonGuncelleRequest
    {
        public List<List<CYSANOR.PortableCore.DataTypes.GeoCoordinate>> PolygonList { get; set; }
    }
}
