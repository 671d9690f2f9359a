/*
 * Formats Message from SelectedPolicyName and the current instance using its own resource string,
 * then sends it through the base sender. Set the name before calling Send.
 */
using Fence.Properties;
using System;

namespace Fence.Engine.Modules
{
	internal class PolicySettingsChangedEventSender : BaseEventSender
	{
		private string _selectedPolicyName;

		public string SelectedPolicyName
		{
			get { return this._selectedPolicyName; }
			set { this._selectedPolicyName = value; }
		}

		public override void Send()
		{
			this.Message = String.Format(Resources.S904002, this.SelectedPolicyName, AppData.CurrentInstance);
			base.Send();
		}
	}
}
