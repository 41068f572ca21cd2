/*
 * Declares one parameterless Clear method for implementing types to provide.
 */
namespace DalroVo.CustomControls
{
    public interface IBMSClearableControl
    {
        void Clear();
    }
}
