namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Link to a page.
    /// </summary>
    public class UIOMIHyperLink : UIOMIFormField
    {
    }
}
