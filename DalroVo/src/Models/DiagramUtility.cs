/*
 * Keeps a global display density and a scale factor derived from it.
 */
namespace DalroVo.Models
{
    public class DiagramUtility
    {
        private static float m_currentDensity = 1.0f;

        public static float factor = 1.0f;

        public static float currentDensity
        {
            get
            {
                return m_currentDensity;
            }

            set
            {
                // Every set recomputes factor as density divided by 1.5, so a density of 3.0 gives
                // a factor of 2.0.
                m_currentDensity = value;

                float defaultDensity = 1.5f;
                factor = m_currentDensity / defaultDensity;
            }
        }
    }
}
