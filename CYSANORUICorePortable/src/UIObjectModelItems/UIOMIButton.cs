namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Button that runs its action.
    /// </summary>
    public class UIOMIButton : UIOMIFormField
    {
    }
}
