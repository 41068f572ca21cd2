namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Field that is posted but not shown.
    /// </summary>
    public class UIOMIHiddenField : UIOMIFormField
    {
    }
}
