/*
 * Holds the GUI-side state of the filtering client in one static class. It caches settings of the
 * selected policy, read through a shared FilterClass connection, and tracks local edits with a
 * change flag per setting. SaveSelectedPolicyChanges writes back only the flagged settings. Init
 * must run first: it connects the filter, builds the event senders, and starts watcher threads and
 * timers that wait on named system events and turn each signal into a static .NET event or a cache
 * reset. Cached values stay until ClearPolicyCache or ClearUserPoliciesCache drops them; the next
 * property read then reloads them from the filter for SelectedPolicy.
 */
using System;
using System.Security.Principal;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Threading;

using Fence.Engine.Entities;
using Fence.Engine.Tools;
using System.Collections.ObjectModel;

namespace Fence.Engine.Modules
{
    public static class AppData
    {
        /// <summary>
        /// Standby mode stored per policy. Enable is an alias with the same value 0 as Online, so a
        /// value read back as Enable still compares equal to Online, as in the Online check made
        /// when the standby time is saved.
        /// </summary>
        public enum OffModeType
        {
            Online = 0,
            Enable = Online,
            Standby = 1,
            Shutdown = 2
        }

        /// <summary>
        /// Used as the event log source in Init, where the log name is set separately.
        /// </summary>
        public static string EventSourceName => "NPPGUI";

        /// <summary>
        /// Stays null until Init runs. It keeps the created object even when a later configuration
        /// step in Init throws.
        /// </summary>
        private static EventLog eventLogNPP;

        public static EventLog EventLogNPP
        {
            get { return eventLogNPP; }
        }

        /// <summary>
        /// These events are raised with a null sender and EventArgs.Empty, except
        /// ServerMessageLoaded, which carries a header and a text. Most are raised from watcher or
        /// timer threads, so their handlers run on those threads, not on the thread that
        /// subscribed.
        /// </summary>
        public static event EventHandler FilterStatusChanged;
        public static event EventHandler Alarm5;
        public static event EventHandler PolicyCacheCleared;
        public static event EventHandler UserPoliciesCacheCleared;
        public static event EventHandler LicenseChanged;
        public static event EventHandler<ServerMessageEventArgs> ServerMessageLoaded;
        public static event EventHandler AllowResourceClick;
        public static event EventHandler Exit;
        public static event EventHandler UIOpened;
        public static event EventHandler ConcealModeChanged;
        public static event EventHandler BlackAndWhiteListsCleared;
        public static event EventHandler PolicyUpdated;
        public static event EventHandler PolicyDeleted;
        public static event EventHandler GroupAdded;
        public static event EventHandler GroupPolicyChanged;
        public static event EventHandler SelectedPolicyChangedEvent;
        public static event EventHandler ChosenDifferentProfile;
        public static event EventHandler UpdateTrayIcon;

        // Имена событий
        public static readonly string EVENT_CONNECTIVITY_DISCONNECTED = @"Global\" + @"2A101B3B-EC0A-4827-96E7-5881DD3C7915";
        /// <summary>
        /// This pair is watched by WatchCheckNetworkDisconnected and WatchCheckNetworkConnected,
        /// which flip IsInternetAvailable.
        /// </summary>
        public static readonly string EVENT_CONNECTIVITY_INTERNET = @"Global\" + @"08B4AB05-289B-4121-87B6-0112319282B0";

        /// <summary>
        /// Global\ names live in the system-wide kernel namespace and are shared across sessions;
        /// Local\ names are visible only within the current session. Each name below pairs with the
        /// watcher or setter that creates, opens or signals it.
        /// </summary>
        public const string EVENT_POLICIES_UPDATED = @"Global\" + @"C5212D84-C4EA-41ad-B63F-58485108BFD1";
        public const string EVENT_FILTER_CHANGE_STATUS = @"Global\" + @"8F8AF6A9-2D1D-4DCC-A268-347F6634DF04";
        public const string EVENT_CHECK_ACTIVATION = @"Global\" + @"8ED6E434-C9D8-4b81-AF82-56F28EAAB2C5";
        public const string EVENT_FILTER_SERVER_OK = @"Global\" + @"333904BA-30D6-4c7f-932A-EA0575901911";
        public const string EVENT_FILTER_SERVER_ERROR = @"Global\" + @"39B0093F-4989-4b72-AB6E-2837D52652F9";
        public const string EVENT_QUIT = @"Global\" + @"4CAD4111-B0E3-4191-84BD-87C23C3AFE02";
        public const string EVENT_ALLOW_RESOURCE = @"Global\" + @"E05BA211-0A81-44d4-9883-8D919DBB57CF";
        /// <summary>
        /// Only opened, never created, in this class. If nothing in the session has created it,
        /// CheckLicense does nothing.
        /// </summary>
        public const string EVENT_CHECK_LICENSE = @"Local\" + @"8534C1FC-6A36-4916-BFF9-53789EFE13B4";
        public const string EVENT_SERVER_MESSAGES_LOADED = @"Local\" + @"B3CCC925-BCDD-4ff3-B913-6F0CE1EA00CC";
        public const string EVENT_URL_REMOVED_FROM_BLACK_OR_WHITE_LIST = @"Global\" + @"DA613DFA-A505-4b18-A442-E7EBBAFCCD29";
        public const string EVENT_TERMS_UPDATE = @"Global\" + @"9B873C04-27AE-4b73-BB18-E4C671BF11C1";
        /// <summary>
        /// Watched by WatchOpenUI with an auto-reset handle, so each Set raises UIOpened once.
        /// </summary>
        public const string EVENT_UI_OPEN = @"Local\" + @"_cuss_ui_open";

        /// <summary>
        /// These five Local\ names back the event senders. Their GUID part, after the prefix is
        /// stripped, becomes each sender's EventId, and GetEventSenderByEventName parses a name the
        /// same way.
        /// </summary>
        public const string EVENT_WRONG_PASSWORD_PASSED = @"Local\" + @"B8D7DE41-5A1B-4750-8F7A-2A16263D18F6";
        public const string EVENT_STOP_FILTER = @"Local\" + @"F50B5783-7A27-411E-BFE6-9D1294B549EE";
        public const string EVENT_DEFAULT_POLICY_CHANGED = @"Local\" + @"6D084018-41AC-4516-A866-6B74BDB94942";
        public const string EVENT_POLICY_SETTINGS_CHANGED = @"Local\" + @"A7DE1649-D2B6-4E93-B4CC-2AFF62449143";
        public const string EVENT_GROUP_POLICY_CHANGED = @"Local\" + @"CEA4D059-982A-4E82-9624-6D3B2227A3AC";

        /// <summary>
        /// Shared filter connection behind every lazy property here, initialized in Init and
        /// restarted by ReInit. Several watcher and timer callbacks open their own short-lived
        /// FilterClass instead.
        /// </summary>
        private static FilterClass Filter = new FilterClass();

        /// <summary>
        /// Cached only once the app is registered; see FilterGuid.
        /// </summary>
        private static string _filterGuid = null;
        /// <summary>
        /// Null or empty means not loaded, and Email then asks the filter again.
        /// </summary>
        private static string _filterEmail = null;

        /// <summary>
        /// Null until first read. WatchFilterStatus overwrites it on each status signal.
        /// </summary>
        private static bool? _isFilterActive = null;
        private static ClientVersion _filterVersion = ClientVersion.Empty; // версия фильтра для отправки отчетов на сервер
        /// <summary>
        /// These stay 6 and ClientVersion.Empty until FillFilterTypeAndVersion replaces both with
        /// values from the filter. Error reports send whatever values are current.
        /// </summary>
        private static int _filterType = 6; // исполнение фильтра для отправки отчетов на сервер

        /// <summary>
        /// Nullable caches: null means the value has not yet been read from the filter for the
        /// selected policy. ClearPolicyCache sets them back to null.
        /// </summary>
        private static bool? _wrapLinks;
        private static bool? _denyBanner;
        private static bool? _denyAdvertising;
        private static bool? _blockUncategorizedResources;
        private static int? _dynamicFiltrationLevel;

        /// <summary>
        /// Starts true and is changed only by WatchFilterServerAvailability.
        /// </summary>
        private static bool _isFilterServerAvailable = true;
        private static bool _isInternetAvailable = true; // Интернет доступен
        private static bool _isTrialVersion = false;
        /// <summary>
        /// -1 marks the license as not checked yet, 0 means checked and expired, and 1 or more
        /// means valid; see LicenseValid and LicenseNotChecked.
        /// </summary>
        private static int _restWorkDays = -1;
        /// <summary>
        /// Change flags record edits to the cached values. SaveSelectedPolicyChanges writes a
        /// setting only when its flag is set, then clears the flag.
        /// </summary>
        private static bool _isWrapLinksOptionChanged;
        private static bool _isDynamicFiltrationLevelChanged;
        private static bool _isAllowPostQueryOptionChanged;
        private static bool _isDenyBannerOptionChanged;
        private static bool _isDenyAdvertisingOptionChanged;
        private static bool _isBlockUncategorizedResourcesOptionChanged;

        // Расписание работы фильтра
        private static TimeTableInfo _filterWorkTime;

        // Журнал
        private static JournalInfo _journal;

        // Категории сайтов для блокировки
        private static SwitchItemInfo _messagingRootItem;
        /// <summary>
        /// These are lazily built category trees; the remaining root fields are declared near the
        /// end of the class. ClearPolicyCache nulls all of them.
        /// </summary>
        private static SwitchItemInfo _swearRoot;
        private static SwitchItemInfo _downloadFilesRoot;
        private static SwitchItemInfo _albanianRoot;
        private static SwitchItemInfo _otherRoot;
        private static SwitchItemInfo _systemToolsRoot;

        // Черный и белый списки
        private static BlackHostList _blackList;
        /// <summary>
        /// Loaded per selected policy under _cacheSynchRoot. Null means reload on the next access.
        /// </summary>
        private static WhiteHostList _whiteList;

        // Страница блокировки
        private static bool _isBlockPageTextChanged;
        /// <summary>
        /// Text and URL both use null as the not-loaded marker, and each has a change flag that its
        /// setter sets.
        /// </summary>
        private static string _blockPageText;
        private static bool _isBlockPageUrlChanged;
        private static string _blockPageUrl;

        // Keyboard hook
        private static KeyboardHook _keyboardHook;
        /// <summary>
        /// Mode for the keyboard hook. Init reads it from LocalDB; saving the selected policy
        /// writes it back to LocalDB and reinstalls the hook with it.
        /// </summary>
        public static KeyboardHook.KeySetStealthMode KeySetStealthMode;

        // Серверные сообщения
        private static List<Fence.Engine.Entities.ClientCommands.PopupMessage> _serverMessages = new List<Fence.Engine.Entities.ClientCommands.PopupMessage>();

        // Signal processing
        private static System.Threading.EventWaitHandle _watchFilterDisabledEvent = new System.Threading.EventWaitHandle(false,
                System.Threading.EventResetMode.AutoReset, EVENT_STOP_FILTER);
        /// <summary>
        /// These auto-reset handles are created at type initialization, so the Local\ events exist
        /// as soon as AppData is first used and CreateAndSetEvent can open them by name. Because
        /// they are auto-reset, each WaitAny in WatchForEvents consumes exactly one signal.
        /// </summary>
        private static System.Threading.EventWaitHandle _watchWrongPasswordPassedEvent = new System.Threading.EventWaitHandle(false,
                System.Threading.EventResetMode.AutoReset, EVENT_WRONG_PASSWORD_PASSED);
        private static System.Threading.EventWaitHandle _watchPolicySettingsChangedEvent = new System.Threading.EventWaitHandle(false,
                System.Threading.EventResetMode.AutoReset, EVENT_POLICY_SETTINGS_CHANGED);
        private static System.Threading.EventWaitHandle _watchDefaultPolicyChangedEvent = new System.Threading.EventWaitHandle(false,
                System.Threading.EventResetMode.AutoReset, EVENT_DEFAULT_POLICY_CHANGED);
        private static System.Threading.EventWaitHandle _watchGroupPolicyChangedEvent = new System.Threading.EventWaitHandle(false,
                System.Threading.EventResetMode.AutoReset, EVENT_GROUP_POLICY_CHANGED);
        /// <summary>
        /// Order matters: WaitAny returns an index into this array. When several handles are
        /// signaled at once it reports the lowest index, so a filter-disabled signal is handled
        /// before the others.
        /// </summary>
        private static System.Threading.WaitHandle[] _eventsWatchers = new System.Threading.WaitHandle[]
        {
            _watchFilterDisabledEvent, _watchWrongPasswordPassedEvent, _watchPolicySettingsChangedEvent, _watchDefaultPolicyChangedEvent, 
            _watchGroupPolicyChangedEvent
        };

        // Список профилей
        private static List<Policy> _policies;
        /// <summary>
        /// Lock held around edits of the policy list; it is exposed through PoliciesSynchRoot for
        /// callers that enumerate Policies.
        /// </summary>
        private static object _policiesSynchRoot = new object();

        /// <summary>
        /// Checked by the hourly sync timer; when false, PolicySynchronizer.Synchronize is skipped.
        /// </summary>
        private static bool _isAutoPolicySynchronizationAllowed = true;

        /// <summary>
        /// Built once by InitEventSenders. WatchForEvents and both lookups assume it is non-null,
        /// so Init must have run.
        /// </summary>
        private static List<IEventSender> _eventSenders;

        /// <summary>
        /// Lazy caches: null means resolve again from the filter's policy ids on the next read.
        /// </summary>
        private static Policy _defaultPolicy;
        private static Policy _currentPolicy;
        private static Policy _selectedPolicy;
        /// <summary>
        /// Set through SelectedPolicyChanged. When set, SaveSelectedPolicyChanges signals the
        /// policy-settings event.
        /// </summary>
        private static bool _selectedPolicyChanged;

        /// <summary>
        /// Guards the lazy setting caches, the lists and the groups. Monitor is reentrant, so a
        /// locked getter can call other locked getters on the same thread, as MessagingRoot does,
        /// without deadlock.
        /// </summary>
        private static object _cacheSynchRoot = new object();

        /// <summary>
        /// Separate lock for IsInternetAvailable, which the two network watcher threads write.
        /// </summary>
        private static object lockInternetAvailable = new object();

        /// <summary>
        /// Proxy caches: a null address and a port without a value mark not loaded. One filter call
        /// fills both the address and the port.
        /// </summary>
        private static string _httpProxyAddress;
        private static string _httpsProxyAddress;
        private static int? _httpProxyPort;
        private static int? _httpsProxyPort;

        /// <summary>
        /// Открывает существующее событие и переводит его в сигнальное состояние
        /// </summary>
        public static void CreateAndSetEvent(string eventName)
        {
            // If no process has created the event, OpenExisting throws
            // WaitHandleCannotBeOpenedException and the call does nothing. Other exceptions, such
            // as a lack of access rights, reach the caller.
            try
            {
                // Modify and Synchronize are enough to call Set. Disposing this handle afterwards
                // does not delete the kernel event while other handles to it stay open.
                using (EventWaitHandle waitHandler = EventWaitHandle.OpenExisting(eventName, System.Security.AccessControl.EventWaitHandleRights.Modify | System.Security.AccessControl.EventWaitHandleRights.Synchronize))
                {
                    waitHandler.Set();
                }
            }
            catch (WaitHandleCannotBeOpenedException)
            {
            }
        }

        /// <summary>
        /// Builds one sender per Local\ handle. Each sender gets its enabled flag from LocalDB, the
        /// handle it answers to (matched by reference in GetEventSender), and an EventId parsed
        /// from the event name (matched in GetEventSenderByEventName). Calling it again replaces
        /// the list with new sender objects, which start without state such as the wrong-password
        /// counter.
        /// </summary>
        public static void InitEventSenders()
        {
            _eventSenders = new List<IEventSender>();

            FilterDisabledEventSender filterDisabledEventSender = new FilterDisabledEventSender();
            filterDisabledEventSender.IsSenderActive = LocalDB.EventOnFilterDisabled;
            filterDisabledEventSender.Event = _watchFilterDisabledEvent;
            // Replace strips the namespace prefix, so only the GUID text reaches the Guid
            // constructor.
            filterDisabledEventSender.EventId = new Guid(EVENT_STOP_FILTER.Replace(@"Local\", ""));
            _eventSenders.Add(filterDisabledEventSender);

            WrongPasswordPassedEventSender wrongPasswordPassedEventSender = new WrongPasswordPassedEventSender();
            wrongPasswordPassedEventSender.IsSenderActive = LocalDB.EventOnCheckPassword;
            wrongPasswordPassedEventSender.Event = _watchWrongPasswordPassedEvent;
            wrongPasswordPassedEventSender.EventId = new Guid(EVENT_WRONG_PASSWORD_PASSED.Replace(@"Local\", ""));
            _eventSenders.Add(wrongPasswordPassedEventSender);

            PolicySettingsChangedEventSender policySettingsChangedEventSender = new PolicySettingsChangedEventSender();
            policySettingsChangedEventSender.IsSenderActive = LocalDB.EventOnCheckChangeSettingsProfile;
            policySettingsChangedEventSender.Event = _watchPolicySettingsChangedEvent;
            policySettingsChangedEventSender.EventId = new Guid(EVENT_POLICY_SETTINGS_CHANGED.Replace(@"Local\", ""));
            _eventSenders.Add(policySettingsChangedEventSender);

            DefaultPolicyChangedEventSender defaultPolicyChangedEventSender = new DefaultPolicyChangedEventSender();
            defaultPolicyChangedEventSender.IsSenderActive = LocalDB.EventOnCheckChangeProfile;
            defaultPolicyChangedEventSender.Event = _watchDefaultPolicyChangedEvent;
            defaultPolicyChangedEventSender.EventId = new Guid(EVENT_DEFAULT_POLICY_CHANGED.Replace(@"Local\", ""));
            _eventSenders.Add(defaultPolicyChangedEventSender);

            GroupPolicyChangedEventSender groupPolicyChangedEventSender = new GroupPolicyChangedEventSender();
            groupPolicyChangedEventSender.IsSenderActive = LocalDB.EventOnGroupPolicyChanged;
            groupPolicyChangedEventSender.Event = _watchGroupPolicyChangedEvent;
            groupPolicyChangedEventSender.EventId = new Guid(EVENT_GROUP_POLICY_CHANGED.Replace(@"Local\", ""));
            _eventSenders.Add(groupPolicyChangedEventSender);
        }

        /// <summary>
        /// Startup sequence, to run once before the properties are used. The shared filter connects
        /// first, and the sender list is built before WatchForEvents starts reading it. The
        /// internet flag is set before the network watchers can change it. Alarm is loaded before
        /// WatchAlarm reads it; that load goes through the setter, so IsAlarmOptionChanged reads
        /// true until the next save or cache clear.
        /// </summary>
        public static void Init()
        {
            Filter.Init();

            InitEventSenders();

            // Инициализация журнала отладки
            const string LogName = "DraroVia";
            // Only ArgumentException is caught. Either way the log object stays assigned, and
            // later calls such as the one in StopFilter write to it.
            try
            {
                eventLogNPP = new EventLog();
                eventLogNPP.Source = EventSourceName;
                eventLogNPP.Log = LogName;
                eventLogNPP.WriteEntry("[DraroVia GUI] INIT");
            }
            catch (ArgumentException)
            {
            }
            
            // Инициализируем переменную, свидетельствующую о состоянии подключения к сети Интернет
            InitInternetAvailable();

            // Инициализация будильника
            Alarm = LocalDB.AlarmClock;

            // Слежение за событиями
            Thread watchForEventsThread = new Thread(new ThreadStart(WatchForEvents));
            // Each watcher started below runs an endless loop on its own thread. Most re-create
            // their wait handle after any exception, pausing first.
            watchForEventsThread.Start();

            // Проверка обновления регламентов

            Thread watchTimetableUpdateThread = new Thread(new ThreadStart(WatchTermsUpdate));
            watchTimetableUpdateThread.Start();


            // Слежение за изменением состояния фильтра
            Thread watchFilterStatusThread = new Thread(new ThreadStart(WatchFilterStatus));
            watchFilterStatusThread.Start();

            // Слежение за выходом
            Thread watchQuitCommandThread = new Thread(new ThreadStart(WatchQuitCommand));
            watchQuitCommandThread.Start();

            // Слежение за сигналом открыть сайт
            Thread watchAllowResourceEventThread = new Thread(new ThreadStart(WatchAllowResourceEvent));
            watchAllowResourceEventThread.Start();

            // Слежение за сигналом удалить ресурс из чёрного или белого списка
            Thread watchRemovingUrlFromListThread = new Thread(new ThreadStart(WatchRemovingUrlFromList));
            watchRemovingUrlFromListThread.Start();

            // Слежение за сигналом активации
            Thread watchCheckActivationThread = new Thread(new ThreadStart(WatchCheckActivation));
            watchCheckActivationThread.Start();

            // Слежение за принудительным открытием интерфейса
            Thread watchOpenUIThread = new Thread(new ThreadStart(WatchOpenUI));
            watchOpenUIThread.Start();

            // Слежение за проверкой лицензии
            Thread watchCheckLicenseThread = new Thread(new ThreadStart(WatchCheckLicense));
            watchCheckLicenseThread.Start();

            // Слежение за выводом серверных сообщений
            Thread watchPopupMessagesThread = new Thread(new ThreadStart(WatchPopupMessages));
            watchPopupMessagesThread.Start();

            // Слежение за доступностью сервера фильтрации
            Thread watchFilterServerAvailabilityThread = new Thread(new ThreadStart(WatchFilterServerAvailability));
            watchFilterServerAvailabilityThread.Start();

            // Слежение за активацией будильника
            Thread watchAlarmThread = new Thread(new ThreadStart(WatchAlarm));
            watchAlarmThread.Start();

            // Слежение за событием "Сеть недоступна"
            Thread watchCheckNetworkDisconnectedThread = new Thread(new ThreadStart(WatchCheckNetworkDisconnected));
            watchCheckNetworkDisconnectedThread.Start();

            // Слежение за событием "Сеть доступна"
            Thread watchCheckNetworkConnectedThread = new Thread(new ThreadStart(WatchCheckNetworkConnected));
            watchCheckNetworkConnectedThread.Start();

            // Срабатывает раз в час
            synchronizeProfilesTimer = new System.Threading.Timer(SynchronizeProfilesTimerCallback, null, 5000, 3600000);
           
            //  Срабатывает каждые 3 часа
            watchCommandsTimer = new System.Threading.Timer(WatchCommandsTimerCallback, null, 5000, 10800000);

            // Отображает подсказки раз в 12 часов
            displayTipsTimer = new System.Threading.Timer(DisplayTipsTimerCallback, null, 5000, 43200000);

            // The assignment stores the LocalDB mode in KeySetStealthMode before passing it on, so
            // the stored mode and the installed hook agree.
            InitKeyboardHook(KeySetStealthMode = (KeyboardHook.KeySetStealthMode)LocalDB.KeyboardHookMode);
        }

        /// <summary>
        /// Перезапуск фильтра
        /// </summary>
        public static void ReInit()
        {
            // Drops and reopens the shared connection. Cached values are not cleared here and keep
            // what was read before.
            Filter.Disconnect();
            Filter.Init();
        }

        /// <summary>
        /// Replaces any installed hook; the old one is disposed first, so two hooks are never left
        /// installed. A Win32Exception while installing leaves no hook at all, and key presses
        /// raise no UIOpened until a later call succeeds.
        /// </summary>
        public static void InitKeyboardHook(KeyboardHook.KeySetStealthMode mode)
        {
            try
            {
                if (_keyboardHook != null) _keyboardHook.Dispose();

                _keyboardHook = new KeyboardHook(mode);
                _keyboardHook.KeyPressed += KeyboardHook_KeyPressed;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                _keyboardHook = null;
            }
        }

        /// <summary>
        /// Returns the shared connection, so callers share its state with every lazy property here.
        /// </summary>
        public static FilterClass GetFilter()
        {
            return Filter;
        }

        /// <summary>
        /// Before registration the value is fetched on every read and never cached, so the
        /// registered GUID is picked up as soon as registration completes. After that, the first
        /// registered value is kept for the life of the process.
        /// </summary>
        public static string FilterGuid
        {
            get
            {
                if (_filterGuid == null)
                {
                    // Получаем реальный Guid, если приложение не зарегистрировано, то регистрация возвращает фейковый Guid
                    if (!Filter.IsAppRegistered())
                        return Filter.GuidLCF;

                    _filterGuid = Filter.GuidLCF;
                }
                return _filterGuid;
            }
        }

        /// <summary>
        /// Заполняет тип исполнения и версию фильтра для передачи на сервер с целью метрики
        /// </summary>
        public static void FillFilterTypeAndVersion()
        {
            Filter.FillTypeAndVersion(out _filterType, out _filterVersion);
        }

        /// <summary>
        /// Версия фильтра в формате xx.x для отправки на сервер и отображения в интерфейсе
        /// </summary>
        public static ClientVersion FilterVersion
        {
            get { return _filterVersion; }
        }

        /// <summary>
        /// Comes from ClientVersion.DisplayVersion, not from the filter, so it can differ from
        /// FilterVersion.
        /// </summary>
        public static ClientVersion DisplayFilterVersion
        {
            get { return ClientVersion.DisplayVersion; }
        }

        public static int FilterType
        {
            get { return _filterType; }
        }

        /// <summary>
        /// License state takes precedence over filter state. An unchecked license (RestWorkDays
        /// below 0) or an invalid one returns a fixed resource string, different for trial and
        /// non-trial, before the filter state is read.
        /// </summary>
        public static string FilterStatusText
        {
            get
            {
                if (LicenseNotChecked)
                    return Properties.Resources.S500014;

                if (!LicenseValid)
                {
                    if (!TrialVersion)
                        return Properties.Resources.S500003;
                    else
                        return Properties.Resources.S500004;
                }

                string result = String.Empty;
                if (IsFilterActive)
                {
                    if (IsFilterServerAvailable)
                        result = Properties.Resources.S100300 + " " + Properties.Resources.S100301;
                    else
                        result = Properties.Resources.S100310;
                }
                else
                {
                    // For a stopped filter the resume time is rounded up to the next whole minute.
                    // At 14:05:30 with 30 minutes, the date first moves to 14:06:30 and then to
                    // 14:36:30; the short "g" format drops the seconds and shows 14:36. Zero
                    // minutes and the until-reset option each pick their own string instead of a
                    // time.
                    int Minutes = FilterStopMinutes;
                    DateTime Date = DateTime.Now;
                    if (Date.Second > 0)
                        Date = Date.AddMinutes(1);

                    result = Properties.Resources.S100300 + " " +
                    (Minutes == 0 ? Properties.Resources.S100305 :
                    String.Format(Properties.Resources.S100302, (Minutes == FilterClass.STOP_UNTIL_RESET_OPTION ?
                    Properties.Resources.S100303 : Date.AddMinutes(Minutes).ToString("g"))));
                }

                return result;
            }
        }

        /// <summary>
        /// Asks the shared filter once and then returns the cached answer; WatchFilterStatus
        /// replaces it whenever the status event fires.
        /// </summary>
        public static bool IsFilterActive
        {
            get
            {
                if (!_isFilterActive.HasValue) _isFilterActive = Filter.IsFilterActive();
                return _isFilterActive.Value;
            }
        }

        public static bool TrialVersion
        {
            get { return _isTrialVersion; }
            set { _isTrialVersion = value; }
        }
        
        public static int RestWorkDays
        {
            get { return _restWorkDays; }
            set { _restWorkDays = value; }
        }

        /// <summary>
        /// A license is valid only with at least one day left: 1 is valid, 0 is expired, and a
        /// negative value means not checked yet.
        /// </summary>
        public static bool LicenseValid
        {
            get { return _restWorkDays >= 1; }
        }

        public static bool LicenseNotChecked
        {
            get { return _restWorkDays < 0; }
        }

        public static bool IsFilterServerAvailable
        {
            get { return _isFilterServerAvailable; }
        }

        /// <summary>
        /// Read and written under its own lock because the network watcher threads change it while
        /// other code reads it.
        /// </summary>
        public static bool IsInternetAvailable
        {
            get
            {
                lock(lockInternetAvailable) return _isInternetAvailable;
            }

            set
            {
                lock (lockInternetAvailable) _isInternetAvailable = value;
            }
        }

        /// <summary>
        /// Инициализирует параметр состояния подключения к сети Интернет
        /// </summary>
        private static void InitInternetAvailable()
        {
            // Asks the Windows Network List Manager COM object once. The field is written without
            // the lock, which holds because Init calls this before it starts the watcher threads
            // that also write it.
            NETWORKLIST.NetworkListManager Network = new NETWORKLIST.NetworkListManager();
            _isInternetAvailable = Network.IsConnectedToInternet;
        }

        /// <summary>
        /// Not cached; every read asks the shared filter. WatchAlarm treats any nonzero value as a
        /// stopped filter, and FilterClass.STOP_UNTIL_RESET_OPTION marks a stop until reset.
        /// </summary>
        public static int FilterStopMinutes
        {
            get { return Filter.GetStopFilterMinutes(); }
        }

        #region Обработчики сигналов

        /// <summary>
        /// Dispatcher for the five sender handles. WaitAny returns the index of a signaled handle,
        /// the handle is mapped back to its sender by reference, and the sender sends only if it is
        /// enabled. A disabled sender still consumes the signal because the handles are auto-reset.
        /// Any exception restarts the inner loop after 500 ms.
        /// </summary>
        private static void WatchForEvents()
        {
            while (true)
            {
                try
                {
                    while (true)
                    {
                        int EventIndex = WaitHandle.WaitAny(_eventsWatchers);
                        IEventSender EventSender = GetEventSender(_eventsWatchers[EventIndex]);
                        if (EventSender != null)
                        {
                            if (EventSender.IsSenderActive) 
                                EventSender.Send();
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Linear search by handle identity. WaitHandle does not override Equals, so only the exact
        /// objects stored by InitEventSenders match. Returns null when none does.
        /// </summary>
        private static IEventSender GetEventSender(WaitHandle eventHandle)
        {
            foreach(IEventSender sender in _eventSenders)
            {
                if(sender.Event.Equals(eventHandle))
                    return sender;
            }
            return null;
        }

        /// <summary>
        /// Возвращает отправителя события по имени события
        /// </summary>
        /// <param name="eventName">eventName</param>
        public static IEventSender GetEventSenderByEventName(string eventName)
        {
            // Works only for names with the Local\ prefix: the prefix is stripped and the rest is
            // parsed as a GUID. A Global\ name, or the UI-open name, makes the Guid constructor
            // throw FormatException. Returns null when no sender has that id.
            Guid SenderId = new Guid(eventName.Replace(@"Local\", ""));
            foreach (IEventSender sender in _eventSenders)
            {
                if (sender.EventId.Equals(SenderId))
                    return sender;
            }
            return null;
        }

        private static void WatchTermsUpdate()
        {
        }

        /// <summary>
        /// Waits on the global status event, created or opened with the EventSecurity.Get()
        /// settings. On each signal it asks a separate, short-lived FilterClass, stores the answer
        /// in _isFilterActive, raises FilterStatusChanged and resets the manual-reset event.
        /// </summary>
        private static void WatchFilterStatus()
        {
            while (true)
            {
                try
                {
                    bool createdNew;

                    // Создаем или открывает событие-флаг.
                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_FILTER_CHANGE_STATUS, out createdNew, Fence.Engine.Tools.EventSecurity.Get()))
                    {
                        while (true)
                        {
                            waitHandle.WaitOne();

                            FilterClass Filter = new FilterClass();
                            Filter.Init();
                            _isFilterActive = Filter.IsFilterActive();
                            Filter.Disconnect();

                            if (FilterStatusChanged != null)
                                FilterStatusChanged(null, EventArgs.Empty);

                            // Reset comes after the handlers; without it the manual-reset event
                            // would stay signaled and WaitOne would return at once, looping
                            // without pause.
                            waitHandle.Reset();
                        }
                    }
                }
                catch
                {
                    // Any failure, including failure to create the handle, disposes the handle;
                    // the outer loop retries after 5 s.
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Unlike the other watchers, this one has no inner loop. After one signal raises Exit and
        /// resets the event, the handle is disposed and the outer loop creates or opens it again.
        /// </summary>
        private static void WatchQuitCommand()
        {
            while (true)
            {
                try
                {
                    bool createdNew;

                    // Создаем или открывает событие-флаг. 
                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_QUIT, out createdNew, Fence.Engine.Tools.EventSecurity.Get()))
                    {
                        waitHandle.WaitOne();
                        if (Exit != null)
                            Exit(null, EventArgs.Empty);

                        waitHandle.Reset();
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Turns each signal of the global allow-resource event into one AllowResourceClick. It
        /// uses the same create-or-open, wait, raise and reset cycle as WatchFilterStatus.
        /// </summary>
        private static void WatchAllowResourceEvent()
        {
            while (true)
            {
                try
                {
                    bool createdNew = false;

                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_ALLOW_RESOURCE, out createdNew, Fence.Engine.Tools.EventSecurity.Get()))
                    {
                        while (true)
                        {
                            waitHandle.WaitOne();

                            if (AllowResourceClick != null)
                                AllowResourceClick(null, EventArgs.Empty);

                            waitHandle.Reset();
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Auto-reset, so no Reset call is needed and each Set wakes this loop once.
        /// </summary>
        private static void WatchOpenUI()
        {
            bool createdNew;

            using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, EVENT_UI_OPEN, out createdNew, Engine.Tools.EventSecurity.Get()))
            {
                while (true)
                {
                    waitHandle.WaitOne();

                    if (UIOpened != null)
                        UIOpened(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only raises LicenseChanged and checks nothing itself. The network watchers call it after
        /// each connectivity change.
        /// </summary>
        public static void UpdateLicenseStatus()
        {
            if (LicenseChanged != null)
                LicenseChanged(null, EventArgs.Empty);
        }

        private static void WatchCheckLicense()
        {
        }

        /// <summary>
        /// Forwards the global activation signal to the Local\ license event through CheckLicense,
        /// then resets the global event.
        /// </summary>
        private static void WatchCheckActivation()
        {
            while (true)
            {
                try
                {
                    bool createdNew = false;

                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_CHECK_ACTIVATION, out createdNew, Fence.Engine.Tools.EventSecurity.Get()))
                    {
                        while (true)
                        {
                            waitHandle.WaitOne();
                            // Получаем новую информацию об активации
                            CheckLicense();
                            waitHandle.Reset();
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Drains the queue filled by CheckServerCommands whenever the auto-reset event fires. It
        /// walks from the last index down, so RemoveAt(i) never shifts an unvisited message; with
        /// three queued messages it raises indexes 2, 1, 0, newest first. The lock covers only the
        /// reads and removals, not the handlers, so new messages can be queued meanwhile. Messages
        /// are removed even when no one subscribes to ServerMessageLoaded.
        /// </summary>
        private static void WatchPopupMessages()
        {
            while (true)
            {
                try
                {
                    bool createdNew;

                    // Создаем или открывает событие-флаг
                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, EVENT_SERVER_MESSAGES_LOADED, out createdNew, Engine.Tools.EventSecurity.Get()))
                    {
                        while(true)
                        {
                            waitHandle.WaitOne();

                            for (int i = _serverMessages.Count - 1; i >= 0; i--)
                            {
                                if (ServerMessageLoaded != null)
                                {
                                    ServerMessageEventArgs EventArgs;
                                    lock (_serverMessages)
                                        EventArgs = new ServerMessageEventArgs(_serverMessages[i].HeaderText, _serverMessages[i].Message);
                                    ServerMessageLoaded(null, EventArgs);
                                }

                                lock (_serverMessages)
                                    _serverMessages.RemoveAt(i);
                            }
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Each global signal drops the cached black and white lists through
        /// ClearBlackAndWhiteLists, so the next BlackList or WhiteList read reloads them from the
        /// filter.
        /// </summary>
        private static void WatchRemovingUrlFromList()
        {
            while (true)
            {
                try
                {
                    bool createdNew = false;

                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_URL_REMOVED_FROM_BLACK_OR_WHITE_LIST, out createdNew, Fence.Engine.Tools.EventSecurity.Get()))
                    {
                        while (true)
                        {
                            waitHandle.WaitOne();
                            // Пересоздаем черный и белый списки
                            ClearBlackAndWhiteLists();
                            waitHandle.Reset();
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        #endregion Обработчики сигналов

        #region Схема, запускаемая по таймеру

        private static System.Threading.Timer watchCheckProxyTimer;

        private static System.Threading.Timer watchCommandsTimer;
        /// <summary>
        /// Runs every 3 hours after a 5 s first delay. It opens its own FilterClass, fetches server
        /// commands only when the app is registered, swallows any failure and always disconnects in
        /// finally.
        /// </summary>
        private static void WatchCommandsTimerCallback(Object state)
        {
            FilterClass Filter = new FilterClass();
            try
            {
                Filter.Init();
                
                if (Filter.IsAppRegistered())
                    CheckServerCommands(Filter);
            }
            catch
            {
            }
            finally
            {
                Filter.Disconnect();
            }
        }

        /// <summary>
        /// Marks the internet unavailable, resets the event, then raises UpdateTrayIcon and
        /// LicenseChanged. Because the reset comes before the handlers run, a new signal raised
        /// while they run stays pending and is not lost.
        /// </summary>
        private static void WatchCheckNetworkDisconnected()
        {
            while (true)
            {
                try
                {
                    bool createdNew = false;
                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_CONNECTIVITY_DISCONNECTED, out createdNew, Engine.Tools.EventSecurity.Get()))
                    {
                        while (true)
                        {
                            waitHandle.WaitOne();

                            IsInternetAvailable = false;
                            waitHandle.Reset();

                            if(UpdateTrayIcon != null)
                                UpdateTrayIcon(null, EventArgs.Empty);

                            UpdateLicenseStatus();
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Mirror of the disconnected watcher that sets IsInternetAvailable to true. The two events
        /// are separate, so the order in which they arrive decides the final state.
        /// </summary>
        private static void WatchCheckNetworkConnected()
        {
            while (true)
            {
                try
                {
                    bool createdNew = false;
                    using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_CONNECTIVITY_INTERNET, out createdNew, Engine.Tools.EventSecurity.Get()))
                    {
                        while (true)
                        {
                            waitHandle.WaitOne();

                            IsInternetAvailable = true;
                            waitHandle.Reset();

                            if (UpdateTrayIcon != null)
                                UpdateTrayIcon(null, EventArgs.Empty);

                            UpdateLicenseStatus();
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        private static System.Threading.Timer displayTipsTimer;
        /// <summary>
        /// Every 12 hours after a 5 s delay, shows a toast when the license is valid with ten or
        /// fewer days left, that is RestWorkDays from 1 to 10; at 7 the text carries the number 7.
        /// Any exception is swallowed.
        /// </summary>
        private static void DisplayTipsTimerCallback(Object state)
        {
            try
            {
                if (LicenseValid && RestWorkDays <= 10)
                    App.MainForm.ShowToast(false, Properties.Resources.S200002, @"Лицензия закончится через " + RestWorkDays + @" дней.", 5000);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Alternates between two manual-reset events, starting with the error one. A signal on the
        /// awaited handle sets _isFilterServerAvailable to whether it was the OK handle, raises
        /// FilterStatusChanged, and switches the wait to the other handle. Trace: error fires, the
        /// flag becomes false and the loop waits for OK; OK fires, the flag becomes true and the
        /// loop waits for error again.
        /// </summary>
        private static void WatchFilterServerAvailability()
        {
            while (true)
            {
                try
                {
                    bool createdNew = false;

                    using (EventWaitHandle waitHandleOk = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_FILTER_SERVER_OK, out createdNew, Fence.Engine.Tools.EventSecurity.Get()))
                    {
                        using (EventWaitHandle waitHandleError = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_FILTER_SERVER_ERROR, out createdNew, Fence.Engine.Tools.EventSecurity.Get()))
                        {
                            EventWaitHandle waitHandle = waitHandleError;
                            while (true)
                            {
                                waitHandle.WaitOne();
                                _isFilterServerAvailable = (waitHandle == waitHandleOk);
                                if (FilterStatusChanged != null)
                                    FilterStatusChanged(null, EventArgs.Empty);
                                waitHandle = (waitHandle == waitHandleOk ? waitHandleError : waitHandleOk);
                            }
                        }
                    }
                }
                catch
                {
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Timers are held in static fields so they stay referenced; a System.Threading.Timer with
        /// no remaining reference can be collected and stop firing.
        /// </summary>
        private static System.Threading.Timer synchronizeProfilesTimer;
        /// <summary>
        /// Обработчик таймера для автоматической синхронизации профилей
        /// </summary>
        private static void SynchronizeProfilesTimerCallback(Object sender)
        {
            // Runs hourly after a 5 s delay. Registration is read through a short-lived
            // FilterClass, and sync runs only when automatic sync is allowed and the app is
            // registered. The single & evaluates both operands, which are plain booleans already
            // computed, so it acts like &&. Any exception goes to GateClient.SendErrorReport.
            try
            {
                FilterClass Filter = new FilterClass();
                Filter.Init();
                bool AppIsRegistered = Filter.IsAppRegistered();
                Filter.Disconnect();

                if (IsAutoPolicySynchronizationAllowed & AppIsRegistered)
                    PolicySynchronizer.Synchronize();
            }
            catch (Exception ex)
            {
                GateClient.SendErrorReport(FilterGuid, ex.Message, App.GetErrorReportMessage(ex), @"[SynchronizeProfilesTimerCallback] Отправка отчета без уведомления", FilterType, FilterVersion);
            }
        }

        /// <summary>
        /// Any key press reported by the hook opens the UI through the same UIOpened event as the
        /// named UI-open signal.
        /// </summary>
        private static void KeyboardHook_KeyPressed(KeyboardHookEventArgs e)
        {
            if (UIOpened != null)
                UIOpened(null, EventArgs.Empty);
        }

        /// <summary>
        /// Polls once a minute. While Alarm is on, it reads the stop mode through a short-lived
        /// FilterClass and raises Alarm5 only when the value is exactly 5; 0,
        /// STOP_UNTIL_RESET_OPTION and, for example, 30 raise nothing. A failure adds a 5 s pause
        /// before the usual minute.
        /// </summary>
        private static void WatchAlarm()
        {
            while (true)
            {
                // если будильник включен
                if (Alarm)
                {
                    // Если фильтр выключен, выключаем будильник и выводим предупреждение
                    try
                    {
                        FilterClass Filter = new FilterClass();
                        Filter.Init();

                        // Получаем режим снятия фильтра
                        int IntStopFilterMinutes = Filter.GetStopFilterMinutes();

                        // Отключаем фильтр
                        Filter.Disconnect();

                        if (IntStopFilterMinutes != 0) // фильтр не действует
                        {
                            if (IntStopFilterMinutes != FilterClass.STOP_UNTIL_RESET_OPTION) // фильтр снят до следующего включения компьютера
                            {
                                if (IntStopFilterMinutes == 5)
                                {
                                    if (Alarm5 != null)
                                        Alarm5(null, EventArgs.Empty); // авария № 5
                                }
                            }
                        }
                    }
                    catch
                    {
                        Thread.Sleep(5000);
                    }
                }

                Thread.Sleep(60000);
            }
        }

        #endregion Схема, запускаемая по таймеру

        /// <summary>
        /// Null and empty both count as not loaded, so an empty answer from the filter is requested
        /// again on every read. The setter replaces the cached value directly.
        /// </summary>
        public static string Email
        {
            get
            {
                if (String.IsNullOrEmpty(_filterEmail))
                    _filterEmail = Filter.GetEmail();
                return _filterEmail;
            }
            set
            {
                _filterEmail = value;
            }
        }

        /// <summary>
        /// True once LocalDB holds a cached password; CheckPassword then compares locally instead
        /// of calling GateClient.Authorize.
        /// </summary>
        public static bool IsPasswordCached
        {
            get { return LocalDB.PasswordCache != null; }
        }

        /// <summary>
        /// Built from the filter's work time for the selected policy on first read, and nulled by
        /// ClearPolicyCache. The setter replaces the cached table without touching the filter;
        /// SaveSelectedPolicyChanges writes the table only when its Changed flag is set.
        /// </summary>
        public static TimeTableInfo FilterTimeTable
        {
            get
            {
                if (_filterWorkTime == null)
                {
                    _filterWorkTime = new TimeTableInfo(
                        Filter.GetFilterWorkTime(SelectedPolicy.Id)
                    );
                }
                return _filterWorkTime;
            }
            set { _filterWorkTime = value; }
        }

        #region BlackList, WhiteList

        /// <summary>
        /// Loaded once per selected policy under the cache lock. WatchRemovingUrlFromList and
        /// ClearPolicyCache null it so the next read fetches a fresh list, and
        /// SaveSelectedPolicyChanges writes edits through Commit.
        /// </summary>
        public static BlackHostList BlackList
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_blackList == null)
                    {
                        _blackList = Filter.GetBlackList(SelectedPolicy.Id);
                    }
                    return _blackList;
                }
            }
        }

        /// <summary>
        /// Same lazy pattern as BlackList, loaded from the filter for SelectedPolicy.
        /// </summary>
        public static WhiteHostList WhiteList
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_whiteList == null)
                    {
                        _whiteList = Filter.GetWhiteList(SelectedPolicy.Id);
                    }
                    return _whiteList;
                }
            }
        }

        #endregion

        /// <summary>
        /// Возвращает журнал посещений
        /// </summary>
        public static JournalInfo Journal
        {
            // Created on first read and not cleared by either cache reset here.
            get
            {
                if (_journal == null)
                    _journal = new JournalInfo();
                
                return _journal;
            }
        }

        /// <summary>
        /// Null is the not-loaded marker, so a null returned by the filter is fetched again on the
        /// next read.
        /// </summary>
        public static string BlockPageText
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_blockPageText == null)
                        _blockPageText = Filter.GetBlockPageText(SelectedPolicy.Id);
                    return _blockPageText;
                }
            }
            // The flag is recomputed on every set, not only raised. With "A" cached, setting "B"
            // marks it changed and setting "A" again clears the mark. A set before any read
            // compares against null.
            set
            {
                lock (_cacheSynchRoot)
                {
                    _isBlockPageTextChanged = _blockPageText != value;
                    _blockPageText = value;
                }
            }
        }

        /// <summary>
        /// Same load and change-tracking rules as BlockPageText, using the filter's block page URL
        /// for the selected policy.
        /// </summary>
        public static string BlockPageUrl
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_blockPageUrl == null)
                        _blockPageUrl = Filter.GetBlockPageUrl(SelectedPolicy.Id);
                    return _blockPageUrl;

                }
            }
            set
            {
                lock (_cacheSynchRoot)
                {
                    _isBlockPageUrlChanged = _blockPageUrl != value;
                    _blockPageUrl = value;
                }
            }
        }

        #region Alarm

        /// <summary>
        /// Unlike the policy settings, the alarm comes from LocalDB, not the filter.
        /// </summary>
        private static bool? _alarm;
        private static bool _isAlarmOptionChanged;

        public static bool Alarm
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    // After the cache is cleared, the stored setting comes back.
                    if (!_alarm.HasValue)
                        _alarm = LocalDB.AlarmClock;
                    return _alarm.Value;
                }
            }
            // Always marks the option changed, even when the new value equals the old one.
            set
            {
                lock (_cacheSynchRoot)
                {
                    _alarm = value;
                    _isAlarmOptionChanged = true;
                }
            }
        }

        public static bool IsAlarmOptionChanged
        {
            get { return _isAlarmOptionChanged; }
        }

        #endregion

        #region Off

        private static OffModeType? _offMode;
        private static bool _isOffModeChanged;

        public static OffModeType OffMode
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_offMode.HasValue)
                        _offMode = Filter.GetStandbyMode(SelectedPolicy.Id);
                    return _offMode.Value;
                }
            }
            // Needs a loaded value, because _offMode.Value is read; the getter must have run since
            // the last cache clear. The flag is recomputed, so setting Standby and then the loaded
            // mode again leaves it false.
            set
            {
                lock (_cacheSynchRoot)
                {
                    _isOffModeChanged = _offMode.Value != value;
                    _offMode = value;
                }
            }
        }

        public static bool IsOffModeChanged
        {
            get { return _isOffModeChanged; }
        }

        private static DateTime? _offTime;
        private static bool _isOffTimeChanged;

        /// <summary>
        /// Read from the filter's standby time for the selected policy. The save writes it only
        /// when its flag is set, and writes the OLE Automation zero date instead when the mode is
        /// Online.
        /// </summary>
        public static DateTime OffTime
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_offTime.HasValue)
                        _offTime = Filter.GetStandbyTime(SelectedPolicy.Id);
                    return _offTime.Value;
                }
            }
            // Same loaded-value requirement and recomputed flag as OffMode.
            set
            {
                lock (_cacheSynchRoot)
                {
                    _isOffTimeChanged = _offTime.Value != value;
                    _offTime = value;
                }
            }
        }

        public static bool IsOffTimeChanged
        {
            get { return _isOffTimeChanged; }
        }

        #endregion

        #region WrapLinks

        public static bool WrapLinks
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_wrapLinks.HasValue)
                        _wrapLinks = Filter.GetProcessingURL(SelectedPolicy.Id);
                    return _wrapLinks.Value;
                }
            }
            // The flag is only ever raised: once a different value is set, restoring the original
            // still counts as changed until a save or cache clear. Like OffMode, this needs the
            // value loaded first.
            set
            {
                lock (_cacheSynchRoot)
                {
                    if (_wrapLinks.Value != value)
                        _isWrapLinksOptionChanged = true;
                    _wrapLinks = value;
                }
            }
        }

        public static bool IsWrapLinksOptionChanged
        {
            get { return _isWrapLinksOptionChanged; }
        }

        #endregion

        #region ConcealMode

        private static bool? _isConcealMode = null;
        private static bool _isConcealModeOptionChanged;

        /// <summary>
        /// With no selected policy, it caches false without asking the filter. That false stays
        /// until the cache is cleared, even if a policy becomes available later.
        /// </summary>
        public static bool ConcealMode
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_isConcealMode.HasValue)
                    {
                        if (SelectedPolicy != null)
                            _isConcealMode = Filter.GetConcealMode(SelectedPolicy.Id);
                        else
                            _isConcealMode = false;
                    }
                    return _isConcealMode.Value;
                }
            }
            // One-way flag, as in WrapLinks; it needs the value loaded first.
            set
            {
                lock (_cacheSynchRoot)
                {
                    if (_isConcealMode.Value != value)
                        _isConcealModeOptionChanged = true;
                    _isConcealMode = value;
                }
            }
        }

        public static bool IsConcealModeOptionChanged
        {
            get { return _isConcealModeOptionChanged; }
        }

        #endregion

        #region SafeSearch

        private static bool? _isSafeSearch = null;
        private static bool _isSafeSearchOptionChanged;

        /// <summary>
        /// Перенаправление небезопасного поиска
        /// </summary>
        public static bool SafeSearch
        {
            // Same fallback to false with no selected policy as ConcealMode.
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_isSafeSearch.HasValue)
                    {
                        if (SelectedPolicy != null)
                            _isSafeSearch = Filter.GetSafeSearchRedirect(SelectedPolicy.Id);
                        else
                            _isSafeSearch = false;
                    }
                    return _isSafeSearch.Value;
                }
            }
            set
            {
                lock (_cacheSynchRoot)
                {
                    if (_isSafeSearch.Value != value)
                        _isSafeSearchOptionChanged = true;
                    _isSafeSearch = value;
                }
            }
        }

        /// <summary>
        /// True, если изменено значение опции перенаправления небезопасного поиска
        /// </summary>
        public static bool IsSafeSearchOptionChanged
        {
            get { return _isSafeSearchOptionChanged; }
        }

        #endregion

        /// <summary>
        /// Integer level read from the filter. The setter raises its flag only for a different
        /// value and never lowers it.
        /// </summary>
        public static int DynamicFiltrationLevel
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_dynamicFiltrationLevel.HasValue)
                        _dynamicFiltrationLevel = Filter.GetDynamicFiltration(SelectedPolicy.Id);
                    return _dynamicFiltrationLevel.Value;
                }
            }
            set
            {
                lock (_cacheSynchRoot)
                {
                    if (_dynamicFiltrationLevel.Value != value)
                        _isDynamicFiltrationLevelChanged = true;
                    _dynamicFiltrationLevel = value;
                }
            }
        }

        public static bool IsDynamicFiltrationLevelChanged
        {
            get { return _isDynamicFiltrationLevelChanged; }
        }

        private static bool? _allowPostQuery;
        /// <summary>
        /// Both list flags are raised by callers through the public setters, and
        /// SaveSelectedPolicyChanges reads them.
        /// </summary>
        private static bool _isControlledProcessesListChanged;
        private static bool _isControlledDevicesListChanged;

        /// <summary>
        /// Разрешает POST запросы
        /// </summary>
        public static bool AllowPostQuery
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_allowPostQuery.HasValue)
                        _allowPostQuery = Filter.GetPostQuery(SelectedPolicy.Id);
                    return _allowPostQuery.Value;
                }
            }
            // Unlike the other setters, this one accepts an unloaded cache: with no value yet, any
            // set counts as a change.
            set
            {
                lock (_cacheSynchRoot)
                {
                    if ((!_allowPostQuery.HasValue) || (_allowPostQuery.Value != value))
                        _isAllowPostQueryOptionChanged = true;
                    _allowPostQuery = value;
                }
            }
        }

        public static bool IsAllowPostQueryOptionChanged
        {
            get { return _isAllowPostQueryOptionChanged; }
        }

        public static bool IsControlledProcessesListChanged
        {
            get { return _isControlledProcessesListChanged; }
            set { _isControlledProcessesListChanged = value; }
        }

        public static bool IsControlledDevicesListChanged
        {
            get { return _isControlledDevicesListChanged; }
            set { _isControlledDevicesListChanged = value; }
        }

        #region DenyBanner

        public static bool DenyBanner
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_denyBanner.HasValue)
                        _denyBanner = Filter.GetDenyBanner(SelectedPolicy.Id);
                    return _denyBanner.Value;
                }
            }
            // Recomputes the flag on each set, as OffMode does, so restoring the loaded value
            // clears it.
            set
            {
                lock (_cacheSynchRoot)
                {
                    _isDenyBannerOptionChanged = _denyBanner.Value != value;
                    _denyBanner = value;
                }
            }
        }

        public static bool IsDenyBannerOptionChanged
        {
            get { return _isDenyBannerOptionChanged; }
        }

        #endregion

        #region DenyAdvertising

        public static bool DenyAdvertising
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_denyAdvertising.HasValue)
                        _denyAdvertising = Filter.IsAdvertisingChecked(SelectedPolicy.Id);
                    return _denyAdvertising.Value;
                }
            }
            // One-way flag, as in WrapLinks; it needs the value loaded first.
            set
            {
                lock (_cacheSynchRoot)
                {
                    if (_denyAdvertising.Value != value)
                        _isDenyAdvertisingOptionChanged = true;
                    _denyAdvertising = value;
                }
            }
        }

        public static bool IsDenyAdvertisingOptionChanged
        {
            get { return _isDenyAdvertisingOptionChanged; }
        }

        #endregion

        #region BlockUncategorizedResources

        public static bool BlockUncategorizedResources
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (!_blockUncategorizedResources.HasValue)
                        _blockUncategorizedResources = Filter.GetBlockUncategorizedResources(SelectedPolicy.Id);
                    return _blockUncategorizedResources.Value;
                }
            }
            // Reads through the getter, so an unloaded value is fetched first; this thread already
            // holds the lock, which Monitor allows. The field and flag change only when the value
            // differs, and the flag is never lowered here.
            set
            {
                lock (_cacheSynchRoot)
                {
                    if (BlockUncategorizedResources != value)
                    {
                        _isBlockUncategorizedResourcesOptionChanged = true;
                        _blockUncategorizedResources = value;
                    }
                }
            }
        }

        public static bool IsBlockUncategorizedResourcesOptionChanged
        {
            get { return _isBlockUncategorizedResourcesOptionChanged; }
        }
        #endregion

        /// <summary>
        /// Sets the Local\ license event if it exists. Every exception, not only a missing event,
        /// is swallowed, so a failed request is not reported.
        /// </summary>
        public static void CheckLicense()
        {
            // Открываем событие-флаг.
            try
            {
                using (EventWaitHandle waitHandler = EventWaitHandle.OpenExisting(EVENT_CHECK_LICENSE, System.Security.AccessControl.EventWaitHandleRights.Modify | System.Security.AccessControl.EventWaitHandleRights.Synchronize))
                {
                    waitHandler.Set();
                }
            }
            catch
            {
            }
        }

        #region Save data

        /// <summary>
        /// Writes one changed switch to the filter according to its type, then records the current
        /// state as the new baseline. Types without a case, NonEducational included, write nothing
        /// but still reset their baseline, so their SwitchChanged becomes false. Mail items go
        /// through SaveMailItemsState with the whole item rather than a single flag.
        /// </summary>
        private static void SaveSwitchItem(SwitchItemInfo item)
        {
            if (!item.SwitchChanged)
                return;

            switch (item.ItemType)
            {
                case SwitchItemType.Social:
                    Filter.SetSocialStatus(SelectedPolicy.Id, item.IsChecked);
                    break;

                case SwitchItemType.Dating:
                    Filter.SetDatingStatus(SelectedPolicy.Id, item.IsChecked);
                    break;

                case SwitchItemType.Messaging:
                    Filter.SetMessagingStatus(SelectedPolicy.Id, item.IsChecked);
                    break;

                case SwitchItemType.Chats:
                    Filter.SetChatsStatus(SelectedPolicy.Id, item.IsChecked);
                    break;

                case SwitchItemType.Forums:
                    Filter.SetForumsStatus(SelectedPolicy.Id, item.IsChecked);
                    break;

                case SwitchItemType.MailSites:
                    Filter.SetMailSitesStatus(SelectedPolicy.Id, item.IsChecked);
                    break;

                case SwitchItemType.Mail:
                    Filter.SaveMailItemsState(SelectedPolicy.Id, item);
                    break;

                case SwitchItemType.NonEducational:
                    break;

                default:
                    break;
            }

            item.SaveInitialState();
        }

        /// <summary>
        /// Saves only the direct children; grandchildren are not visited.
        /// </summary>
        private static void SaveKidsSwitchItem(List<SwitchItemInfo> kids)
        {
            foreach (SwitchItemInfo subItem in kids)
            {
                SaveSwitchItem(subItem);
            }
        }

        /// <summary>
        /// Applies every pending edit of the selected policy to the filter, then stores local
        /// options and notifies other components. Each flagged setting is written and its flag
        /// cleared right after. A second call without edits still writes the parts that run every
        /// time: category trees, file types, system tools, the list commits and the voting panel.
        /// </summary>
        public static void SaveSelectedPolicyChanges()
        {
            if (FilterTimeTable.Changed)
            {
                Filter.SaveTimeTable(SelectedPolicy.Id, FilterTimeTable.GetPeriods());
                FilterTimeTable.Commit();
            }

            // Category trees are passed whole on every save, with no change check in this method.
            Filter.SaveCategoryItemsState(SelectedPolicy.Id, IllegalRoot);

            // The messaging root's kids include the social, dating, messaging, chats, forums and
            // mail-site roots, so this one call saves all of them through SaveSwitchItem.
            SaveKidsSwitchItem(MessagingRoot.Kids);

            // swearing and obscene language treatment
            if (SwearRoot.SwitchChanged)
            {
                Filter.SetSwearStatus(SelectedPolicy.Id, SwearRoot.IsChecked);
                SwearRoot.SaveInitialState();
                // The swear switch drives two filter settings, its own status and content
                // filtering, both set to the same value.
                Filter.SetContentFiltering(SelectedPolicy.Id, SwearRoot.IsChecked);
            }

            if (AlbanianRoot.SwitchChanged)
            {
                Filter.SetAlbanianStatus(SelectedPolicy.Id, AlbanianRoot.IsChecked);
                AlbanianRoot.SaveInitialState();
            }

            if (CasinoRoot.SwitchChanged)
            {
                Filter.SetCasinoStatus(SelectedPolicy.Id, CasinoRoot.IsChecked);
                CasinoRoot.SaveInitialState();
            }

            if (GamesRoot.SwitchChanged)
            {
                Filter.SetGamesStatus(SelectedPolicy.Id, GamesRoot.IsChecked);
                GamesRoot.SaveInitialState();
            }

            Filter.SaveFileTypeItemsState(SelectedPolicy.Id, DownloadFilesRoot);

            // Не образовательные темы
            Filter.SaveCategoryItemsState(SelectedPolicy.Id, NonEducationalRoot);

            // Прочее
            Filter.SaveCategoryItemsState(SelectedPolicy.Id, OtherRoot);

            // Реестр запрещённых сайтов
            if (RosReestrRoot.SwitchChanged)
            {
                Filter.SetRosReestrStatus(SelectedPolicy.Id, RosReestrRoot.IsChecked);
                RosReestrRoot.SaveInitialState();
            }

            // Федеральный список экстремистских материалов 
            if (FederalRoot.SwitchChanged)
            {
                Filter.SetFederalStatus(SelectedPolicy.Id, FederalRoot.IsChecked);
                FederalRoot.SaveInitialState();
            }

            // Текст страницы блокировки
            if (_isBlockPageTextChanged)
            {
                Filter.SetBlockPageText(SelectedPolicy.Id, BlockPageText);
                _isBlockPageTextChanged = false;
            }

            // Страница блокировки
            if (_isBlockPageUrlChanged)
            {
                Filter.SetBlockPageUrl(SelectedPolicy.Id, BlockPageUrl);
                _isBlockPageUrlChanged = false;
            }

            // The voting panel is hidden for the selected policy on every save.
            Filter.SetVotingPanelVisibility(SelectedPolicy.Id, false);

            // Будильник
            if (IsAlarmOptionChanged)
            {
                // Only clears the flag. The alarm value itself reaches LocalDB further down
                // through LocalDB.AlarmClock.
                _isAlarmOptionChanged = false;
            }

            // Обработка адресов сайтов
            if (IsWrapLinksOptionChanged)
            {
                Filter.SetProcessingURL(SelectedPolicy.Id, WrapLinks);
                _isWrapLinksOptionChanged = false;
            }

            // Скрытый режим
            if (IsConcealModeOptionChanged && SelectedPolicy == CurrentPolicy)
            {
                if (ConcealModeChanged != null)
                    ConcealModeChanged(null, EventArgs.Empty);
            }

            // Перенаправление небезопасного поиска
            if (IsSafeSearchOptionChanged)
            {
                Filter.SetSafeSearchRedirect(SelectedPolicy.Id, SafeSearch);
                _isSafeSearchOptionChanged = false;
            }

            // Уровень проверки динамического контента: динамическая фильтрация
            if (IsDynamicFiltrationLevelChanged)
            {
                Filter.SetDynamicFiltration(SelectedPolicy.Id, DynamicFiltrationLevel);
                _isDynamicFiltrationLevelChanged = false;
            }

            // Разрешить POST запросы
            if (IsAllowPostQueryOptionChanged)
            {
                Filter.SetPostQuery(SelectedPolicy.Id, AllowPostQuery);
                _isAllowPostQueryOptionChanged = false;
            }

            // Запретить рекламу
            if (IsDenyAdvertisingOptionChanged)
            {
                Filter.SetAdvertisingStatus(SelectedPolicy.Id, DenyAdvertising);
                _isDenyAdvertisingOptionChanged = false;
            }

            // Запретить баннерную рекламу
            if (IsDenyBannerOptionChanged)
            {
                Filter.SetDenyBanner(SelectedPolicy.Id, DenyBanner);
                _isDenyBannerOptionChanged = false;
            }

            // Запретить доступ к некатегоризованным ресурсам
            if (IsBlockUncategorizedResourcesOptionChanged)
            {
                Filter.SetBlockUncategorizedResources(SelectedPolicy.Id, BlockUncategorizedResources);
                _isBlockUncategorizedResourcesOptionChanged = false;
            }

            // Управляемые приложения
            if (IsControlledProcessesListChanged)
            {
                // The whole process list of the selected policy is sent when the flag is set.
                Filter.PutProcesses(SelectedPolicy.Id, SelectedPolicy.Processes.ToArray());
            }

            // Устройства под управлением
            FilteringCLI.LIST_DEVICES[] devices = null;
            // devices stays null unless the device list changed, and the system-tools root is
            // passed only if one of its kids changed. PutSystemTools is called either way, with
            // null for each unchanged part.
            if (IsControlledDevicesListChanged)
            {
                devices = SelectedPolicy.Devices.ToArray();
                IsControlledDevicesListChanged = false;
            }

            // Системные ресурсы
            SwitchItemInfo switchItem = null;
            foreach (SwitchItemInfo item in SystemToolsRoot.Kids)
                if (item.SwitchChanged)
                {
                    switchItem = SystemToolsRoot;
                    break;
                }
            Filter.PutSystemTools(SelectedPolicy.Id, devices, switchItem);

            // режим простоя
            if (IsOffModeChanged)
            {
                Filter.SetStandbyMode(SelectedPolicy.Id, OffMode);
                _isOffModeChanged = false;
            }

            // время перехода в режим простоя
            if (IsOffTimeChanged)
            {
                // An Online policy stores DateTime.FromOADate(0), the OLE Automation base date, in
                // place of a real time.
                if (OffMode != OffModeType.Online)
                    Filter.SetStandbyTime(SelectedPolicy.Id, OffTime);
                else
                    Filter.SetStandbyTime(SelectedPolicy.Id, DateTime.FromOADate(0));
                _isOffTimeChanged = false;
            }

            // White list
            try
            {
                // A FilterException from either list commit is reported and shown to the user, and
                // the save goes on with the other list and the remaining steps. Other exception
                // types propagate.
                WhiteList.Commit();
            }
            catch (FilterException e)
            {
                GateClient.SendErrorReport(FilterGuid, e.Message, App.GetErrorReportMessage(e), @"Отправка отчета без уведомления", FilterType, FilterVersion);
                Fence.Pages.MessageForm.Show(Properties.Resources.S901906, Properties.Resources.S200000, Pages.MessageFormIcon.Error,
                    Pages.MessageFormButtons.OK);
            }

            // Black list
            try
            {
                BlackList.Commit();
            }
            catch (FilterException e)
            {
                GateClient.SendErrorReport(FilterGuid, e.Message, App.GetErrorReportMessage(e), @"Отправка отчета без уведомления", FilterType, FilterVersion);
                Fence.Pages.MessageForm.Show(Properties.Resources.S901906, Properties.Resources.S200000, Pages.MessageFormIcon.Error,
                    Pages.MessageFormButtons.OK);
            }

            // Сохранение ID профиля, используемого по умолчанию
            bool DefaultPolicyChanged = false;
            // Compares the cached default policy with the default stored in the filter and writes
            // it only on a mismatch. Reading DefaultPolicy loads the policy list if needed.
            if (DefaultPolicy.Id != Filter.GetDefaultPolicyId())
            {
                Filter.SetDefaultPolicyId(_defaultPolicy.Id);
                DefaultPolicyChanged = true;
            }

            // При изменении конкретного профиля отправляется событие о его изменении системе оповещения, если не изменился текущий профиль
            if (_selectedPolicyChanged && !DefaultPolicyChanged)
            {
                // Per-policy notice: sent only when the selected policy was edited and the default
                // did not change in this save. The policy's name is handed to the sender before
                // the event fires.
                PolicySettingsChangedEventSender PolicySettingsSender = GetEventSender(_watchPolicySettingsChangedEvent) as PolicySettingsChangedEventSender;
                if (PolicySettingsSender != null) PolicySettingsSender.SelectedPolicyName = SelectedPolicy.OriginalName;
                CreateAndSetEvent(EVENT_POLICY_SETTINGS_CHANGED);
            }

            LocalDB.KeyboardHookMode = (int)KeySetStealthMode;
            // Stores the stealth mode and reinstalls the hook on every save, whether or not the
            // mode changed.
            InitKeyboardHook(KeySetStealthMode);

            _selectedPolicyChanged = false;

            // Stores each sender's enabled flag. The lookups parse the Local\ names, so all five
            // senders from InitEventSenders must exist; a missing one would make the
            // IsSenderActive read throw NullReferenceException.
            LocalDB.EventOnCheckPassword = GetEventSenderByEventName(EVENT_WRONG_PASSWORD_PASSED).IsSenderActive;
            LocalDB.EventOnCheckChangeSettingsProfile = GetEventSenderByEventName(EVENT_POLICY_SETTINGS_CHANGED).IsSenderActive;
            LocalDB.EventOnCheckChangeProfile = GetEventSenderByEventName(EVENT_DEFAULT_POLICY_CHANGED).IsSenderActive;
            LocalDB.EventOnFilterDisabled = GetEventSenderByEventName(EVENT_STOP_FILTER).IsSenderActive;
            LocalDB.EventOnGroupPolicyChanged = GetEventSenderByEventName(EVENT_GROUP_POLICY_CHANGED).IsSenderActive;
            LocalDB.AlarmClock = Alarm;
            LocalDB.Save();

            // Signals the global policies-updated event as the final step, after every write above
            // and the LocalDB save.
            SendPolicyUpdatedEvent();
        }

        /// <summary>
        /// A missing global event is ignored. I/O and access errors while opening it show an error
        /// dialog instead of throwing.
        /// </summary>
        public static void SendPolicyUpdatedEvent()
        {
            try
            {
                using (EventWaitHandle waitHandler = EventWaitHandle.OpenExisting(EVENT_POLICIES_UPDATED, System.Security.AccessControl.EventWaitHandleRights.Modify | System.Security.AccessControl.EventWaitHandleRights.Synchronize))
                {
                    waitHandler.Set();
                }
            }
            catch (WaitHandleCannotBeOpenedException)
            {
            }
            catch (System.IO.IOException)
            {
                Pages.MessageForm.Show(Properties.Resources.S200517, Properties.Resources.S200000, Pages.MessageFormIcon.Error, Pages.MessageFormButtons.OK);
            }
            catch (UnauthorizedAccessException)
            {
                Pages.MessageForm.Show(Properties.Resources.S200517, Properties.Resources.S200000, Pages.MessageFormIcon.Error, Pages.MessageFormButtons.OK);
            }
        }
        #endregion

        #region Administer

        /// <summary>
        /// Does nothing without a valid license.
        /// </summary>
        public static void RunFilter()
        {
            // Фильтр запускается, только если проверка лицензии положительна
            if (LicenseValid)
            {
                Filter.RunFilter();
            }
        }

        /// <summary>
        /// Works through its own FilterClass, then sets the Local\ stop event. WatchForEvents picks
        /// that up, and the filter-disabled sender sends only if it is enabled. Errors go to the
        /// event log and to an error report, and nothing is thrown. Requires a valid license, and
        /// Init must have created the event log.
        /// </summary>
        public static void StopFilter(StopFilterVariant Variant)
        {
            if (!LicenseValid) return;

            try
            {
                FilterClass Filter = new FilterClass();
                Filter.Init();
                Filter.StopFilter(Variant);
                Filter.Disconnect();
                CreateAndSetEvent(EVENT_STOP_FILTER);
            }
            catch (Exception ex)
            {
                AppData.EventLogNPP.WriteEntry(String.Format("[AppData.StopFilter] Error\n {0}", App.GetErrorReportMessage(ex)), EventLogEntryType.Error);
                GateClient.SendErrorReport(FilterGuid, ex.Message, App.GetErrorReportMessage(ex), @"[AppData.StopFilter] Отправка отчета без уведомления", FilterType, FilterVersion);
            }
        }

        /// <summary>
        /// Returns whether a verdict was reached; result holds the verdict. With a cached password
        /// the check is local: a mismatch sets the wrong-password event, a match zeroes the
        /// sender's counter, and both return true. Otherwise the server decides: Done caches the
        /// password and returns true with result true; WrongAccount sets the event and returns true
        /// with result false; network and other errors show a dialog and return false.
        /// </summary>
        public static bool CheckPassword(string password, out bool result)
        {
            result = false;

            if (IsPasswordCached)
            {
                result = (LocalDB.PasswordCache == password);
                if (!result)
                    CreateAndSetEvent(EVENT_WRONG_PASSWORD_PASSED);
                else
                {
                    WrongPasswordPassedEventSender WrongPasswordPassedSender = GetEventSender(_watchWrongPasswordPassedEvent) as WrongPasswordPassedEventSender;
                    if (WrongPasswordPassedSender != null) WrongPasswordPassedSender.CountWrongPasswordPassedEvents = 0;
                }
                return true;
            }

            switch (GateClient.Authorize(Email, password))
            {
                case AuthorizationResult.Done:
                    try
                    {
                        SetPassword(password);
                        result = true;

                        WrongPasswordPassedEventSender WrongPasswordPassedSender = GetEventSender(_watchWrongPasswordPassedEvent) as WrongPasswordPassedEventSender;
                        if (WrongPasswordPassedSender != null) WrongPasswordPassedSender.CountWrongPasswordPassedEvents = 0;
                        return true;
                    }
                    catch (LocalDBUnauthorizedAccessException)
                    {
                        // Не удалось сохранить пароль. На локальной машине нет записи в защищенную область реестра. 
                        result = false;
                    }
                    // Reached when the password could not be cached. result is false, and the
                    // method goes on to return false.
                    break;

                case AuthorizationResult.WrongAccount:
                    CreateAndSetEvent(EVENT_WRONG_PASSWORD_PASSED);
                    return true;
                case AuthorizationResult.NetworkError:
                    Fence.Pages.MessageForm.Show(Properties.Resources.S700106, Properties.Resources.S200000, Pages.MessageFormIcon.Error, Pages.MessageFormButtons.OK, Properties.Resources.S100311);
                    break;

                case AuthorizationResult.Error:
                    Fence.Pages.MessageForm.Show(Properties.Resources.S100403, Properties.Resources.S200000, Pages.MessageFormIcon.Error);
                    break;

                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Same flow as CheckPassword without dialogs, except for the return value, which is true
        /// on every path. Callers must rely on result alone.
        /// </summary>
        public static bool CheckPasswordWithoutErrorMessage(string password, out bool result)
        {
            result = false;

            if (IsPasswordCached)
            {
                result = (LocalDB.PasswordCache == password);
                if (!result)
                    CreateAndSetEvent(EVENT_WRONG_PASSWORD_PASSED);
                else
                {
                    WrongPasswordPassedEventSender WrongPasswordPassedSender = GetEventSender(_watchWrongPasswordPassedEvent) as WrongPasswordPassedEventSender;
                    if (WrongPasswordPassedSender != null) WrongPasswordPassedSender.CountWrongPasswordPassedEvents = 0;
                }
                return true;
            }

            switch (GateClient.Authorize(Email, password))
            {
                case AuthorizationResult.Done:
                    try
                    {
                        SetPassword(password);
                        result = true;

                        WrongPasswordPassedEventSender WrongPasswordPassedSender = GetEventSender(_watchWrongPasswordPassedEvent) as WrongPasswordPassedEventSender;
                        if (WrongPasswordPassedSender != null) WrongPasswordPassedSender.CountWrongPasswordPassedEvents = 0;
                        return true;
                    }
                    catch (LocalDBUnauthorizedAccessException)
                    {
                        // Не удалось сохранить пароль. На локальной машине нет записи в защищенную область реестра. 
                        result = false;
                    }
                    break;

                case AuthorizationResult.WrongAccount:
                    CreateAndSetEvent(EVENT_WRONG_PASSWORD_PASSED);
                    return true;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Stores the password in LocalDB and saves at once; with a non-null password,
        /// IsPasswordCached is true from then on.
        /// </summary>
        public static void SetPassword(string Password)
        {
            LocalDB.PasswordCache = Password;
            LocalDB.Save();
        }

        /// <summary>
        /// Очищает все настройки, кэшированные после последнего получения профиля из фильтра
        /// </summary>
        public static void ClearPolicyCache()
        {
            // Resets every lazy per-policy value and change flag in one locked step, discarding
            // unsaved edits. The next reads reload from the filter for the current SelectedPolicy,
            // and Alarm reloads from LocalDB. Groups, policies, proxy settings, the journal and
            // the e-mail are kept.
            lock (_cacheSynchRoot)
            {
                _isAlarmOptionChanged = false;
                _alarm = null;

                _isConcealModeOptionChanged = false;
                _isConcealMode = null;

                _isSafeSearchOptionChanged = false;
                _isSafeSearch = null;

                _isWrapLinksOptionChanged = false;
                _wrapLinks = null;

                _dynamicFiltrationLevel = null;
                _isDynamicFiltrationLevelChanged = false;

                _allowPostQuery = null;
                _isAllowPostQueryOptionChanged = false;

                _denyAdvertising = null;
                _isDenyAdvertisingOptionChanged = false;

                _denyBanner = null;
                _isDenyBannerOptionChanged = false;

                _blockUncategorizedResources = null;
                _isBlockUncategorizedResourcesOptionChanged = false;

                _filterWorkTime = null;

                _gamesRoot = null;
                _referatsRoot = null;
                _illegalRoot = null;
                _socialRoot = null;
                _messagingRoot = null;
                _messagingRootItem = null;
                _chatsRoot = null;
                _forumsRoot = null;
                _mailSitesRoot = null;
                _datingRoot = null;
                _swearRoot = null;
                _downloadFilesRoot = null;
                _albanianRoot = null;
                _casinoRoot = null;
                _otherRoot = null;
                _nonEducationalRoot = null;
                _systemToolsRoot = null;
                _rosReestrRoot = null;
                _federalRoot = null;

                _blackList = null;
                _whiteList = null;

                _isBlockPageTextChanged = false;
                _blockPageText = null;

                _isBlockPageUrlChanged = false;
                _blockPageUrl = null;

                _isOffModeChanged = false;
                _offMode = null;
                _isOffTimeChanged = false;
                _offTime = null;
            }
            
            // Setting false raises no event, because SelectedPolicyChanged fires its event only
            // for true.
            SelectedPolicyChanged = false;

            if (PolicyCacheCleared != null) PolicyCacheCleared(null, EventArgs.Empty);
        }

        /// <summary>
        /// Очищает кэш черного и белого списка
        /// </summary>
        public static void ClearBlackAndWhiteLists()
        {
            // The filter's ClearPolicy runs inside the same lock, so a BlackList or WhiteList read
            // on another thread cannot reload between the two steps.
            lock (_cacheSynchRoot)
            {
                _blackList = null;
                _whiteList = null;

                Filter.ClearPolicy();
            }

            if (BlackAndWhiteListsCleared != null)
                BlackAndWhiteListsCleared(null, EventArgs.Empty);
        }

        /// <summary>
        /// Проверяет информацию о событиях на сервере и если она имеется, добавляет в соответствующие очереди
        /// </summary>
        public static void CheckServerCommands(FilterClass Filter)
        {
            // Получаем запросы от сервера
            List<Fence.Engine.Entities.ClientCommands.ClientCommandBase> Commands;
            // Keeps only PopupMessage commands and ignores other command types. Messages are
            // queued under the list lock, and the Local\ messages event is set once for the whole
            // batch, which wakes WatchPopupMessages. If that event cannot be opened, the exception
            // goes to the caller; the 3-hour timer callback swallows it.
            GateClient.GetClientCommands(Filter.GuidLCF, out Commands);

            bool AnyMessages = false;
            foreach (Fence.Engine.Entities.ClientCommands.ClientCommandBase Command in Commands)
            {
                if (Command is Fence.Engine.Entities.ClientCommands.PopupMessage)
                {
                    lock (_serverMessages)
                    {
                        AnyMessages = true;
                        _serverMessages.Add(((Fence.Engine.Entities.ClientCommands.PopupMessage)Command));
                    }
                }
            }

            if (AnyMessages)
            {
                // Открываем событие-флаг и переводим его в сигнальное состояние
                using (EventWaitHandle waitHandle = EventWaitHandle.OpenExisting(EVENT_SERVER_MESSAGES_LOADED, System.Security.AccessControl.EventWaitHandleRights.Modify | System.Security.AccessControl.EventWaitHandleRights.Synchronize))
                {
                    waitHandle.Set();
                }
            }
        }

        #endregion Administer

        #region Policies

        /// <summary>
        /// Falls back to CurrentPolicy on first read and after ClearUserPoliciesCache. The setter
        /// raises ChosenDifferentProfile on every assignment, even for the same policy, and does
        /// not clear the per-policy caches.
        /// </summary>
        public static Policy SelectedPolicy
        {
            get
            {
                if (_selectedPolicy == null)
                    _selectedPolicy = CurrentPolicy;

                return _selectedPolicy;
            }

            set
            {
                _selectedPolicy = value;
                if (ChosenDifferentProfile != null)
                    ChosenDifferentProfile(null, EventArgs.Empty);
            }
        }

        public static bool SelectedPolicyChanged
        {
            get
            {
                return _selectedPolicyChanged;
            }

            // The event fires only when the flag becomes true.
            set
            {
               
                _selectedPolicyChanged = value;
                if (value)
                {
                    if (SelectedPolicyChangedEvent != null)
                        SelectedPolicyChangedEvent(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Resolved by id against the full policy list, which is loaded once and shared with
        /// DefaultPolicy and Policies. If no policy has that id, Find returns null, and the next
        /// read tries again.
        /// </summary>
        public static Policy CurrentPolicy
        {
            get
            {
                if (_currentPolicy == null)
                {
                    // Закачивание текущего профиля
                    Guid CurrentPolicyId = Filter.GetCurrentPolicyId();

                    // Закачивание всех профилей 
                    if (_policies == null)
                        _policies = Filter.GetPolicies();

                    _currentPolicy = _policies.Find(p => p.Id == CurrentPolicyId);
                }
                return _currentPolicy;
            }
        }

        /// <summary>
        /// Resolved the same way as CurrentPolicy, using the filter's default policy id.
        /// </summary>
        public static Policy DefaultPolicy
        {
            get
            {
                if (_defaultPolicy == null)
                {
                    // Закачивание профиля, используемого по умолчанию
                    Guid DefaultPolicyId = Filter.GetDefaultPolicyId();
                    
                    // Закачивание всех профилей 
                    if (_policies == null)
                        _policies = Filter.GetPolicies();

                    _defaultPolicy = _policies.Find(p => p.Id == DefaultPolicyId);
                }
                return _defaultPolicy;
            }

            // Acts only on a different policy. It drops the cached current policy so CurrentPolicy
            // resolves again, stores the new default in the filter at once, gives its name to the
            // default-changed sender, sets the Local\ event and raises ConcealModeChanged. The
            // value must not be null, because its Id and OriginalName are read.
            set
            {
                if (_defaultPolicy != value)
                {
                    if (_currentPolicy != null)
                    {
                        lock (_currentPolicy)
                            _currentPolicy = null;
                    }
                    if (_defaultPolicy != null)
                    {
                        lock (_defaultPolicy)
                            _defaultPolicy = value;
                    } else _defaultPolicy = value;

                    Filter.SetDefaultPolicyId(_defaultPolicy.Id);
                    DefaultPolicyChangedEventSender DefaultPolicyChangedSender = GetEventSender(_watchDefaultPolicyChangedEvent) as DefaultPolicyChangedEventSender;
                    if (DefaultPolicyChangedSender != null) DefaultPolicyChangedSender.SelectedPolicyName = _defaultPolicy.OriginalName;
                    CreateAndSetEvent(EVENT_DEFAULT_POLICY_CHANGED);

                    if (ConcealModeChanged != null)
                        ConcealModeChanged(null, EventArgs.Empty);
                }
            }
        }

        public static object PoliciesSynchRoot
        {
            get { return _policiesSynchRoot; }
        }

        /// <summary>
        /// A read-only view over the live list, not a copy: policies added or removed later show
        /// through it, and reading it loads the list if needed.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<Policy> Policies
        {
            get { return PoliciesPrivate.AsReadOnly(); }
        }

        private static List<Policy> PoliciesPrivate
        {
            get
            {
                if (_policies == null)
                    _policies = Filter.GetPolicies();

                return _policies;
            }
        }

        /// <summary>
        /// Разрешено ли автоматически синхронизировать списки профилей
        /// </summary>
        public static bool IsAutoPolicySynchronizationAllowed
        {
            get { return _isAutoPolicySynchronizationAllowed; }
            set { _isAutoPolicySynchronizationAllowed = value; }
        }

        /// <summary>
        /// Creates the policy in the filter, passing the id of the currently selected policy. It
        /// then adds the policy to the cached list and selects it, which raises
        /// ChosenDifferentProfile.
        /// </summary>
        public static void AddPolicy(Policy policy)
        {
            lock (_policiesSynchRoot)
            {
                Filter.CreatePolicy(policy, SelectedPolicy.Id);
                PoliciesPrivate.Add(policy);
                
                SelectedPolicy = policy;
            }
        }

        /// <summary>
        /// After the delete, the selection moves back to the current policy, and every group that
        /// used the removed policy moves to the default policy. Group matching uses Policy.Equals.
        /// </summary>
        public static void RemovePolicy(Policy policy)
        {
            lock (_policiesSynchRoot)
            {
                // Удаление профиля
                Filter.DeletePolicy(policy.Id);
                PoliciesPrivate.Remove(policy);

                SelectedPolicy = CurrentPolicy;

                // Все группы, которые настроены на использование этого профиля, получают профиль по умолчанию
                foreach (GroupInfo group in Groups)
                {
                    if (group.CurrentPolicy.Equals(policy))
                    {
                        group.CurrentPolicy = DefaultPolicy;
                    }
                }

                if (PolicyDeleted != null)
                    PolicyDeleted(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes the policy to the filter and raises PolicyUpdated while still holding the list
        /// lock.
        /// </summary>
        public static void UpdatePolicy(Policy policy)
        {
            lock (_policiesSynchRoot)
            {
                Filter.UpdatePolicy(policy);

                if (PolicyUpdated != null)
                    PolicyUpdated(null, EventArgs.Empty);
            }
        }

        #endregion Policies

        #region Users

        private static List<GroupInfo> _groups;
        private static ReadOnlyProviderCollection m_Providers;
        private static bool _userPoliciesChanged = false;

        /// <summary>
        /// Loaded once from the filter under the cache lock and returned as the live list, so
        /// additions such as AddGroupForCurrentUser change the cache directly.
        /// </summary>
        public static List<GroupInfo> Groups
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_groups == null)
                        _groups = Filter.GetGroups(); // Закачивание групп и профиля из фильтра

                    return _groups;
                }
            }
        }

        /// <summary>
        /// Fetched once from Users.GetProviders and never cleared here.
        /// </summary>
        public static ReadOnlyProviderCollection Providers
        {
            get
            {
                if (m_Providers == null)
                    m_Providers = Users.GetProviders();

                return m_Providers;
            }
        }

        /// <summary>
        /// Возвращает группу, в которую входит пользователь, под которым запущен интерфейс
        /// </summary>
        public static GroupInfo GetCurrentUserGroup()
        {
            // Returns the first group with a user whose SID matches the current user's SID,
            // ignoring case, or null when no group has it.
            foreach (GroupInfo group in Groups)
            {
                using (WindowsIdentity Identity = WindowsIdentity.GetCurrent())
                foreach (UserInfo user in group.Users)
                {
                    if (String.Equals(user.SID, UserIdentity.User.Value, StringComparison.OrdinalIgnoreCase))
                        return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Создаёт пользовательскую группу для текущего пользователя
        /// </summary>
        public static void AddGroupForCurrentUser()
        {
            // The new group holds only the current user and uses the selected policy.
            // UserPoliciesChanged is raised so SaveUserPolicies does not skip it; nothing is
            // written to the filter here.
            WindowsIdentity Identity = WindowsIdentity.GetCurrent();

            UserInfo User = new UserInfo(Identity.Name);
            User.SID = UserIdentity.User.Value;

            GroupInfo Group = new GroupInfo(String.Format(Properties.Resources.S901911, Identity.Name));
            Group.Users.Add(User);
            Group.CurrentPolicy = SelectedPolicy;
            Groups.Add(Group);
            UserPoliciesChanged = true;
            
            if (GroupAdded != null)
                GroupAdded(null, EventArgs.Empty);
        }

        public static void SetSelectedPolicyForGroup(GroupInfo group)
        {
            group.CurrentPolicy = SelectedPolicy;
            // A new group stays new: saving creates it, with this policy.
            if (group.Status != DbObjectEditStatus.New)
                group.Status = DbObjectEditStatus.Changed;
            // Flags the change so the next SaveUserPolicies processes this group.
            UserPoliciesChanged = true;

            if (GroupPolicyChanged != null)
                GroupPolicyChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Параметры отображения пользователей NPP изменены локально
        /// </summary>
        public static bool UserPoliciesChanged
        {
            get { return _userPoliciesChanged; }
            set { _userPoliciesChanged = value; }
        }

        /// <summary>
        /// Отправляет на сервер измененные списки пользователей либо обновляет недавно загруженные
        /// </summary>
        public static void SaveUserPolicies()
        {
            // Does nothing unless UserPoliciesChanged is set.
            if (!UserPoliciesChanged)
                return;

            bool SendMessage = false;
            StringBuilder Message = new StringBuilder();

            if (_groups != null)
            {
                lock (_cacheSynchRoot)
                {
                    // Deleted groups are collected and removed after the loop, because removing
                    // items from _groups while enumerating it would throw
                    // InvalidOperationException.
                    List<GroupInfo> DeletedGroups = new List<GroupInfo>();
                    foreach (GroupInfo group in _groups)
                    {
                        if (group.Status == DbObjectEditStatus.Deleted)
                        {
                            DeletedGroups.Add(group);
                            group.Commit();
                        }
                        else if (group.Status == DbObjectEditStatus.Changed)
                        {
                            // Удаление пользователей из группы
                            Filter.RemoveUsersFromGroup(group);

                            // For a changed group, users are removed in the filter, and the
                            // group's policy name in the filter is compared with the policy chosen
                            // in the UI. A mismatch adds a paragraph to the outgoing message with
                            // both names, this installation's name and the group's users.
                            FilteringCLI.IGroup Grp = Filter.ConnectToManager().GetGroup(group.Id);
                            if (Grp.Policy.Params.m_name != group.CurrentPolicy.OriginalName) // если имя текущего профиля фильтра не соответствует имени профиля в интерфейсе
                            {
                                SendMessage = true;
                                string OldName = Grp.Policy.Params.m_name;
                                Message.AppendFormat(Properties.Resources.S904004, group.Name, OldName, group.CurrentPolicy.OriginalName, CurrentInstance);
                                Message.AppendLine();
                                Message.AppendLine(Properties.Resources.S600019);
                                foreach (UserInfo User in group.Users)
                                    Message.AppendLine(User.DisplayName);
                                Message.AppendLine();
                            }
                        }
                    }
                    foreach (GroupInfo group in DeletedGroups)
                    {
                        _groups.Remove(group);
                    }

                    // Every remaining group is committed and backed up, including unchanged ones.
                    foreach (GroupInfo group in _groups)
                    {
                        group.Commit();
                        group.Backup();
                    }
                }

                // Реинициализируется текущий профиль
                if (_currentPolicy != null)
                    lock (_currentPolicy)
                        _currentPolicy = null;

                // After the group changes, the current policy is dropped so the next CurrentPolicy
                // read resolves it again, and ConcealModeChanged is raised.
                if (ConcealModeChanged != null)
                    ConcealModeChanged(null, EventArgs.Empty);
            }

            // Подготовка и отправка сообщения о возникших проблемах
            if (SendMessage)
            {
                // The collected text goes to the group-policy sender's Message, and the event is
                // set only when at least one mismatch was found.
                IEventSender GroupPolicyChangedSender = GetEventSenderByEventName(EVENT_GROUP_POLICY_CHANGED);
                if (GroupPolicyChangedSender != null) GroupPolicyChangedSender.Message = Message.ToString();
                CreateAndSetEvent(EVENT_GROUP_POLICY_CHANGED);
            }
            
            // The flag is cleared even when _groups was never loaded. LocalDB is saved and the
            // global policies-updated event is set in either case.
            UserPoliciesChanged = false;
            LocalDB.Save();
            
            SendPolicyUpdatedEvent();
        }

        /// <summary>
        /// Очищает все настройки, кэшированные после последнего получения профиля из фильтра
        /// </summary>
        public static void ClearUserPoliciesCache()
        {
            // Drops the groups, the selected, current and default policies and the policy list,
            // each under its own lock, so all of them reload from the filter on next access.
            // Lowering UserPoliciesChanged discards pending group edits.
            lock (_cacheSynchRoot)
            {
                _groups = null;
            }
            _selectedPolicy = null;

            if (_currentPolicy != null)
                lock (_currentPolicy)
                    _currentPolicy = null;

            if (_defaultPolicy != null)
                lock (_defaultPolicy)
                    _defaultPolicy = null;

            lock (_policiesSynchRoot)
            {
                _policies = null;
            }
            
            UserPoliciesChanged = false;

            if (UserPoliciesCacheCleared != null)
                UserPoliciesCacheCleared(null, EventArgs.Empty);
        }

        #endregion Users

        #region Proxy

        /// <summary>
        /// Each proxy getter loads the address and the port together with one FillHttpProxy call.
        /// If the filter returns a null address, every later address read calls the filter again.
        /// </summary>
        public static string HttpProxyAddress
        {
            get
            {
                if (_httpProxyAddress == null)
                {
                    int P;
                    Filter.FillHttpProxy(out _httpProxyAddress, out P);
                    _httpProxyPort = P;
                }
                return _httpProxyAddress;
            }
        }

        public static int HttpProxyPort
        {
            get
            {
                if (!_httpProxyPort.HasValue)
                {
                    int P;
                    Filter.FillHttpProxy(out _httpProxyAddress, out P);
                    _httpProxyPort = P;
                }
                return _httpProxyPort.Value;
            }
        }

        public static string HttpsProxyAddress
        {
            get
            {
                if (_httpsProxyAddress == null)
                {
                    int P;
                    Filter.FillHttpsProxy(out _httpsProxyAddress, out P);
                    _httpsProxyPort = P;
                }
                return _httpsProxyAddress;
            }
        }

        public static int HttpsProxyPort
        {
            get
            {
                if (!_httpsProxyPort.HasValue)
                {
                    int P;
                    Filter.FillHttpsProxy(out _httpsProxyAddress, out P);
                    _httpsProxyPort = P;
                }
                return _httpsProxyPort.Value;
            }
        }

        /// <summary>
        /// The cache is cleared before the call, so the next read reloads from the filter even if
        /// the set fails. A FilterException wrapping an SEHException with FilterClass.E_FAIL is
        /// swallowed; any other FilterException is rethrown, and throw; keeps its stack.
        /// </summary>
        public static void SetHttpProxy(string host, UInt16 port)
        {
            _httpProxyPort = null;
            _httpProxyAddress = null;
            try
            {
                Filter.SetHttpProxy(host, port);
            }
            catch (FilterException e)
            {
                var InnerException = e.InnerException as System.Runtime.InteropServices.SEHException;
                if (InnerException == null || InnerException.ErrorCode != FilterClass.E_FAIL)
                    throw;
            }
        }

        /// <summary>
        /// Same cache and error handling as SetHttpProxy, for the HTTPS proxy.
        /// </summary>
        public static void SetHttpsProxy(string host, UInt16 port)
        {
            _httpsProxyPort = null;
            _httpsProxyAddress = null;
            try
            {
                Filter.SetHttpsProxy(host, port);
            }
            catch (FilterException e)
            {
                var InnerException = e.InnerException as System.Runtime.InteropServices.SEHException;
                if (InnerException == null || InnerException.ErrorCode != FilterClass.E_FAIL)
                    throw;
            }
        }

        #endregion

        private static string _currentInstance = System.Environment.MachineName.Length > 32 ? System.Environment.MachineName.Substring(0, 32) : Environment.MachineName;

        /// <summary>
        /// Taken from LocalDB.NameInstallation; SaveUserPolicies puts it in the mismatch message.
        /// </summary>
        public static string CurrentInstance
        {
            get { return LocalDB.NameInstallation; }
        }

        #region Export/import lists

        /// <summary>
        /// Same E_FAIL filtering as the proxy setters, applied to the selected policy's lists.
        /// </summary>
        public static void ExportListsToFile(string filename)
        {
            try
            {
                Filter.ExportListsToFile(SelectedPolicy.Id, filename);
            }
            catch (FilterException e)
            {
                var InnerException = e.InnerException as System.Runtime.InteropServices.SEHException;
                if (InnerException == null || InnerException.ErrorCode != FilterClass.E_FAIL)
                    throw;
            }
        }

        /// <summary>
        /// Imports straight into the filter; the cached BlackList and WhiteList keep their old
        /// contents until they are cleared.
        /// </summary>
        public static void ImportListsFromFile(string filename)
        {
            try
            {
                Filter.ImportListsFromFile(SelectedPolicy.Id, filename);
            }
            catch (FilterException e)
            {
                var InnerException = e.InnerException as System.Runtime.InteropServices.SEHException;
                if (InnerException == null || InnerException.ErrorCode != FilterClass.E_FAIL)
                    throw;
            }
        }

        #endregion Export/import lists

        /// <summary>
        /// All category roots follow one pattern: built on first read under the cache lock for the
        /// selected policy, then kept until ClearPolicyCache. Single-switch roots call Check with
        /// the filter's state and then SaveInitialState, so SwitchChanged starts false. Tree roots
        /// like this one are filled by a Fill method instead.
        /// </summary>
        public static SwitchItemInfo IllegalRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_illegalRoot == null)
                    {
                        _illegalRoot = new SwitchItemInfo(SwitchItemType.Illegal,
                            Properties.Resources.S100200, Properties.Resources.S100201);
                        Filter.FillIllegalCategories(SelectedPolicy.Id, _illegalRoot);
                    }
                    return _illegalRoot;
                }
            }
        }
        public static SwitchItemInfo SocialRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_socialRoot == null)
                    {
                        _socialRoot = new SwitchItemInfo(SwitchItemType.Social,
                            Properties.Resources.S100202, Properties.Resources.S100234);
                        _socialRoot.Check(Filter.IsSocialChecked(SelectedPolicy.Id));
                        _socialRoot.SaveInitialState();
                    }
                    return _socialRoot;
                }
            }
        }

        public static SwitchItemInfo DatingRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_datingRoot == null)
                    {
                        _datingRoot = new SwitchItemInfo(SwitchItemType.Dating,
                            Properties.Resources.S100232, Properties.Resources.S100233);
                        _datingRoot.Check(Filter.IsDatingChecked(SelectedPolicy.Id));
                        _datingRoot.SaveInitialState();
                    }
                    return _datingRoot;
                }
            }
        }


        public static SwitchItemInfo ChatsRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_chatsRoot == null)
                    {
                        _chatsRoot = new SwitchItemInfo(SwitchItemType.Chats,
                            Properties.Resources.S100224, Properties.Resources.S100226);
                        _chatsRoot.Check(Filter.IsChatsChecked(SelectedPolicy.Id));
                        _chatsRoot.SaveInitialState();
                    }
                    return _chatsRoot;
                }
            }
        }

        public static SwitchItemInfo ForumsRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_forumsRoot == null)
                    {
                        _forumsRoot = new SwitchItemInfo(SwitchItemType.Forums,
                            Properties.Resources.S100230, Properties.Resources.S100231);
                        _forumsRoot.Check(Filter.IsForumsChecked(SelectedPolicy.Id));
                        _forumsRoot.SaveInitialState();
                    }
                    return _forumsRoot;
                }
            }
        }

        public static SwitchItemInfo MailSitesRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_mailSitesRoot == null)
                    {
                        _mailSitesRoot = new SwitchItemInfo(SwitchItemType.MailSites, Properties.Resources.S100228, Properties.Resources.S100229);
                        _mailSitesRoot.Check(Filter.IsMailChecked(SelectedPolicy.Id));
                        _mailSitesRoot.SaveInitialState();
                    }
                    return _mailSitesRoot;
                }
            }
        }

        /// <summary>
        /// Reuses the same instances as SocialRoot, DatingRoot, MessagingRootItem, ChatsRoot,
        /// ForumsRoot and MailSitesRoot, so an edit made through either path is the same edit.
        /// Those getters take the cache lock again on this thread, which Monitor permits. A
        /// PostQueryItemInfo kid is added, and FillMailItems then adds the mail items to the root.
        /// </summary>
        public static SwitchItemInfo MessagingRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_messagingRoot == null)
                    {
                        _messagingRoot = new SwitchItemInfo(SwitchItemType.Messaging, Properties.Resources.S100204, Properties.Resources.S100205);
                        _messagingRoot.Kids.Add(SocialRoot);
                        _messagingRoot.Kids.Add(DatingRoot);
                        _messagingRoot.Kids.Add(MessagingRootItem);
                        _messagingRoot.Kids.Add(ChatsRoot);
                        _messagingRoot.Kids.Add(ForumsRoot);
                        _messagingRoot.Kids.Add(new PostQueryItemInfo(_messagingRoot));
                        _messagingRoot.Kids.Add(MailSitesRoot);
                        Filter.FillMailItems(SelectedPolicy.Id, _messagingRoot);
                    }
                    return _messagingRoot;
                }
            }
        }

        public static SwitchItemInfo SwearRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_swearRoot == null)
                    {
                        _swearRoot = new SwitchItemInfo(SwitchItemType.Swear,
                            Properties.Resources.S100208, String.Empty);
                        _swearRoot.Check(Filter.IsSwearChecked(SelectedPolicy.Id));
                        _swearRoot.SaveInitialState();
                    }
                    return _swearRoot;
                }
            }
        }


        public static SwitchItemInfo AlbanianRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_albanianRoot == null)
                    {
                        _albanianRoot = new SwitchItemInfo(SwitchItemType.Albanian, Properties.Resources.S100210, String.Empty);
                        _albanianRoot.Check(Filter.IsAlbanianChecked(SelectedPolicy.Id));
                        _albanianRoot.SaveInitialState();
                    }
                    return _albanianRoot;
                }
            }
        }
        public static SwitchItemInfo CasinoRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_casinoRoot == null)
                    {
                        _casinoRoot = new SwitchItemInfo(SwitchItemType.Casino, Properties.Resources.S100216, String.Empty);
                        _casinoRoot.Check(Filter.IsCasinoChecked(SelectedPolicy.Id));
                        _casinoRoot.SaveInitialState();
                    }
                    return _casinoRoot;
                }
            }
        }

        public static SwitchItemInfo DownloadFilesRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_downloadFilesRoot == null)
                    {
                        // Marked editable; SaveFileTypeItemsState saves it as a whole.
                        _downloadFilesRoot = new SwitchItemInfo(SwitchItemType.DownloadFiles, Properties.Resources.S100206, Properties.Resources.S100213);
                        _downloadFilesRoot.IsEditable = true;
                        Filter.FillFileTypeItems(SelectedPolicy.Id, _downloadFilesRoot);
                    }
                    return _downloadFilesRoot;
                }
            }
        }
        /// <summary>
        /// On save, its kids are checked one by one, and any changed kid sends the whole root to
        /// PutSystemTools.
        /// </summary>
        public static SwitchItemInfo SystemToolsRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_systemToolsRoot == null)
                    {
                        _systemToolsRoot = new SwitchItemInfo(SwitchItemType.SystemTools, Properties.Resources.S903007, Properties.Resources.S903007);
                        Filter.FillSystemToolsSettings(SelectedPolicy.Id, _systemToolsRoot);
                    }
                    return _systemToolsRoot;
                }
            }
        }
        public static SwitchItemInfo GamesRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_gamesRoot == null)
                    {
                        _gamesRoot = new SwitchItemInfo(SwitchItemType.Games,
                            Properties.Resources.S100218, Properties.Resources.S100219);
                        _gamesRoot.Check(Filter.IsGamesChecked(SelectedPolicy.Id));
                        _gamesRoot.SaveInitialState();
                    }
                    return _gamesRoot;
                }
            }
        }

        public static SwitchItemInfo ReferatsRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_referatsRoot == null)
                    {
                        _referatsRoot = new SwitchItemInfo(SwitchItemType.Referats, Properties.Resources.S100225, String.Empty);
                        _referatsRoot.Check(Filter.IsReferatsChecked(SelectedPolicy.Id));
                        _referatsRoot.SaveInitialState();
                    }
                    return _referatsRoot;
                }
            }
        }
        public static SwitchItemInfo NonEducationalRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_nonEducationalRoot == null)
                    {
                        _nonEducationalRoot = new SwitchItemInfo(SwitchItemType.NonEducational, Properties.Resources.S100227, Properties.Resources.S100235);
                        Filter.FillNonEducationalCategories(SelectedPolicy.Id, _nonEducationalRoot);
                    }
                    return _nonEducationalRoot;
                }
            }
        }

        /// <summary>
        /// Has the same SwitchItemType.Messaging as MessagingRoot. It is saved as a kid of
        /// MessagingRoot, where SaveSwitchItem writes it with SetMessagingStatus.
        /// </summary>
        public static SwitchItemInfo MessagingRootItem
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_messagingRootItem == null)
                    {
                        _messagingRootItem = new SwitchItemInfo(SwitchItemType.Messaging, Properties.Resources.S100222, Properties.Resources.S100223);
                        _messagingRootItem.Check(Filter.IsMessagingChecked(SelectedPolicy.Id));
                        _messagingRootItem.SaveInitialState();
                    }
                    return _messagingRootItem;
                }
            }
        }
        public static SwitchItemInfo OtherRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_otherRoot == null)
                    {
                        _otherRoot = new SwitchItemInfo(SwitchItemType.Other, Properties.Resources.S100214, Properties.Resources.S100215);
                        Filter.FillOtherCategories(SelectedPolicy.Id, _otherRoot);
                    }
                    return _otherRoot;
                }
            }
        }

        /// <summary>
        /// Saved on its own in SaveSelectedPolicyChanges, not through a parent; FederalRoot below
        /// is handled the same way.
        /// </summary>
        public static SwitchItemInfo RosReestrRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_rosReestrRoot == null)
                    {
                        _rosReestrRoot = new SwitchItemInfo(SwitchItemType.RosReestr, Properties.Resources.S100236, "");
                        _rosReestrRoot.Check(Filter.IsRosReestrChecked(SelectedPolicy.Id));
                        _rosReestrRoot.SaveInitialState();
                    }
                    return _rosReestrRoot;
                }
            }
        }

        public static SwitchItemInfo FederalRoot
        {
            get
            {
                lock (_cacheSynchRoot)
                {
                    if (_federalRoot == null)
                    {
                        _federalRoot = new SwitchItemInfo(SwitchItemType.Federal, Properties.Resources.S100237, "");
                        _federalRoot.Check(Filter.IsFederalChecked(SelectedPolicy.Id));
                        _federalRoot.SaveInitialState();
                    }
                    return _federalRoot;
                }
            }
        }

        /// <summary>
        /// Backing fields for the roots above; null means build again on the next read.
        /// </summary>
        private static SwitchItemInfo _illegalRoot;
        private static SwitchItemInfo _socialRoot;
        private static SwitchItemInfo _datingRoot;
        private static SwitchItemInfo _chatsRoot;
        private static SwitchItemInfo _forumsRoot;
        private static SwitchItemInfo _mailSitesRoot;
        private static SwitchItemInfo _messagingRoot;
        private static SwitchItemInfo _rosReestrRoot;
        private static SwitchItemInfo _federalRoot;
        private static SwitchItemInfo _referatsRoot;
        private static SwitchItemInfo _casinoRoot;
        private static SwitchItemInfo _gamesRoot;
        private static SwitchItemInfo _nonEducationalRoot;

        #region SystemConstraints

        /// <summary>
        /// Fixed numeric ids of the system constraints.
        /// </summary>
        public const int SYSTEM_CONSTRAINTS_TASKMNG_ID = 1;
        public const int SYSTEM_CONSTRAINTS_NETWORK_ID = 2;
        public const int SYSTEM_CONSTRAINTS_REGEDIT_ID = 3;
        public const int SYSTEM_CONSTRAINTS_CONTROLPANEL_ID = 4;
        public const int SYSTEM_CONSTRAINTS_RUNPROGRAMM_ID = 5;
        public const int SYSTEM_CONSTRAINTS_SEARCH_ID = 6;
        public const int SYSTEM_CONSTRAINTS_CONCEAL_ID = 7;

        #endregion
    }
}
