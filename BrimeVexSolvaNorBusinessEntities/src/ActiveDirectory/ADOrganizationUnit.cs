/*
 * Holds the name of one Active Directory organizational unit.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.ActiveDirectory
{
    public class ADOrganizationUnit
    {
        public string Name { get; set; }
    }
}
