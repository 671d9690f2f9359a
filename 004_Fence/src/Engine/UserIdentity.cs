namespace Fence.Engine {
	using System;
	using System.Collections.Generic;
	using System.Security.Principal;

	/// <summary>
	/// SID and groups of the account the process runs under. Mono has no Windows token, and its
	/// WindowsIdentity.User and .Groups throw NotImplementedException; there the Unix uid, which
	/// Mono keeps as the identity's token, gives the SID S-1-22-1-uid (the Unix users range), and
	/// the group list is empty.
	/// </summary>
	public static class UserIdentity {
		/// <summary>
		/// SID of the current user.
		/// </summary>
		public static SecurityIdentifier User {
			get {
				WindowsIdentity identity = WindowsIdentity.GetCurrent();
				try {
					return identity.User;
				} catch( NotImplementedException ) {
					return new SecurityIdentifier( "S-1-22-1-" + identity.Token.ToInt64() );
				}
			}
		}

		/// <summary>
		/// Groups of the current user, as SIDs. A list, because Mono cannot enumerate even an empty
		/// IdentityReferenceCollection.
		/// </summary>
		public static IList<IdentityReference> Groups {
			get {
				try {
					return new List<IdentityReference>( WindowsIdentity.GetCurrent().Groups );
				} catch( NotImplementedException ) {
					return new List<IdentityReference>();
				}
			}
		}
	}
}
