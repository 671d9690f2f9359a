/*
 * Sends user notifications through GateClient.SendUserNotification, gated by an overridable check.
 * Each Send overload calls IsConditionForSendPassed once and sends only if it returns true. The
 * overloads differ only in whether the event id and the message come from the properties or from
 * the arguments. Derived senders override the parameterless Send to fill Message before delegating
 * here.
 */
using System;
using System.Threading;

namespace Fence.Engine.Modules
{
	#region Event senders

	internal abstract class BaseEventSender : IEventSender
	{
		/// <summary>
		/// Guards only IsSenderActive; the other properties are read and written without this lock.
		/// </summary>
		protected object _fieldSynch = new object();

		private WaitHandle _event;
		private string _message;
		private Guid _eventId;
		protected bool _isSenderActive;

		public WaitHandle Event
		{
			get { return this._event; }
			set { this._event = value; }
		}

		public string Message
		{
			get { return this._message; }
			set { this._message = value; }
		}

		public Guid EventId
		{
			get { return this._eventId; }
			set { this._eventId = value; }
		}

		public bool IsSenderActive
		{
			get
			{
				lock (this._fieldSynch)
				{
					return this._isSenderActive;
				}
			}
			set
			{
				lock (this._fieldSynch)
				{
					this._isSenderActive = value;
				}
			}
		}


		public virtual void Send()
		{
			if (this.IsConditionForSendPassed())
			{
				GateClient.SendUserNotification(this.EventId, this.Message);
			}
		}

		public virtual void Send(string message)
		{
			if (this.IsConditionForSendPassed())
			{
				GateClient.SendUserNotification(this.EventId, message);
			}
		}

		public virtual void Send(Guid eventId)
		{
			if (this.IsConditionForSendPassed())
			{
				GateClient.SendUserNotification(eventId, this.Message);
			}
		}

		public virtual void Send(Guid eventId, string message)
		{
			if (this.IsConditionForSendPassed())
			{
				GateClient.SendUserNotification(eventId, message);
			}
		}


		/// <summary>
		/// The default allows every send. Overrides may keep state, since each Send call runs this
		/// exactly once.
		/// </summary>
		protected virtual bool IsConditionForSendPassed()
		{
			return true;
		}
	}

	#endregion

}
