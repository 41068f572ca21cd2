namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Grid whose rows come in a GridViewResponse under its Code.
    /// </summary>
    public class UIOMIGridView : UIOMIContainer
    {
    }
}
