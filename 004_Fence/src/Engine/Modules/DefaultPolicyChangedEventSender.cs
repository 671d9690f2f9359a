/*
 * Fills Message from a resource format string with SelectedPolicyName and the current instance,
 * then sends it through the base sender. The name must be set before Send is called.
 */
using Fence.Properties;
using System;

namespace Fence.Engine.Modules
{
	internal class DefaultPolicyChangedEventSender : BaseEventSender
	{
		private string _selectedPolicyName;

		public string SelectedPolicyName
		{
			get { return this._selectedPolicyName; }
			set { this._selectedPolicyName = value; }
		}

		public override void Send()
		{
			this.Message = String.Format(Resources.S904003, this.SelectedPolicyName, AppData.CurrentInstance);
			base.Send();
		}
	}
}
