namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Text shown on the page.
    /// </summary>
    public class UIOMILabel : UIOMIFormField
    {
    }
}
