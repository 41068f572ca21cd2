/*
 * Carries a single bool that stays false unless a caller sets it to true.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYUrunKutuBilgisiResponse
    {
        public bool IsVisible { get; set; }
    }
}
