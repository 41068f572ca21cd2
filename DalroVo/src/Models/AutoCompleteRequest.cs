/*
 * Request body for an autocomplete lookup: the typed term, the current selection, a control ID and
 * an optional parent value.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace DalroVo.Models
{
    public class AutoCompleteRequest : RequestEntityBase
    {
        public string Term { get; set; }
        public string SelectedValue { get; set; }
        public int ControlID { get; set; }
        public int? ParentValue { get; set; }
    }
}
