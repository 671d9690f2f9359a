/*
 * Builds access-control lists for named events and for mutexes, granting rights on the same object
 * to the current user, several service identities and broad user groups. The two classes repeat
 * one pattern: create an empty security object, add eight Allow rules split between full control
 * and a narrower wait-and-modify set, and return it. Any exception while building the rules is
 * swallowed, so the caller gets whatever rules were added before the failure, possibly none.
 */
namespace Fence.Engine.Tools {
	using System;
	using System.Security.AccessControl;
	using System.Security.Principal;

	/// <summary>
	/// Класс предоставляется безопасный доступ объекту типа <seealso cref="System.Security.AccessControl.EventWaitHandleSecurity"/> для определения набора прав пользователя.
	/// </summary>
	public class EventSecurity {
		/// <summary>
		/// Метод возвращает экземпляр класса <seealso cref="System.Security.AccessControl.EventWaitHandleSecurity"/> с заполнеными правами.
		/// </summary>
		/// <returns>Возвращает экземпляр класса <seealso cref="System.Security.AccessControl.EventWaitHandleSecurity"/> с заполнеными правами.</returns>
		public static EventWaitHandleSecurity Get() {
			// This is created before the try, so a failure still returns a usable, possibly partly
			// filled, object.
			EventWaitHandleSecurity security = new EventWaitHandleSecurity();

			try {
				string UserName = Environment.UserDomainName + "\\" + Environment.UserName;
				SecurityIdentifier Program = new SecurityIdentifier( WellKnownSidType.BuiltinDomainSid, null );
				// SelfSid is the well-known "principal self" identity, not the account running
				// this process.
				SecurityIdentifier Owner = new SecurityIdentifier( WellKnownSidType.SelfSid, null );
				SecurityIdentifier Users = new SecurityIdentifier( WellKnownSidType.AuthenticatedUserSid, null );
				SecurityIdentifier System = new SecurityIdentifier( WellKnownSidType.LocalSystemSid, null );
				SecurityIdentifier LocalService = new SecurityIdentifier( WellKnownSidType.LocalServiceSid, null );
				SecurityIdentifier Interactive = new SecurityIdentifier( WellKnownSidType.InteractiveSid, null );
				SecurityIdentifier NetworkService = new SecurityIdentifier( WellKnownSidType.NetworkServiceSid, null );
				SecurityIdentifier Network = new SecurityIdentifier( WellKnownSidType.NetworkSid, null );
				// The program's own accounts get full control; the broad groups (authenticated,
				// interactive and network users) may only wait on and signal the event.
				EventWaitHandleRights canEdit = EventWaitHandleRights.FullControl;
				// Synchronize lets a holder wait on the event and Modify lets it set or reset it;
				// neither allows changing the event's permissions.
				EventWaitHandleRights canUse = EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify;

				// Despite the variable name, this rule grants full control to the self SID held in
				// Owner; LocalSystem gets its own rule below.
				EventWaitHandleAccessRule System_CanEdit = new EventWaitHandleAccessRule( Owner, canEdit, AccessControlType.Allow );
				security.AddAccessRule( System_CanEdit );

				EventWaitHandleAccessRule AuthenticatedUsers_CanEdit = new EventWaitHandleAccessRule( Users, canUse, AccessControlType.Allow );
				security.AddAccessRule( AuthenticatedUsers_CanEdit );

				// Any exception from this step on stops rule building, so the rules after it are
				// not added.
				EventWaitHandleAccessRule Local_User_CanEdit = new EventWaitHandleAccessRule( UserName, canEdit, AccessControlType.Allow );
				security.AddAccessRule( Local_User_CanEdit );

				EventWaitHandleAccessRule LocalSystem_CanEdit = new EventWaitHandleAccessRule( System, canEdit, AccessControlType.Allow );
				security.AddAccessRule( LocalSystem_CanEdit );

				EventWaitHandleAccessRule LocalService_CanEdit = new EventWaitHandleAccessRule( LocalService, canEdit, AccessControlType.Allow );
				security.AddAccessRule( LocalService_CanEdit );

				// Interactive and network logon groups get only canUse, matching the
				// authenticated-users rule.
				EventWaitHandleAccessRule Interactive_CanEdit = new EventWaitHandleAccessRule( Interactive, canUse, AccessControlType.Allow );
				security.AddAccessRule( Interactive_CanEdit );

				EventWaitHandleAccessRule NetworkService_CanEdit = new EventWaitHandleAccessRule( NetworkService, canEdit, AccessControlType.Allow );
				security.AddAccessRule( NetworkService_CanEdit );

				EventWaitHandleAccessRule Network_CanEdit = new EventWaitHandleAccessRule( Network, canUse, AccessControlType.Allow );
				security.AddAccessRule( Network_CanEdit );
			} catch( Exception ) {
			}

			return security;
		}
	}

	/// <summary>
	/// Класс предоставляется безопасный доступ объекту типа <seealso cref="System.Security.AccessControl.MutexSecurity"/> для определения набора прав пользователя.
	/// </summary>
	public class MutexSecurity {
		/// <summary>
		/// Метод возвращает экземпляр класса <seealso cref="System.Security.AccessControl.MutexSecurity"/> с заполнеными правами.
		/// </summary>
		/// <returns>Возвращает экземпляр класса <seealso cref="System.Security.AccessControl.MutexSecurity"/> с заполнеными правами.</returns>
		public static global::System.Security.AccessControl.MutexSecurity Get() {
			// This mirrors the event version with MutexRights and MutexAccessRule; global:: is
			// required because this class is itself named MutexSecurity, which would hide the
			// framework type.
			global::System.Security.AccessControl.MutexSecurity security = new global::System.Security.AccessControl.MutexSecurity();

			try {
				string UserName = Environment.UserDomainName + "\\" + Environment.UserName;
				SecurityIdentifier Program = new SecurityIdentifier( WellKnownSidType.BuiltinDomainSid, null );
				SecurityIdentifier Owner = new SecurityIdentifier( WellKnownSidType.SelfSid, null );
				SecurityIdentifier Users = new SecurityIdentifier( WellKnownSidType.AuthenticatedUserSid, null );
				// From here on, the local named System hides the System namespace inside this
				// block, so System means this SID.
				SecurityIdentifier System = new SecurityIdentifier( WellKnownSidType.LocalSystemSid, null );
				SecurityIdentifier LocalService = new SecurityIdentifier( WellKnownSidType.LocalServiceSid, null );
				SecurityIdentifier Interactive = new SecurityIdentifier( WellKnownSidType.InteractiveSid, null );
				SecurityIdentifier NetworkService = new SecurityIdentifier( WellKnownSidType.NetworkServiceSid, null );
				SecurityIdentifier Network = new SecurityIdentifier( WellKnownSidType.NetworkSid, null );
				MutexRights canEdit = MutexRights.FullControl;
				// Synchronize lets a holder wait on the mutex; only canEdit includes changing its
				// permissions.
				MutexRights canUse = MutexRights.Synchronize | MutexRights.Modify;

				// As in the event version, full control goes to the self SID in Owner.
				MutexAccessRule System_CanEdit = new MutexAccessRule( Owner, canEdit, AccessControlType.Allow );
				security.AddAccessRule( System_CanEdit );

				MutexAccessRule AuthenticatedUsers_CanEdit = new MutexAccessRule( Users, canUse, AccessControlType.Allow );
				security.AddAccessRule( AuthenticatedUsers_CanEdit );

				MutexAccessRule Local_User_CanEdit = new MutexAccessRule( UserName, canEdit, AccessControlType.Allow );
				security.AddAccessRule( Local_User_CanEdit );

				MutexAccessRule LocalSystem_CanEdit = new MutexAccessRule( System, canEdit, AccessControlType.Allow );
				security.AddAccessRule( LocalSystem_CanEdit );

				MutexAccessRule LocalService_CanEdit = new MutexAccessRule( LocalService, canEdit, AccessControlType.Allow );
				security.AddAccessRule( LocalService_CanEdit );

				MutexAccessRule Interactive_CanEdit = new MutexAccessRule( Interactive, canUse, AccessControlType.Allow );
				security.AddAccessRule( Interactive_CanEdit );

				MutexAccessRule NetworkService_CanEdit = new MutexAccessRule( NetworkService, canEdit, AccessControlType.Allow );
				security.AddAccessRule( NetworkService_CanEdit );

				MutexAccessRule Network_CanEdit = new MutexAccessRule( Network, canUse, AccessControlType.Allow );
				security.AddAccessRule( Network_CanEdit );
			} catch( Exception ) {
			}

			// A failure at any rule returns only the rules added before it.
			return security;
		}
	}
}
