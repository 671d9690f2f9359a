/*
 * Performs the client's account, licensing, policy-synchronization and notification calls against
 * a remote web service as blocking HTTP GET requests, with their arguments URL-encoded into the
 * query string. Apart from GetExpirationDate, each public method builds a WebClient with the proxy
 * from GetHttpsProxy and downloads the reply as a string. Except for SendUserNotification, each
 * then scans that XML for an element named after the endpoint plus "Result" and maps its integer
 * value onto a method-specific enum. A WebException is returned as NetworkError, and any other
 * exception is returned as Error, including the FormatException thrown when the result element is
 * absent; failures inside the methods therefore come back as codes, not exceptions.
 * GetExpirationDate instead calls V3 and also maps SoapException to NetworkError, while the static
 * constructor changes process-wide ServicePointManager settings once, before any of these methods
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Web;
using System.Xml;
using System.Net.Security;
using System.IO;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.Services.Description;
using Fence.Engine.Tools;
using Fence.Engine.Entities;
using Fence.Engine.Entities.ClientCommands;
using Fence.drarovia.ls;

namespace Fence.Engine.Modules
{
	public static class GateClient
    {
        /// <summary>
        /// Runs once, before the first use of any member. ServicePointManager settings are
        /// process-wide, so SystemDefault (which lets the operating system choose the TLS versions)
        /// and the validation callback also govern every other connection the application opens
        /// through HttpWebRequest or WebClient, not just these calls.
        /// </summary>
        static GateClient()
        {
			ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			ServicePointManager.ServerCertificateValidationCallback = CertificateValidation;
        }

        static private bool CertificateValidation(object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts the server certificate only when the platform's own chain and host-name
            // checks found nothing. Any SslPolicyErrors flag, such as a name mismatch or an
            // untrusted root, aborts the handshake; the request methods see this as a WebException
            // and return NetworkError.
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds a proxy from the HTTP proxy settings, in the same way GetHttpsProxy does from the
        /// HTTPS ones.
        /// </summary>
        static private IWebProxy GetHttpProxy()
        {
            try
            {
                // A null or empty address means no explicit proxy is configured, so the system
                // default proxy is returned.
                if (!String.IsNullOrEmpty(AppData.HttpProxyAddress))
                {
                    return new WebProxy(AppData.HttpProxyAddress, AppData.HttpProxyPort);
                }
                else
                {
                    return WebRequest.DefaultWebProxy;
                }
            }
            catch (FilterException)
            {
                // A FilterException raised inside the block still yields a usable proxy, the
                // default one.
                return WebRequest.DefaultWebProxy;
            }
        }

        static private IWebProxy GetHttpsProxy()
        {
            try
            {
                // This is the proxy every WebClient request in this class goes through; with no
                // HTTPS proxy address set, the system default proxy is used instead.
                if (!String.IsNullOrEmpty(AppData.HttpsProxyAddress))
                {
                    return new WebProxy(AppData.HttpsProxyAddress, AppData.HttpsProxyPort);
                }
                else
                {
                    return WebRequest.DefaultWebProxy;
                }
            }
            catch (FilterException)
            {
                // Same fallback as in GetHttpProxy, so a FilterException does not stop the request
                // from being sent.
                return WebRequest.DefaultWebProxy;
            }
        }

        /// <summary>
        /// Asks the server for a signed key for this account and instance. On Done the key text
        /// comes back through license; on every other result license stays null.
        /// </summary>
        static public GetLicenseResult GetSetupKey(string email, string password, string instance, int type, ClientVersion version, out string license)
        {
            // Set before the try so that every early return and every caught exception leaves
            // license null.
            license = null;
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // App.WebServerAddress is prefixed directly to "Services/...", so it must end
                    // with a slash. Text values are URL-encoded, so characters such as '&' or '+'
                    // in a password reach the server unchanged instead of splitting or altering
                    // the query. The values type and version.RawValue are inserted as they format,
                    // without encoding.
                    string commandString = String.Format("{0}Services/SecuredGateKeeper.svc/GetSetupKey?login={1}&pwd={2}&ct={3}&sn={4}&v={5}", App.WebServerAddress, HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(password), type, HttpUtility.UrlEncode(instance), version.RawValue);
                    // Blocks until the whole reply is downloaded. Connection failures, TLS
                    // failures and non-success HTTP status codes all surface here as WebException.
                    operationSuccessful = webClient.DownloadString(commandString);
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {

                    // ReadToFollowing searches forward through the whole document, so the result
                    // element is found at any depth, for example inside a response wrapper
                    // element; false means it does not occur at all.
                    if (reader.ReadToFollowing("GetSetupKeyResult"))
                    {
                        // Reads the element's text as an integer and leaves the reader on the node
                        // right after its end tag. Text that is not an integer throws, and the
                        // method ends as Error.
                        int result = reader.ReadElementContentAsInt();
                        switch (result)
                        {
                            case 0:
                                // The key must be the very next node after the result element. Any
                                // whitespace, comment or other element between them fails this
                                // check, and the method returns Error through the FormatException
                                // below.
                                if (reader.Name == "signedKey" && reader.NodeType == XmlNodeType.Element)
                                {
                                    license = reader.ReadElementContentAsString();
                                }
                                else
                                {
                                    // Thrown only to reach the general catch, which turns it into
                                    // Error; license stays null because it is assigned only after
                                    // the check passes.
                                    throw new FormatException("Отсутствует элемент signedKey");
                                }
                                return GetLicenseResult.Done;
                            // For example, a result element holding 1 yields WrongAccount, while
                            // 2, -1 or any other unlisted value yields Error.
                            case 1:
                                return GetLicenseResult.WrongAccount;
                            default:
                                return GetLicenseResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент GetSetupKeyResult");
                    }
                }
            }
            catch (WebException)
            {
                // C# requires this catch to precede catch (Exception). It keeps transport failures
                // apart from malformed replies, which are reported as Error.
                return GetLicenseResult.NetworkError;
            }
            catch (Exception)
            {
                // Catches an XmlException from a malformed reply, the FormatException thrown above
                // and anything else, so nothing thrown in the body leaves the method.
                return GetLicenseResult.Error;
            }
        }

        /// <summary>
        /// Registers an account through the RegisterUserWoSetup endpoint. The server's codes 0, 1
        /// and 2 map to Done, UserExists and NickNameExists, and any other code maps to Error.
        /// </summary>
        static public RegistrationResult RegisterUser(string nick, string name, string lastName, string email, string password)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // All five fields are URL-encoded, so spaces become '+' and non-ASCII letters
                    // are sent as percent-encoded UTF-8 bytes.
                    operationSuccessful = webClient.DownloadString(String.Format("{0}Services/SecuredGateKeeper.svc/RegisterUserWoSetup?nick={1}&fname={2}&lname={3}&email={4}&pwd={5}", App.WebServerAddress, HttpUtility.UrlEncode(nick), HttpUtility.UrlEncode(name), HttpUtility.UrlEncode(lastName), HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(password)));
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {

                    // Same lookup and integer parse as in GetSetupKey; only the element name
                    // differs.
                    if (reader.ReadToFollowing("RegisterUserWoSetupResult"))
                    {
                        int result = reader.ReadElementContentAsInt();
                        switch (result)
                        {
                            case 0:
                                return RegistrationResult.Done;
                            case 1:
                                return RegistrationResult.UserExists;
                            case 2:
                                return RegistrationResult.NickNameExists;
                            default:
                                return RegistrationResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент RegisterUserWoSetupResult");
                    }
                }
            }
            catch (WebException)
            {
                return RegistrationResult.NetworkError;
            }
            catch (Exception)
            {
                return RegistrationResult.Error;
            }
        }

        /// <summary>
        /// Sends a RestorePassword request for one login. Code 0 maps to Done, 1 to WrongMail and
        /// anything else to Error.
        /// </summary>
        static public RestorePasswordResult RestorePassword(string email)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // The email is sent as the login parameter, the same name GetSetupKey and
                    // Authorize use for it.
                    operationSuccessful = webClient.DownloadString(String.Format("{0}Services/SecuredGateKeeper.svc/RestorePassword?login={1}", App.WebServerAddress, HttpUtility.UrlEncode(email)));
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {

                    if (reader.ReadToFollowing("RestorePasswordResult"))
                    {
                        int result = reader.ReadElementContentAsInt();
                        switch (result)
                        {
                            case 0:
                                return RestorePasswordResult.Done;
                            case 1:
                                return RestorePasswordResult.WrongMail;
                            default:
                                return RestorePasswordResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент RestorePasswordResult");
                    }
                }
            }
            catch (WebException)
            {
                return RestorePasswordResult.NetworkError;
            }
            catch (Exception)
            {
                return RestorePasswordResult.Error;
            }
        }

        /// <summary>
        /// Смена пароля для учетной записи
        /// </summary>
        /// <param name="email"></param>
        /// <param name="newPassword"></param>
        /// <param name="oldPassword"></param>
        /// <returns></returns>
        static public ChangePasswordResult ChangePassword(string email, string newPassword, string oldPassword)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // The URL order differs from the parameter order: pwd carries oldPassword and
                    // npwd carries newPassword. Swapping the arguments at a call site would send
                    // the new password as the current one.
                    operationSuccessful = webClient.DownloadString(String.Format("{0}Services/SecuredGateKeeper.svc/ChangePassword?login={1}&pwd={2}&npwd={3}", App.WebServerAddress, HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(oldPassword), HttpUtility.UrlEncode(newPassword)));
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {

                    if (reader.ReadToFollowing("ChangePasswordResult"))
                    {
                        int result = reader.ReadElementContentAsInt();
                        // Codes other than 0 and 1, as well as a non-integer value, all end as
                        // Error.
                        switch (result)
                        {
                            case 0:
                                return ChangePasswordResult.Done;
                            case 1:
                                return ChangePasswordResult.OldPasswordWrong;
                            default:
                                return ChangePasswordResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент ChangePasswordResult");
                    }
                }
            }
            catch (WebException)
            {
                return ChangePasswordResult.NetworkError;
            }
            catch (Exception)
            {
                return ChangePasswordResult.Error;
            }
        }

        /// <summary>
        /// Checks the credentials against the Authenticate endpoint. The method name differs from
        /// the endpoint, so a renamed endpoint has to be changed both in the URL and in the
        /// AuthenticateResult element name below.
        /// </summary>
        static public AuthorizationResult Authorize(string email, string password)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    operationSuccessful = webClient.DownloadString(String.Format("{0}Services/SecuredGateKeeper.svc/Authenticate?login={1}&pwd={2}", App.WebServerAddress, HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(password)));
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {

                    if (reader.ReadToFollowing("AuthenticateResult"))
                    {
                        int result = reader.ReadElementContentAsInt();
                        switch (result)
                        {
                            case 0:
                                return AuthorizationResult.Done;
                            case 1:
                                return AuthorizationResult.WrongAccount;
                            default:
                                return AuthorizationResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент AuthenticateResult");
                    }
                }
            }
            catch (WebException)
            {
                return AuthorizationResult.NetworkError;
            }
            catch (Exception)
            {
                return AuthorizationResult.Error;
            }
        }

        /// <summary>
        /// Отправка отчета об ошибке на сервер.
        /// </summary>
        /// <param name="guid"> ИД партнера </param>
        /// <param name="type">Тип партнера</param>
        /// <param name="version">Версия клиента.</param>
        /// <returns>Результат выполнения.</returns>
        static public RequestResult SendErrorReport(string guid, string error, string message, string userComments, int type, ClientVersion version)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // The guid is sent as cid and type as ct, with the same v value GetSetupKey
                    // sends. The error, message and comment texts are URL-encoded, so multi-line
                    // stack traces keep their line breaks as %0d%0a.
                    string commandString = String.Format("{0}Services/SecuredGateKeeper.svc/SaveClientError?cid={1}&ct={2}&v={3}&error={4}&message={5}&comment={6}", App.WebServerAddress, HttpUtility.UrlEncode(guid), type, version.RawValue, HttpUtility.UrlEncode(error), HttpUtility.UrlEncode(message), HttpUtility.UrlEncode(userComments));
                    operationSuccessful = webClient.DownloadString(commandString);
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {
                    if (reader.ReadToFollowing("SaveClientErrorResult"))
                    {
                        // The server's code is reduced to success or failure: 0 is Done, and any
                        // other value, such as 1 or 5, is Error.
                        if (reader.ReadElementContentAsInt() == 0)
                        {
                            return RequestResult.Done;
                        }
                        else
                        {
                            return RequestResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент SaveClientErrorResult");
                    }
                }
            }
            catch (WebException)
            {
                return RequestResult.NetworkError;
            }
            catch (Exception)
            {
                return RequestResult.Error;
            }
        }

        /// <summary>
        /// Синхронизация конфигураций
        /// </summary>
        /// <param name="password">Управляющий пароль клиента, null - если не задан, сообщение не шифруется.</param>
        static public RequestResult SynchronizePolicies(string guid, string password, IEnumerable<SynchPolicy> clientPolicies, 
            out List<SynchPolicy> serverPolicies, out bool isPasswordChanged, out Guid? currentPolicyId)
        {
            // The outputs are set before the try so they are defined on every return. They are
            // filled while the reply is parsed, so if parsing fails part way, the method returns
            // Error with the values read so far still in them.
            currentPolicyId = null;
            isPasswordChanged = false;
            serverPolicies = new List<SynchPolicy>();

            try
            {
                // The request document is built in memory and then sent as a single URL-encoded
                // query parameter. It has the form request, then profiles, then one element per
                // client policy, each written by that policy's own WriteXml.
                string clientData = String.Empty;
                using (MemoryStream stream = new MemoryStream())
                {
                    // The writer is not disposed; the Flush below is what moves its buffered
                    // output into the stream.
                    XmlWriter writer = XmlWriter.Create(stream);
                    writer.WriteStartElement("request");
                    writer.WriteStartElement("profiles");
                    // Marks the profile list when the default policy last synchronized is unknown
                    // or differs from the current one. The attribute has to be written here,
                    // straight after the start element: once a policy has written child content,
                    // the writer can no longer add attributes to profiles and throws.
                    if(LocalDB.SynchronizedDefaultPolicy == null || LocalDB.SynchronizedDefaultPolicy.Value != AppData.DefaultPolicy.Id)
                        writer.WriteAttributeString("currentChanged", "1");
                    foreach (var policy in clientPolicies)
                    {
                        policy.WriteXml(writer);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // Without this, the stream could still be empty or incomplete when it is read
                    // back.
                    writer.Flush();
                    // Writing leaves the position at the end; rewinding lets the reader see the
                    // whole document.
                    stream.Position = 0;
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        // Disposing the StreamReader also closes the MemoryStream, which is not
                        // used afterwards.
                        clientData = sr.ReadToEnd();
                    }

                }

                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // Makes UTF-8 the encoding DownloadString uses to decode the reply text.
                    webClient.Encoding = System.Text.Encoding.UTF8;
                    // Milliseconds of local time since DateTime.MinValue. A one-second gap between
                    // calls changes it by 1000, so successive synchronizations send different
                    // URLs.
                    long timeStamp = (long)(DateTime.Now - DateTime.MinValue).TotalMilliseconds;
                    // With a password, ph is the URL-encoded Base64 of
                    // HashMaker.MakeMD5(password). Base64 uses '+', '/' and '=', which must be
                    // escaped to reach the server intact. With a null password, ph is sent empty.
                    string commandString = String.Format("{0}Services/SecuredGateKeeper.svc/Synchronize?ph={1}&cid={2}&msg={3}&rnd={4}", App.WebServerAddress,
                        password != null ? HttpUtility.UrlEncode(Convert.ToBase64String(HashMaker.MakeMD5(password))) : String.Empty,
                        HttpUtility.UrlEncode(guid), HttpUtility.UrlEncode(clientData), timeStamp);
                    operationSuccessful = webClient.DownloadString(commandString);
                }

                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {
                    if (reader.ReadToFollowing("SynchronizeResult"))
                    {
                        // A nonzero code returns Error with the outputs still an empty list, false
                        // and null.
                        if (reader.ReadElementContentAsInt() == 0)
                        {
                            // Walks every node after the result code, so the profile list,
                            // password flag and current profile id are found in any order. Reading
                            // an element's content already moves to the node after it, so the
                            // loop goes on from there without a further Read.
                            while (!reader.EOF)
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "profileActions")
                                    {
                                        // The sub-reader marks where the profile list ends; each
                                        // profile is parsed from it, as the outer reader must not
                                        // be used while it is open.
                                        using (XmlReader profilesReader = reader.ReadSubtree())
                                        {
                                            // Finds profile elements at any depth inside
                                            // profileActions. CreateFromReadXml parses from the
                                            // sub-reader's current position, and wherever it
                                            // leaves that reader is where the next search starts.
                                            while (profilesReader.ReadToFollowing("profile"))
                                            {
                                                SynchPolicy policyItem = SynchPolicy.CreateFromReadXml(profilesReader);
                                                serverPolicies.Add(policyItem);
                                            }
                                        }
                                    }
                                    // Once the sub-reader is disposed, the outer reader rests on
                                    // the profileActions end tag. The checks below do not match
                                    // it, and the Read at the end of the loop moves past it.
                                    if(reader.Name == "isPasswordChanged")
                                    {
                                        // Accepts the XML Schema boolean forms "true", "false",
                                        // "1" and "0"; any other text throws and the method
                                        // returns Error.
                                        isPasswordChanged = reader.ReadElementContentAsBoolean();
                                        continue;
                                    }
                                    if (reader.Name == "currentProfileId")
                                    {
                                        string currentPolicyIdString = reader.ReadElementContentAsString();
                                        // An element with empty text gives null. A non-empty value
                                        // that is not a Guid makes the constructor throw
                                        // FormatException, so the method returns Error even though
                                        // serverPolicies and isPasswordChanged may already be set.
                                        currentPolicyId = !String.IsNullOrEmpty(currentPolicyIdString) ? new Guid(currentPolicyIdString) : (Guid?)null;
                                        continue;
                                    }
                                }
                                // Every node not consumed above, including text, whitespace and
                                // unknown elements, is stepped over one at a time.
                                reader.Read();
                            }
                            // Reached at the end of the document whatever elements it held, so a
                            // reply without profileActions still returns Done with an empty list.
                            return RequestResult.Done;
                        }
                        else
                        {
                            return RequestResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент SynchronizeResult");
                    }
                }
            }
            catch (WebException)
            {
                return RequestResult.NetworkError;
            }
            catch (Exception)
            {
                return RequestResult.Error;
            }
        }

        /// <summary>
        /// Looks the installation up by guid and then checks the license that lookup returns. Both
        /// calls must report Code 0 before the outputs change from their defaults.
        /// </summary>
        static public GetExpirationDateResult GetExpirationDate(string guid, out int restWorkDays, out bool isTrial)
        {
            // These defaults, zero days and trial, are what callers get whenever the lookup or the
            // check fails, or an exception is caught.
            restWorkDays = 0;
            isTrial = true;
            try
            {
                V3 licenseServer = new V3();
                Fence.drarovia.ls.License licInfo = null;
                // A Code of 0 with a null licInfo is treated the same as a failed lookup.
                if (licenseServer.GetLicenseByInstallationID(guid, out licInfo).Code == 0 && licInfo != null)
                {
                    LicenseStatus licStatus = null;
                    int? count = 0;
                    bool per = false;
                    if (licenseServer.CheckLicense(licInfo.Id, out licStatus, out count, out per).Code == 0)
                    {
                        isTrial = licInfo.Default;
                        // A null count is reported as 0 days. For example, count 12 with status Id
                        // 3 returns Done, with restWorkDays 12 and isTrial taken from
                        // licInfo.Default.
                        restWorkDays = count.HasValue ? count.Value : 0;
                        // Only status Id 3 counts as Done. Any other status returns NoLicense but
                        // keeps the restWorkDays and isTrial values just assigned.
                        if (licStatus.Id == 3)
                            return GetExpirationDateResult.Done;
                        else
                            return GetExpirationDateResult.NoLicense;
                    }
                }
                // Reached when either call returns a nonzero Code or the lookup gives no license
                // object.
                return GetExpirationDateResult.NoLicense;
            }
            catch(WebException)
            {
                return GetExpirationDateResult.NetworkError;
            }
            catch(System.Web.Services.Protocols.SoapException)
            {
                // A SOAP fault from the service is reported as a network failure, not as Error.
                return GetExpirationDateResult.NetworkError;
            }
            catch (Exception)
            {
                return GetExpirationDateResult.Error;
            }
        }

        /// <summary>
        /// Запрос команд от сервера
        /// </summary>
        static public RequestResult GetClientCommands(string guid, out List<ClientCommandBase> commands)
        {
            // Allocated before the try, so callers get an empty list, not null, on every failure
            // path.
            commands = new List<ClientCommandBase>();
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    webClient.Encoding = Encoding.UTF8;
                    string url = String.Format("{0}Services/SecuredGateKeeper.svc/GetClientCommands?cid={1}", App.WebServerAddress, HttpUtility.UrlEncode(guid));
                    operationSuccessful = webClient.DownloadString(url);
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {

                    if (reader.ReadToFollowing("GetClientCommandsResult"))
                    {
                        if (reader.ReadElementContentAsInt() == 0)
                        {
                            // Moves to the first command element, and its result is ignored. When
                            // there is none, the reader ends at the end of the document, the loop
                            // below does not run, and the method returns Done with an empty list.
                            reader.ReadToFollowing("command");
                            // From there on, every later node in the document is visited, not only
                            // those inside command.
                            while (reader.Read())
                            {
                                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                                {
                                    // Element names are matched against the class name
                                    // PopupMessage, so renaming that class changes which elements
                                    // are read. Elements with any other name are skipped.
                                    if (reader.Name == (typeof(PopupMessage)).Name)
                                    {
                                        PopupMessage popupCommand = new PopupMessage();
                                        // The next Read starts wherever ReadXml leaves the reader.
                                        popupCommand.ReadXml(reader);
                                        commands.Add(popupCommand);
                                    }
                                }
                            }
                            return RequestResult.Done;
                        }
                        else
                        {
                            return RequestResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент GetClientCommandsResult");
                    }
                }
            }
            catch (WebException)
            {
                return RequestResult.NetworkError;
            }
            catch (Exception)
            {
                return RequestResult.Error;
            }
        }

        /// <summary>
        /// Запрос списка имеющихся лицензий
        /// </summary>
        static public RequestResult GetLicenses(string guid, out List<Fence.Engine.Entities.License> licenses)
        {
            // Allocated before the try, so the list is empty rather than null after any failure.
            // The type is fully qualified because both imported namespaces define a License type.
            licenses = new List<Fence.Engine.Entities.License>();
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    webClient.Encoding = Encoding.UTF8;
                    string url = String.Format("{0}Services/SecuredGateKeeper.svc/GetLicenses?cid={1}", App.WebServerAddress, HttpUtility.UrlEncode(guid));
                    operationSuccessful = webClient.DownloadString(url);
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {
                    if (reader.ReadToFollowing("GetLicensesResult"))
                    {
                        if (reader.ReadElementContentAsInt() == 0)
                        {
                            // Every license element after the result, at any depth, becomes one
                            // entry. Each search resumes from where License.ReadXml left the
                            // reader.
                            while (reader.ReadToFollowing("license"))
                            {
                                Fence.Engine.Entities.License license = new Fence.Engine.Entities.License();
                                license.ReadXml(reader);
                                licenses.Add(license);
                            }
                            // A reply without license elements gives Done and an empty list.
                            return RequestResult.Done;
                        }
                        else
                        {
                            return RequestResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент GetLicensesResult");
                    }
                }
            }
            catch (WebException)
            {
                return RequestResult.NetworkError;
            }
            catch (Exception)
            {
                return RequestResult.Error;
            }
        }

        /// <summary>
        /// Отправка сообщения польователю
        /// </summary>
        static public RequestResult SendUserNotification(Guid eventId, string message)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    webClient.Encoding = Encoding.UTF8;
                    // The login comes from AppData.Email, not from a parameter. If that value is
                    // null, UrlEncode returns null and userlogin is sent empty.
                    string url = String.Format("{0}Services/SecuredGateKeeper.svc/SendUserNotification?eventId={1}&userlogin={2}&message={3}",
                        App.WebServerAddress, HttpUtility.UrlEncode(eventId.ToString()), HttpUtility.UrlEncode(AppData.Email), HttpUtility.UrlEncode(message));
                    // The reply body is discarded, so Done only means the request finished without
                    // an exception, whatever the server put in the reply.
                    webClient.DownloadString(url);
                }
            }
            catch (WebException)
            {
                return RequestResult.NetworkError;
            }
            catch (Exception)
            {
                return RequestResult.Error;
            }
            return RequestResult.Done;
        }

        /// <summary>
        /// Активация ключа
        /// </summary>
        static public ActivationRequestResult ActivateCard(string guid, string number, string password)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    webClient.Encoding = Encoding.UTF8;
                    // The card number and password are sent as cn and cp alongside the client id.
                    operationSuccessful = webClient.DownloadString(String.Format("{0}Services/SecuredGateKeeper.svc/ActivateCard?cid={1}&cn={2}&cp={3}", App.WebServerAddress, HttpUtility.UrlEncode(guid), HttpUtility.UrlEncode(number), HttpUtility.UrlEncode(password)));
                }
                using (StringReader sReader = new StringReader(operationSuccessful))
                {
                    using (XmlReader reader = XmlReader.Create(sReader))
                    {
                        if (reader.ReadToFollowing("ActivateCardResult"))
                        {
                            int result = reader.ReadElementContentAsInt();
                            // Codes 0 to 8 each have their own value, for example 2 gives
                            // CardAlreadyActivated and 7 gives CardExpired; 9 or any negative code
                            // gives Error.
                            switch (result)
                            {
                                case 0:
                                    return ActivationRequestResult.Done;
                                case 1:
                                    return ActivationRequestResult.WrongNumberPassword;
                                case 2:
                                    return ActivationRequestResult.CardAlreadyActivated;
                                case 3:
                                    return ActivationRequestResult.DeletedGuid;
                                case 4:
                                    return ActivationRequestResult.WrongGuid;
                                case 5:
                                    return ActivationRequestResult.AnonymousGuid;
                                case 6:
                                    return ActivationRequestResult.CardForAnotherProductType;
                                case 7:
                                    return ActivationRequestResult.CardExpired;
                                case 8:
                                    return ActivationRequestResult.OccupiedGuid;
                                default:
                                    return ActivationRequestResult.Error;
                            }
                        }
                        else
                        {
                            throw new FormatException("Отсутствует элемент ActivateCardResult");
                        }
                    }
                }
            }
            catch (WebException)
            {
                return ActivationRequestResult.NetworkError;
            }
            catch (Exception)
            {
                return ActivationRequestResult.Error;
            }
        }
        /// <summary>
        /// Привязка/отвязка лицензии
        /// </summary>
        static public SetLicenseResult SetLicense(string guid, int licenseId)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    webClient.Encoding = Encoding.UTF8;
                    // The license id is inserted as a decimal number without encoding.
                    operationSuccessful = webClient.DownloadString(String.Format("{0}Services/SecuredGateKeeper.svc/LinkLicense?cid={1}&lid={2}", App.WebServerAddress, HttpUtility.UrlEncode(guid), licenseId));
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {
                    if (reader.ReadToFollowing("LinkLicenseResult"))
                    {
                        int result = reader.ReadElementContentAsInt();
                        // There is no case for 1, so a reply of 1 becomes Error like any other
                        // unlisted code, while 5 gives NoSlots.
                        switch (result)
                        {
                            case 0:
                                return SetLicenseResult.Done;
                            case 2:
                                return SetLicenseResult.NoLicense;
                            case 3:
                                return SetLicenseResult.WrongGuid;
                            case 4:
                                return SetLicenseResult.LicenseExpired;
                            case 5:
                                return SetLicenseResult.NoSlots;
                            default:
                                return SetLicenseResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент LinkLicenseResult");
                    }
                }
            }
            catch (WebException)
            {
                return SetLicenseResult.NetworkError;
            }
            catch (Exception)
            {
                return SetLicenseResult.Error;
            }
        }

        /// <summary>
        /// Запрос на проверку привязанного email аккаунту
        /// </summary>
        static public CheckAccountValidationResult CheckAccountValidation(string email)
        {
            try
            {
                string operationSuccessful;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Proxy = GetHttpsProxy();
                    // для proxy c NTLM аутентификацией требуется данная строка
                    webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // Only the email is sent; this check needs no password.
                    operationSuccessful = webClient.DownloadString(String.Format("{0}Services/SecuredGateKeeper.svc/CheckAccountValidation?email={1}", App.WebServerAddress, HttpUtility.UrlEncode(email)));
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(operationSuccessful)))
                {

                    if (reader.ReadToFollowing("CheckAccountValidationResult"))
                    {
                        int result = reader.ReadElementContentAsInt();
                        // Same lookup and integer parse as the other methods, so a missing element
                        // or non-integer value ends as Error.
                        switch (result)
                        {
                            case 0:
                                return CheckAccountValidationResult.Done;
                            case 1:
                                return CheckAccountValidationResult.NotConfirmed;
                            case 2:
                                return CheckAccountValidationResult.NotExists;
                            default:
                                return CheckAccountValidationResult.Error;
                        }
                    }
                    else
                    {
                        throw new FormatException("Отсутствует элемент CheckAccountValidationResult");
                    }
                }
            }
            catch (WebException)
            {
                return CheckAccountValidationResult.NetworkError;
            }
            catch (Exception)
            {
                return CheckAccountValidationResult.Error;
            }
        }
    }
}
