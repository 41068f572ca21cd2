/*
 * Numbers the panel kinds; login compares Intranet against the server's RedirectPanelType.
 */
namespace DalroVo.Business
{
    public static class Types
    {
        public enum PanelTypes
        {
            ERP = 0,
            Intranet = 1,
            Panel = 2,
            MobilePod = 3
        }
    }
}
