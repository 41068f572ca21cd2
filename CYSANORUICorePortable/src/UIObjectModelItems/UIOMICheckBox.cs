namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Check box field.
    /// </summary>
    public class UIOMICheckBox : UIOMIFormField
    {
    }
}
