/*
 * Reports wrong-password attempts only once per three. The count rises on every Send, and the
 * third attempt within 180 seconds of the series' first attempt sends the notification and resets
 * the count.
 */
using Fence.Properties;
using System;

namespace Fence.Engine.Modules
{
	internal class WrongPasswordPassedEventSender : BaseEventSender
	{
		private const double MIN_TIME_FOR_WRONG_PASSED_PASSWORD_EVENT = 180;
		private const int MAX_WRONG_PASSED_PASSWORD_EVENTS = 3;
		private DateTime _prevWrongPasswordPassedTime;

		public int CountWrongPasswordPassedEvents;

		protected override bool IsConditionForSendPassed()
		{
			// A series older than the window starts over, this attempt being its first.
			if (this.CountWrongPasswordPassedEvents != 0 && DateTime.Now.Subtract(this._prevWrongPasswordPassedTime).TotalSeconds > WrongPasswordPassedEventSender.MIN_TIME_FOR_WRONG_PASSED_PASSWORD_EVENT)
			{
				this.CountWrongPasswordPassedEvents = 0;
			}

			if (this.CountWrongPasswordPassedEvents == 0)
			{
				this._prevWrongPasswordPassedTime = DateTime.Now;
			}

			// Example: attempts at 0, 60 and 120 seconds give counts 1, 2 and 3, so only the third
			// sends. Attempts at 0 and 200 seconds leave a count of 1, because the second attempt
			// starts a new series.
			if (++this.CountWrongPasswordPassedEvents >= WrongPasswordPassedEventSender.MAX_WRONG_PASSED_PASSWORD_EVENTS)
			{
				this.CountWrongPasswordPassedEvents = 0;
				return true;
			}

			return false;
		}

		public override void Send()
		{
			this.Message = String.Format(Resources.S904001, DateTime.Now, AppData.CurrentInstance);
			base.Send();
		}
	}
}
