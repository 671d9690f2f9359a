/*
 * Stamps the notification with the current local time in a fixed invariant-culture format, day
 * first with a 24-hour clock, before sending it through the base sender.
 */
using Fence.Properties;
using System;

namespace Fence.Engine.Modules
{
	internal class FilterDisabledEventSender : BaseEventSender
	{
		public override void Send()
		{
			this.Message = String.Format(Resources.S100316, DateTime.Now.ToString("dd/MM/yyyy H:mm:ss", System.Globalization.CultureInfo.InvariantCulture), AppData.CurrentInstance);
			base.Send();
		}
	}
}
