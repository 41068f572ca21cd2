namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Button that posts its form.
    /// </summary>
    public class UIOMISubmitButton : UIOMIButton
    {
    }
}
