/*
 * Pairs a UrunRevizyonFormatiID with an int OzellesmislikDerecesi, both 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UrunUygunRevizyonFormatiSecimiDTO
    {

        public int UrunRevizyonFormatiID { get; set; }
        public int OzellesmislikDerecesi { get; set; }

    }
}
