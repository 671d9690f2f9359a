using Fence.Engine.Modules;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	[Collection("Fence")]
	public class FixtureSmoke
	{
		[Fact]
		public void Runs()
		{
			Assert.Equal("http://127.0.0.1:", LocalDB.ServerHost.Substring(0, 17));
			Assert.False(AppData.GetFilter().IsAppRegistered());
		}
	}
}
