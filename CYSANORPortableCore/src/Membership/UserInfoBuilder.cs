/*
 * Stores a user ID, GUID and user name, all given to the constructor; it has no method that builds
 * anything from them.
 */
namespace CYSANOR.PortableCore.Membership
{
    public class UserInfoBuilder
    {
        public int UserID { get; set; }

        public string GUID { get; set; }

        public string UserName { get; set; }

        public UserInfoBuilder(int userID, string guid, string username)
        {
            this.UserID = userID;
            this.GUID = guid;
            this.UserName = username;
        }
    }
}
