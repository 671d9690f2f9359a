namespace Fence.Engine {
	using System;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using Fence.Engine.Modules;
	using Fence.Pages;
	using Fence.Properties;

	/// <summary>
	///	Этот контекст используется для организации двух отдельных приложения.
	/// </summary>
	public class AppContext : ApplicationContext {
		/// <summary>
		/// Chooses between the registration window and the main window at start-up; only the
		/// unregistered path reads and stores the system proxy settings.
		/// </summary>
		public AppContext() {
			//
			// Корректировка HTTP и HTTPS прокси, установленных в настройках Windows.
			//
			bool http_proxy = false;
			bool https_proxy = false;

			// Proxy detection runs only before registration; a registered client skips it and
			// keeps whatever proxy values were stored earlier.
			if( !AppData.GetFilter().IsAppRegistered() ) {
				//
				// Приложение не зарегистрированно.
				//
				try {
					App.RegisterForm = new Register();
				} catch( ArgumentException Error ) {
					//
					// Ошибка связана с установкой шрифтов. Шрифты должны быть установлены в ФС до запуска программы.
					//
					Regex regular = new Regex( "(?<font>'\\w*')" );
					// The pattern takes the first quoted word in the exception text as the font
					// name, e.g. 'Roboto' from a message that quotes it.
					Match match = regular.Match(Error.Message);

					// Without a quoted name the error is rethrown as a new ArgumentException, so
					// the original stack trace is lost.
					if( !match.Success ) {
						//
						// Не удалось найти имя шрифта.
						//
						throw new ArgumentException( Error.Message );
					} else {
						//
						// Шрифт найден, выводим соответствующее сообщение об ошибке и закрываем приложение.
						//
						MessageBox.Show(
							String.Format( Resources.S700205, match.Groups["font"].Value ),
							String.Format( Resources.S700204, match.Groups["font"].Value ),
							MessageBoxButtons.OK, MessageBoxIcon.Error
						);

						//
						// Останов приложения.
						//
						App.Exit();
					}
				}

				//
				// Вывод формы.
				//
				App.RegisterForm.TopMost = true;
				// Setting TopMost before showing and clearing it after Activate brings the window
				// to the front once without keeping it above other windows.
				App.RegisterForm.Visible = true;
				App.RegisterForm.Activate();
				App.RegisterForm.TopMost = false;

				//
				// Корректировка HTTP и HTTPS прокси, установленных в настройках Windows.
				//
				bool ProxyEnable = Convert.ToBoolean( Registry.GetValue( @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings", "ProxyEnable", 0 ) );
				http_proxy = false;
				https_proxy = false;

				// A missing ProxyEnable value falls back to 0, so no proxy is read.
				if( ProxyEnable ) {
					//
					// В настройках Windows указано использование прокси-сервера.
					//
					string ProxyServerVar = Convert.ToString( Registry.GetValue( @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings", "ProxyServer", string.Empty ) );

					// A missing or empty ProxyServer value leaves both flags false, and both
					// proxies are cleared below.
					if( !string.IsNullOrEmpty( ProxyServerVar ) ) {
						//
						// Обработка
						//
						if( ProxyServerVar.Contains( "=" ) ) {
							//
							// Перечисление
							//
							string[] ProxyServerVars = ProxyServerVar.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );

							foreach( string ProxyServer in ProxyServerVars ) {
								string[] buffer = ProxyServer.Split( new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries );
								Nullable<UInt16> port = null;
								string[] extended_view = null;

								// An entry without '=' or without a value after it is skipped.
								if( buffer.Length < 2 ) {
									continue;
								}

								// A colon at index 0 is not treated as a host:port separator; the
								// whole value is then used as the host with the default port.
								if( buffer[1].IndexOf( ':' ) > 0 ) {
									extended_view = buffer[1].Split( new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries );
									try {
										// Ports outside 0..65535, non-numeric or missing ports skip
										// only this entry; the other entries are still processed.
										port = Convert.ToUInt16( extended_view.Length > 1 ? extended_view[1] : String.Empty );
									} catch( FormatException ) {
										port = null;
										continue;
									} catch( OverflowException ) {
										port = null;
										continue;
									}
								}

								// Scheme names are matched case-sensitively; entries such as "ftp"
								// or "socks" are ignored and leave their flags unchanged.
								switch( buffer[0] ) {
									case "http":
										// "http=host:8080" gives host "host" and port 8080;
										// "http=host" gives port 80.
										AppData.SetHttpProxy( port.HasValue ? extended_view[0] : buffer[1], port.HasValue ? port.Value : (UInt16)80 );
										http_proxy = true;
										break;
									case "https":
										AppData.SetHttpsProxy( port.HasValue ? extended_view[0] : buffer[1], port.HasValue ? port.Value : (UInt16)443 );
										https_proxy = true;
										break;
								}
							}
						} else {
							//
							// Одиночный
							//
							Nullable<UInt16> port = null;
							string[] extended_view = null;

							// A single value without '=' is applied to both HTTP and HTTPS, e.g.
							// "proxy:3128" sets both to proxy:3128.
							if( ProxyServerVar.IndexOf( ':' ) > 0 ) {
								extended_view = ProxyServerVar.Split( new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries );
								try {
									port = Convert.ToUInt16( extended_view.Length > 1 ? extended_view[1] : String.Empty );
								} catch( FormatException ) {
									port = null;
									// A bad or missing port clears both proxies and returns from
									// the constructor at once, skipping the flag checks below.
									AppData.SetHttpProxy( String.Empty, 0 );
									AppData.SetHttpsProxy( String.Empty, 0 );
									return;
								} catch( OverflowException ) {
									port = null;
									AppData.SetHttpProxy( String.Empty, 0 );
									AppData.SetHttpsProxy( String.Empty, 0 );
									return;
								}
							}

							// Without a port, HTTP defaults to 80 and HTTPS to 443 for the same
							// host.
							AppData.SetHttpProxy( port.HasValue ? extended_view[0] : ProxyServerVar, port.HasValue ? port.Value : (UInt16)80 );
							AppData.SetHttpsProxy( port.HasValue ? extended_view[0] : ProxyServerVar, port.HasValue ? port.Value : (UInt16)443 );
							http_proxy = https_proxy = true;
						}
					}
				}

				// Any scheme not found in the settings is stored as an empty host with port 0.
				if( http_proxy == false ) {
					//
					// HTTP прокси не установлен.
					//
					AppData.SetHttpProxy( String.Empty, 0 );
				}

				if( https_proxy == false ) {
					//
					// HTTPS прокси не установлен.
					//
					AppData.SetHttpsProxy( String.Empty, 0 );
				}
			} else {
        //
				// Приложение зарегистрированно. Запускаем клиентскую часть.
				//
        App.MainForm = new Main();

        //
			  // Проверяем, есть ли переданный параметр.
			  //
			  if( App.IsCommandLineArgumentExists( App.CMD_ARG_OPEN_UI ) ) {
				  // The welcome popup is opened only when the "-open" argument is present.
				  App.MainForm.OpenWelcomePopup();
			  }
      }
		}
	}
}
