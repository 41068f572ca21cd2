namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Picture whose Value is its address.
    /// </summary>
    public class UIOMIImageView : UIObjectModelItemBase
    {
    }
}
