namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Link drawn as a button.
    /// </summary>
    public class UIOMIHyperLinkButton : UIOMIHyperLink
    {
    }
}
