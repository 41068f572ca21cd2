/*
 * Request body that FillListItems sends to refill a list field, optionally filtered by a parent
 * value.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace DalroVo.Models
{
    public class FillListFieldRequest : RequestEntityBase
    {
        public int ObjectModelItemID { get; set; }
        public int? ParentValue { get; set; }
    }
}
