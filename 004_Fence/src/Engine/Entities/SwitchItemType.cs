namespace Fence.Engine.Entities
{
	/// <summary>
	/// Kind of a switch item; roots are never Casual.
	/// </summary>
	public enum SwitchItemType
	{
		Casual,
		Illegal,
		Social,
		Dating,
		Messaging,
		Chats,
		Forums,
		MailSites,
		Mail,
		Swear,
		Albanian,
		Casino,
		Games,
		Referats,
		DownloadFiles,
		NonEducational,
		Other,
		SystemTools,
		RosReestr,
		Federal
	}
}
