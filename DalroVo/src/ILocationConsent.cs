/*
 * Declares one awaitable GetLocationConsent method for implementers to provide.
 */
using System.Threading.Tasks;

namespace DalroVo
{
    public interface ILocationConsent
    {
        Task GetLocationConsent();
    }
}
