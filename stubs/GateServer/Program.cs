// Stand-in for the gate server (Services/SecuredGateKeeper.svc) that Fence's GateClient,
// PolicySynchronizer, BaseEventSender and Updater call, which can't be had. It answers the same
// HTTP GET requests with the XML replies GateClient parses, keeping accounts, synchronized profiles
// and queued client commands in memory (optionally in a state file). Licence operations always
// refuse: it makes no key.
//
// Usage: GateServer.exe PORT [--updates FOLDER] [--log FILE] [--state FILE]
//   --updates  folder whose files are served as /updates/<name> (update downloads)
//   --log      file to which SaveClientError and SendUserNotification lines are appended
//   --state    file in which accounts, profiles and commands are kept between runs
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace GateServer
{
	internal static class Program
	{
		private const string ServicePath = "/Services/SecuredGateKeeper.svc/";
		private const string UpdatesPath = "/updates/";

		private class Account
		{
			public string Nick;
			public string Email;
			public string Password;
		}

		private class Client
		{
			// Latest settings (base64 of the gzipped export, as sent) of each profile, by its id.
			public Dictionary<Guid, string> Profiles = new Dictionary<Guid, string>();
			public Guid? CurrentProfile;
			// Popup messages not yet fetched: header text and message.
			public List<string[]> Commands = new List<string[]>();
		}

		private static readonly List<Account> _accounts = new List<Account>();
		// base64(MD5) of passwords replaced through ChangePassword.
		private static readonly HashSet<string> _replacedPasswords = new HashSet<string>();
		private static readonly Dictionary<string, Client> _clients = new Dictionary<string, Client>();

		private static string _updatesFolder;
		private static string _logFile;
		private static string _stateFile;

		private static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !Int32.TryParse(args[0], out port) || args.Length % 2 != 1)
			{
				Console.Error.WriteLine("Usage: GateServer.exe PORT [--updates FOLDER] [--log FILE] [--state FILE]");
				return 1;
			}
			for (int i = 1; i < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--updates": _updatesFolder = args[i + 1]; break;
					case "--log": _logFile = args[i + 1]; break;
					case "--state": _stateFile = args[i + 1]; break;
					default:
						Console.Error.WriteLine("Unknown option " + args[i]);
						return 1;
				}
			}
			if (_stateFile != null && File.Exists(_stateFile)) LoadState();

			string prefix = String.Format("http://127.0.0.1:{0}/", port);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("listening on " + prefix);

			// Requests are handled one at a time, so the state needs no locking.
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Handle(context);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
					try { context.Response.StatusCode = 500; }
					catch { }
				}
				finally
				{
					try { context.Response.Close(); }
					catch { }
				}
			}
		}

		private static void Handle(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			NameValueCollection query = ParseQuery(context.Request.RawUrl);

			if (path.StartsWith(ServicePath, StringComparison.Ordinal))
			{
				string reply = Call(path.Substring(ServicePath.Length), query);
				if (reply != null)
				{
					WriteText(context.Response, "text/xml; charset=utf-8", reply);
					return;
				}
			}
			else if (path.StartsWith(UpdatesPath, StringComparison.Ordinal))
			{
				if (ServeUpdate(context.Response, Uri.UnescapeDataString(path.Substring(UpdatesPath.Length))))
					return;
			}
			else if (path == "/_test/queue")
			{
				// Test-only endpoint, outside the service path: queues a popup message for a client
				// id, which its next GetClientCommands returns. Fence never calls it.
				GetClient(query["cid"]).Commands.Add(new string[] { query["header"], query["message"] });
				SaveState();
				WriteText(context.Response, "text/plain; charset=utf-8", "queued");
				return;
			}
			context.Response.StatusCode = 404;
		}

		/// <summary>
		/// Answers one operation of the service; null for an unknown one.
		/// </summary>
		private static string Call(string op, NameValueCollection q)
		{
			Account account;
			switch (op)
			{
				#region Sign-in

				case "RegisterUserWoSetup":
					// 1 = the e-mail is taken, 2 = the nick is taken.
					if (FindAccount(q["email"]) != null)
						return Reply(op, 1);
					if (_accounts.Exists(a => String.Equals(a.Nick, q["nick"], StringComparison.OrdinalIgnoreCase)))
						return Reply(op, 2);
					_accounts.Add(new Account { Nick = q["nick"], Email = q["email"], Password = q["pwd"] });
					SaveState();
					return Reply(op, 0);

				case "Authenticate":
					account = FindAccount(q["login"]);
					return Reply(op, account != null && account.Password == q["pwd"] ? 0 : 1);

				case "RestorePassword":
					// The real service mails the password; here a known e-mail is only accepted.
					return Reply(op, FindAccount(q["login"]) != null ? 0 : 1);

				case "ChangePassword":
					// pwd is the old password, npwd the new one; 1 = wrong login or old password.
					account = FindAccount(q["login"]);
					if (account == null || account.Password != q["pwd"])
						return Reply(op, 1);
					_replacedPasswords.Add(PasswordHash(account.Password));
					account.Password = q["npwd"];
					SaveState();
					return Reply(op, 0);

				case "CheckAccountValidation":
					// Accounts registered here count as confirmed; 2 = no such account.
					return Reply(op, FindAccount(q["email"]) != null ? 0 : 2);

				#endregion

				#region Licence (always refused)

				case "GetSetupKey":
					// 1 = wrong account, checked as Authenticate does; a valid account gets -1 (the
					// refusal): no signedKey is ever sent.
					account = FindAccount(q["login"]);
					return Reply(op, account != null && account.Password == q["pwd"] ? -1 : 1);

				case "GetLicenses":
					// Done with no license element: the client gets an empty list.
					return Reply(op, 0);

				case "ActivateCard":
					// 1 = wrong card number or password.
					return Reply(op, 1);

				case "LinkLicense":
					// 2 = no such licence.
					return Reply(op, 2);

				#endregion

				#region Client data

				case "Synchronize":
					return Synchronize(q);

				case "GetClientCommands":
					Client client = GetClient(q["cid"]);
					List<string[]> commands = new List<string[]>(client.Commands);
					client.Commands.Clear();
					SaveState();
					// The client looks for the first command element, then reads every PopupMessage
					// element after it.
					return Reply(op, 0, w =>
					{
						w.WriteStartElement("commands");
						foreach (string[] command in commands)
						{
							w.WriteStartElement("command");
							w.WriteStartElement("PopupMessage");
							w.WriteAttributeString("headerText", command[0] ?? "");
							w.WriteAttributeString("message", command[1] ?? "");
							w.WriteEndElement();
							w.WriteEndElement();
						}
						w.WriteEndElement();
					});

				case "SaveClientError":
					Record(op, q, "cid", "ct", "v", "error", "message", "comment");
					return Reply(op, 0);

				case "SendUserNotification":
					Record(op, q, "eventId", "userlogin", "message");
					return Reply(op, 0);

				#endregion

				default:
					return null;
			}
		}

		/// <summary>
		/// Keeps the profiles a client id sends and returns those it holds but the client did not
		/// send, so a policy saved by one install comes back after it is removed locally.
		/// </summary>
		private static string Synchronize(NameValueCollection q)
		{
			const string op = "Synchronize";
			Client client = GetClient(q["cid"]);
			Dictionary<Guid, string> changed = new Dictionary<Guid, string>();
			List<Guid> deleted = new List<Guid>();
			HashSet<Guid> sent = new HashSet<Guid>();
			Guid? current = null;
			bool currentChanged;
			try
			{
				XmlDocument request = new XmlDocument();
				request.LoadXml((q["msg"] ?? "").TrimStart('\uFEFF'));
				XmlElement profiles = (XmlElement)request.SelectSingleNode("/request/profiles");
				currentChanged = profiles.GetAttribute("currentChanged") == "1";
				foreach (XmlElement profile in profiles.SelectNodes("profile"))
				{
					Guid id;
					// Actions: 0 = None (clientId, hash), 1 = New and 2 = Changed (settings only),
					// 3 = Deleted (clientId).
					switch (Int32.Parse(profile.GetAttribute("action")))
					{
						case 1:
						case 2:
							string settings = profile.GetAttribute("settings");
							id = PolicyId(settings);
							changed[id] = settings;
							break;
						case 3:
							id = new Guid(profile.GetAttribute("clientId"));
							deleted.Add(id);
							break;
						default:
							id = new Guid(profile.GetAttribute("clientId"));
							break;
					}
					sent.Add(id);
					if (profile.GetAttribute("current") == "1") current = id;
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Synchronize: bad request: " + ex.Message);
				return Reply(op, 1);
			}

			foreach (KeyValuePair<Guid, string> kvp in changed)
				client.Profiles[kvp.Key] = kvp.Value;
			foreach (Guid id in deleted)
			{
				client.Profiles.Remove(id);
				if (client.CurrentProfile == id) client.CurrentProfile = null;
			}
			// The client's default profile is taken when the client says it changed, or when none is
			// known yet; otherwise the one kept here is sent back.
			if (current.HasValue && (currentChanged || !client.CurrentProfile.HasValue))
				client.CurrentProfile = current;
			SaveState();

			// A cached password whose hash was replaced through ChangePassword is stale.
			string ph = q["ph"];
			bool isPasswordChanged = !String.IsNullOrEmpty(ph) && _replacedPasswords.Contains(ph)
				&& !_accounts.Exists(a => PasswordHash(a.Password) == ph);

			return Reply(op, 0, w =>
			{
				w.WriteStartElement("profileActions");
				foreach (KeyValuePair<Guid, string> kvp in client.Profiles)
				{
					if (sent.Contains(kvp.Key)) continue;
					w.WriteStartElement("profile");
					w.WriteAttributeString("action", "1");
					w.WriteAttributeString("clientId", kvp.Key.ToString());
					w.WriteAttributeString("settings", kvp.Value);
					w.WriteEndElement();
				}
				w.WriteFullEndElement();
				w.WriteElementString("isPasswordChanged", isPasswordChanged ? "true" : "false");
				w.WriteElementString("currentProfileId", client.CurrentProfile.HasValue ? client.CurrentProfile.Value.ToString() : "");
			});
		}

		/// <summary>
		/// The id of a profile sent as New or Changed, which carries only its settings: the first
		/// GUID (attribute or text, in document order) of the exported policy XML.
		/// </summary>
		private static Guid PolicyId(string settings)
		{
			string text;
			using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(settings)), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
				text = reader.ReadToEnd();

			using (XmlReader reader = XmlReader.Create(new StringReader(text)))
			{
				Guid id;
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						while (reader.MoveToNextAttribute())
							if (TryParseGuid(reader.Value, out id)) return id;
						reader.MoveToElement();
					}
					else if (reader.NodeType == XmlNodeType.Text && TryParseGuid(reader.Value, out id))
					{
						return id;
					}
				}
			}
			throw new FormatException("no policy id in the profile settings");
		}

		private static bool TryParseGuid(string s, out Guid id)
		{
			s = s.Trim();
			return Guid.TryParseExact(s, "D", out id) || Guid.TryParseExact(s, "B", out id);
		}

		#region Helpers

		/// <summary>
		/// Reply of an operation: the result element, named after the operation, with its code,
		/// and then anything the operation adds; written without whitespace, because the client
		/// reads some elements as the very next node.
		/// </summary>
		private static string Reply(string op, int code, Action<XmlWriter> rest = null)
		{
			StringBuilder sb = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				w.WriteStartElement(op + "Response");
				w.WriteElementString(op + "Result", code.ToString());
				if (rest != null) rest(w);
				w.WriteEndElement();
			}
			return sb.ToString();
		}

		private static void WriteText(HttpListenerResponse response, string contentType, string text)
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			response.ContentType = contentType;
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Sends a file of the updates folder with the Content-disposition header from which
		/// Updater takes the file's extension.
		/// </summary>
		private static bool ServeUpdate(HttpListenerResponse response, string name)
		{
			name = Path.GetFileName(name);
			if (_updatesFolder == null || name.Length == 0 || !File.Exists(Path.Combine(_updatesFolder, name)))
				return false;
			using (FileStream file = File.OpenRead(Path.Combine(_updatesFolder, name)))
			{
				response.ContentType = "application/octet-stream";
				response.AddHeader("Content-disposition", "attachment;filename=" + name);
				response.ContentLength64 = file.Length;
				file.CopyTo(response.OutputStream);
			}
			return true;
		}

		/// <summary>
		/// Decodes the query of a raw URL as HttpUtility.UrlEncode wrote it (UTF-8, '+' for space).
		/// </summary>
		private static NameValueCollection ParseQuery(string rawUrl)
		{
			NameValueCollection result = new NameValueCollection();
			int start = rawUrl.IndexOf('?');
			if (start < 0) return result;
			foreach (string pair in rawUrl.Substring(start + 1).Split('&'))
			{
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string name = eq < 0 ? pair : pair.Substring(0, eq);
				string value = eq < 0 ? "" : pair.Substring(eq + 1);
				result[Uri.UnescapeDataString(name.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
			}
			return result;
		}

		private static Account FindAccount(string email)
		{
			return _accounts.Find(a => String.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
		}

		private static Client GetClient(string cid)
		{
			cid = cid ?? "";
			Client client;
			if (!_clients.TryGetValue(cid, out client))
			{
				client = new Client();
				_clients.Add(cid, client);
			}
			return client;
		}

		/// <summary>
		/// base64(MD5(UTF-8)), as the client sends its cached password in ph.
		/// </summary>
		private static string PasswordHash(string password)
		{
			using (MD5 md5 = MD5.Create())
				return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(password ?? "")));
		}

		/// <summary>
		/// Writes one line with the named parameters to the standard output and the log file.
		/// </summary>
		private static void Record(string op, NameValueCollection q, params string[] names)
		{
			StringBuilder line = new StringBuilder(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + op);
			foreach (string name in names)
				line.AppendFormat(" {0}={1}", name, (q[name] ?? "").Replace("\r", "\\r").Replace("\n", "\\n"));
			Console.WriteLine(line);
			if (_logFile != null) File.AppendAllText(_logFile, line + Environment.NewLine, new UTF8Encoding(false));
		}

		#endregion

		#region State file

		private static void SaveState()
		{
			if (_stateFile == null) return;
			using (XmlWriter w = XmlWriter.Create(_stateFile, new XmlWriterSettings { Indent = true }))
			{
				w.WriteStartElement("state");
				foreach (Account a in _accounts)
				{
					w.WriteStartElement("account");
					w.WriteAttributeString("nick", a.Nick ?? "");
					w.WriteAttributeString("email", a.Email ?? "");
					w.WriteAttributeString("password", a.Password ?? "");
					w.WriteEndElement();
				}
				foreach (string hash in _replacedPasswords)
					w.WriteElementString("replacedPassword", hash);
				foreach (KeyValuePair<string, Client> kvp in _clients)
				{
					w.WriteStartElement("client");
					w.WriteAttributeString("cid", kvp.Key);
					if (kvp.Value.CurrentProfile.HasValue) w.WriteAttributeString("current", kvp.Value.CurrentProfile.Value.ToString());
					foreach (KeyValuePair<Guid, string> profile in kvp.Value.Profiles)
					{
						w.WriteStartElement("profile");
						w.WriteAttributeString("id", profile.Key.ToString());
						w.WriteAttributeString("settings", profile.Value);
						w.WriteEndElement();
					}
					foreach (string[] command in kvp.Value.Commands)
					{
						w.WriteStartElement("command");
						w.WriteAttributeString("header", command[0] ?? "");
						w.WriteAttributeString("message", command[1] ?? "");
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
		}

		private static void LoadState()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(_stateFile);
			foreach (XmlElement e in doc.SelectNodes("/state/account"))
				_accounts.Add(new Account { Nick = e.GetAttribute("nick"), Email = e.GetAttribute("email"), Password = e.GetAttribute("password") });
			foreach (XmlElement e in doc.SelectNodes("/state/replacedPassword"))
				_replacedPasswords.Add(e.InnerText);
			foreach (XmlElement e in doc.SelectNodes("/state/client"))
			{
				Client client = GetClient(e.GetAttribute("cid"));
				if (e.HasAttribute("current")) client.CurrentProfile = new Guid(e.GetAttribute("current"));
				foreach (XmlElement p in e.SelectNodes("profile"))
					client.Profiles[new Guid(p.GetAttribute("id"))] = p.GetAttribute("settings");
				foreach (XmlElement c in e.SelectNodes("command"))
					client.Commands.Add(new string[] { c.GetAttribute("header"), c.GetAttribute("message") });
			}
		}

		#endregion
	}
}
