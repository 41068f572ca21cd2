namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Section of a page, drawn as a card.
    /// </summary>
    public class UIOMIContainerSection : UIOMIContainer
    {
    }
}
