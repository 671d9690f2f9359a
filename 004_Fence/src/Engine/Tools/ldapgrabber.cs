namespace Fence.Engine.Tools {
	using System;
	using System.DirectoryServices.ActiveDirectory;

	/// <summary>
	/// Reads the Active Directory domains the computer can see.
	/// </summary>
	public static class ldapgrabber {
		/// <summary>
		/// Returns the domains of the current forest; throws ActiveDirectoryOperationException when
		/// the computer is in no domain. Mono has no Active Directory (not even its exceptions can be
		/// created there), so it gets null: no domains.
		/// </summary>
		public static DomainCollection GetDomains() {
			try {
				return Forest.GetCurrentForest().Domains;
			} catch( NotImplementedException ) {
				return null;
			}
		}
	}
}
