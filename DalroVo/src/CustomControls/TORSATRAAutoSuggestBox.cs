using dotMorten.Xamarin.Forms;

namespace DalroVo.CustomControls
{
    /// <summary>
    /// The suggest box inside a TORSATRATextFieldAutoComplete, which it knows as ParentTFAC.
    /// </summary>
    public class TORSATRAAutoSuggestBox : AutoSuggestBox
    {
        public TORSATRATextFieldAutoComplete ParentTFAC { get; set; }
    }
}
