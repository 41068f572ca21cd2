/*
 * Describes one row of a batch update: a string ID, three text labels, four bool flags and a
 * Varsayilan default value as text, plus a DashboardComponentID string.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class CROGridViewTopluGuncelleRowRequest
    {
        public string ID { get; set; }
        public string Title { get; set; }
        public string UserBasedTitle { get; set; }
        public bool IsVisible { get; set; }
        public bool IsVisibleMobile { get; set; }
        public bool IsVisibleExcelExport { get; set; }
        public bool IsRequired { get; set; }
        public string Varsayilan { get; set; }
        public string DashboardComponentID { get; set; }
    }
}
