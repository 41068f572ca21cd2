namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Page header text.
    /// </summary>
    public class UIOMIHeader : UIOMIContainer
    {
    }
}
