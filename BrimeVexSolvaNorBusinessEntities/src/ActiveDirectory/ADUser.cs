/*
 * Plain data holder for one directory user account: contact fields, organizational unit, manager
 * link, group membership text and an enabled flag. Every member can be set except FullName, which
 * is computed.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.ActiveDirectory
{
    public class ADUser
    {
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Built on each read from the two name fields; C# string concatenation treats null as
        /// empty, so with both names unset this returns a single space.
        /// </summary>
        public string FullName { get { return FirstName + " " + LastName; } }
        public string EMail { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string ipPhone { get; set; }
        public string Title { get; set; }
        public string Birthday { get; set; }
        public string ADOU { get; set; }
        public string ManagerGUID { get; set; }
        public string ManagerName { get; set; }
        public string ObjectGUID { get; set; }
        public string MemberOf { get; set; }
        public int PID { get; set; }
        public bool Enabled { get; set; }
    }
}
