/*
 * Reads the current user's Internet Explorer proxy settings through WinHTTP and returns a proxy
 * built from their https entry, or the framework's default proxy when none is found.
 */
namespace Fence.Engine.Tools {
	using System;
	using System.Net;
	using System.Text.RegularExpressions;
	using System.Runtime.InteropServices;

	#region Internal

	internal class IeHttpsProxy {
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		private struct WinhttpCurrentUserIEProxyConfig {
			[MarshalAs( UnmanagedType.Bool )]
			public bool AutoDetect;

			[MarshalAs( UnmanagedType.LPWStr )]
			public string AutoConfigUrl;

			[MarshalAs( UnmanagedType.LPWStr )]
			public string Proxy;

			[MarshalAs( UnmanagedType.LPWStr )]
			public string ProxyBypass;
		}

		[DllImport( "Winhttp.dll", SetLastError = true )]
		static extern bool WinHttpGetIEProxyConfigForCurrentUser( ref WinhttpCurrentUserIEProxyConfig proxyInfo );

		public static IWebProxy GetValue() {
			try {
				WinhttpCurrentUserIEProxyConfig i = new WinhttpCurrentUserIEProxyConfig();
				WinHttpGetIEProxyConfigForCurrentUser( ref i );

				// Captures the host and port after "https=", so "http=a:80;https=b.local:8443"
				// yields "b.local:8443"; the match stops at the ';'.
				Regex socket = new Regex( @"https=(?<proxy>[0-9a-z\-\.:]+)", RegexOptions.IgnoreCase );
				// When Proxy is null, Trim throws, and the empty catch falls through to the
				// default proxy below.
				Match match = socket.Match( i.Proxy.Trim() );

				if( match.Success ) {
					return new WebProxy( match.Groups["proxy"].Value );
				}
			} catch { }

			return WebRequest.DefaultWebProxy;
		}
	}

	#endregion
}
