namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Button that uploads a file or a photo.
    /// </summary>
    public class UIOMIFileUploadButton : UIOMIButton
    {
    }
}
