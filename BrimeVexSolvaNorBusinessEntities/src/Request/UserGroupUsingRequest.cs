/*
 * Holds rows of a UserGroupID string, an IsInUse bool and a DefaultValue string. The constructor
 * creates RowListe empty, so it is not null on a new instance.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UserGroupUsingRequest
    {
        public List<UserGroupUsingRowRequest> RowListe { get; set; }

        public UserGroupUsingRequest()
        {
            RowListe = new List<UserGroupUsingRowRequest>();
        }
    }

    public class UserGroupUsingRowRequest
    {
        public string UserGroupID { get; set; }
        public bool IsInUse { get; set; }
        public string DefaultValue { get; set; }
    }

}
