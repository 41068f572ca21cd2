/*
 * Declares an empty class whose constructor does nothing.
 */
using BrimeVex.SolvaNor.BusinessEntities.Response.Service;

namespace DalroVo.Business
{
    public class ChartGenerator
    {
        public ChartGenerator()
        {
         
        }
    }
}
