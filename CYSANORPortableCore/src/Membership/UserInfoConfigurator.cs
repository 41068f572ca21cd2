/*
 * Stores a user ID, GUID and user name from its constructor; its shape matches UserInfoBuilder,
 * and neither type refers to the other.
 */
namespace CYSANOR.PortableCore.Membership
{
    public class UserInfoConfigurator
    {
        public int UserID { get; set; }

        public string GUID { get; set; }

        public string UserName { get; set; }

        public UserInfoConfigurator(int userID, string guid, string username)
        {
            this.UserID = userID;
            this.GUID = guid;
            this.UserName = username;
        }
    }
}
