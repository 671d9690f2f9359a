/*
 * Represents a user account by name and adds nothing to PrincipalBase.
 */
using System.DirectoryServices;

namespace Fence.Engine.Entities
{
    public class UserInfo : PrincipalBase
    {
        public UserInfo(string accountName)
            : base(accountName)
        {

        }
    }
}
