/*
 * Main window of the tray client. Six tab buttons in a check set swap tab controls into one
 * content panel; each control is created on first use and then kept. A switch turns filtering on
 * and off. The tray icon's image, tooltip and balloons follow the license, filter, internet and
 * update state. The constructor builds the form and the tray popups, then starts a background loop
 * that re-reads license data from a named pipe whenever a machine-wide event is signalled. Once
 * the window handle exists, the form subscribes to Updater and AppData events, and the handlers
 * run their UI work through Invoke. The tray icon's Tag is a shared flag: it is set to 0 when an
 * error icon is drawn, and the next status or alarm handler skips one balloon and clears it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using ComponentFactory.Krypton.Toolkit;

using Fence.Controls;
using Fence.Engine;
using Fence.Engine.Modules;
using Fence.Engine.Entities;
using Fence.Properties;

namespace Fence.Pages
{
  /// <summary>
  /// Окно секция филтрации
  /// </summary>
  public class Main : FenceForm
  {
    /// <summary>
    /// Name of a machine-wide event. The background loop in the constructor opens it and re-reads
    /// the license each time it is signalled.
    /// </summary>
    private static String EVENT_CHECK_LICENSE = @"Global\EBCF64DD-B11D-4961-8C95-77EF62071F10";

    #region Перечисления
    #region Типы вкладок
    /// <summary>
    /// Типы вкладок
    /// </summary>
    public enum Tabs
    {
      /// <summary>
      /// Each value maps to one check button in the SelectedTab setter, and no two values share a
      /// button.
      /// </summary>
      Filter = 0, // вкладка Фильтр
      Settings, // вкладка настроек, точней занавес. На самом деле это не вкладка.
      Hosts, // вкладка хостов.
      Users, // вкладка действующих пользователей
      Journal, // вкладка просмотра журнала действия
      System // вкладка системных ограничений
    }
    #endregion
    #endregion

    #region Константы
    /// <summary>
    /// Extra vertical gap added below the switch when fsWork_OnCheckedChanged places the
    /// stop-filter dialog: 23 + 5 = 28 pixels.
    /// </summary>
    private const Int32 STOPFILTER_POPUP_MARGIN = (23 + 5);
    /// <summary>
    /// Balloon timeout in milliseconds. The constructor's license loop also uses it as its 5-second
    /// retry pause after a failure.
    /// </summary>
    private const Int32 TRAY_TIP_TIME = 5000;
    private const Int32 TRAY_TIP_LONG_TIME = 15000;
    #endregion

    #region Служебные переменные
    // Вкладки
    FilterTab _filterTab = null;
    /// <summary>
    /// Every tab field stays null until DrawSelectedTab first shows that tab. The instance is then
    /// kept and re-added, so its state survives switching between tabs.
    /// </summary>
    JournalTab _journalTab = null;
    SettingsTab _settingsTab = null;
    HostsTab _hostsTab = null;
    UsersTab _usersTab = null;
    SystemConstraintsTab _systemTab = null;

    // Всплывающие окна
    private OpenFromTray _openPopup;
    /// <summary>
    /// The popups are created once in the constructor and reused. OpenWelcomePopup, ni_MouseClick
    /// and AllowResourcePopup check their Visible flags so that a click does not open a second
    /// popup beside one that is already showing.
    /// </summary>
    private RunFilterFromTray _runFilterPopup;
    private StopFilterFromTray _stopFilterPopup;
    private AllowResource _allowResourcePopup;
    private PopupMessageForm _popupMessageForm; // окно серверных сообщений

    /// <summary>
    /// Признак инициализации формы
    /// </summary>
    private Boolean bInit;
    #endregion

    #region Элементы формы
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds at most one tab control at a time, because DrawSelectedTab clears it before adding the
    /// selected tab.
    /// </summary>
    private DoubleBufferPanel pContent;
    /// <summary>
    /// Keeps one of the six tab buttons checked. Its CheckedButtonChanged event drives tab redraws
    /// once bInit is false.
    /// </summary>
    private KryptonCheckSet cs;
    private KryptonLabel l1;
    private KryptonLabel l2;
    private KryptonCheckButton cbJournal;
    private KryptonCheckButton cbSettings;
    private DoubleBufferPanel pLogo;
    /// <summary>
    /// Besides icon and tooltip, its Tag carries the suppress-next-balloon flag that DrawTrayIcon
    /// sets and the status handlers clear.
    /// </summary>
    private NotifyIcon ni;
    private KryptonCheckButton cbHosts;
    /// <summary>
    /// Mirrors the filter state. The constructor, AppData_LicenseChanged and
    /// AppData_FilterStatusChanged set it from AppData.IsFilterActive, and user changes go through
    /// fsWork_OnCheckedChanged.
    /// </summary>
    private FenceSwitch fsWork;
    private KryptonLabel l4;
    private KryptonLinkLabel lEmail;
    private KryptonLabel l5;
    private KryptonLinkLabel lSite;
    private KryptonLinkLabel lUpdate;
    private System.Windows.Forms.ToolTip tt1;
    private KryptonLabel l6;
    private KryptonLabel lVersion;
    private KryptonCheckButton cbUsers;
    private KryptonLinkLabel linkHelp;
    /// <summary>
    /// Fires every 5000 ms and only toggles the tray icon's visibility, never its image or text.
    /// </summary>
    private System.Windows.Forms.Timer tRedrawTrayIcon;
    private KryptonCheckButton cbSystem;
    private KryptonCheckButton cbFilter;
    private KryptonBorderEdge bTop;
    private KryptonLabel lLogin;
    #endregion

    #region Вычисляемые
    /// <summary>
    /// Активность окна AllowResource
    /// </summary>
    public Boolean IsAllowResourcePopupActive
    {
      // Reads the popup's Visible flag. The popup is created in the constructor, so it is non-null
      // on any constructed instance.
      get
      {
        return _allowResourcePopup.Visible;
      }
    }

    /// <summary>
    /// Выбранная вкладка
    /// </summary>
    public Tabs SelectedTab
    {
      // Any button not matched above falls through to Users.
      get
      {
        // Compares the checked button by reference against each tab button in turn.
        if (cs.CheckedButton == cbFilter)
        {
          return Tabs.Filter;
        }

        if (cs.CheckedButton == cbSettings)
        {
          return Tabs.Settings;
        }

        if (cs.CheckedButton == cbJournal)
        {
          return Tabs.Journal;
        }

        if (cs.CheckedButton == cbHosts)
        {
          return Tabs.Hosts;
        }

        if (cs.CheckedButton == cbSystem)
        {
          return Tabs.System;
        }

        return Tabs.Users;
      }
      set
      {
        // A value outside the enum leaves the selection unchanged.
        switch (value)
        {
          // Setting CheckedButton raises cs_CheckedButtonChanged, so once construction is done
          // each assignment here also redraws the content panel.
          case Tabs.Filter:
            cs.CheckedButton = cbFilter;
            break;

          case Tabs.Settings:
            cs.CheckedButton = cbSettings;
            break;

          case Tabs.Journal:
            cs.CheckedButton = cbJournal;
            break;

          case Tabs.Hosts:
            cs.CheckedButton = cbHosts;
            break;

          case Tabs.Users:
            cs.CheckedButton = cbUsers;
            break;

          case Tabs.System:
            cs.CheckedButton = cbSystem;
            break;
        }
      }
    }
    #endregion

    #region Конструктор
    /// <summary>
    /// Конструктор
    /// </summary>
    public Main()
    {
      // While bInit is true, checked-button changes raised during InitializeComponent do not
      // redraw tabs. DrawSelectedTab is called explicitly once the try block is over.
      bInit = true;
      try
      {
        InitializeComponent();

        _openPopup = new OpenFromTray();
        _runFilterPopup = new RunFilterFromTray();
        _stopFilterPopup = new StopFilterFromTray();
        _allowResourcePopup = new AllowResource();
        _popupMessageForm = new PopupMessageForm();
      }
      catch (ArgumentException ex)
      {
        // An ArgumentException during setup is searched for a quoted word, captured as "font"
        // together with its quotes. For example, a message containing 'Tahoma' yields the value
        // 'Tahoma' for both message strings.
        Regex r = new Regex("(?<font>'\\w*')");
        Match match = r.Match(ex.Message);
        if (!match.Success)
        {
          // Without a quoted word the error is rethrown as a new ArgumentException carrying only
          // the original message.
          throw new ArgumentException(ex.Message);
        }

        // With a match, the user sees an error dialog naming the quoted value, then App.Exit is
        // called.
        MessageBox.Show(
          string.Format(Resources.S700205, match.Groups["font"].Value),
          string.Format(Resources.S700204, match.Groups["font"].Value),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error
        );

        App.Exit();
      }

      bInit = false;

      // отрисовка выбранной вкладки, отрисовка трей иконки, отрисовка клиент серверного выключателя работы
      DrawSelectedTab();
      DrawTrayIcon();
      // InitializeComponent leaves the switch On, so this line aligns it with the actual filter
      // state before the form is shown.
      fsWork.SetState(AppData.IsFilterActive ? SwitchState.On : SwitchState.Off);

      // отрисовка версии DraroVia
      lVersion.Text = AppData.DisplayFilterVersion.ToString();
      lVersion.PerformLayout();
      // PerformLayout updates the version label's width before lUpdate is placed 3 pixels to its
      // right. For example, a label at X = 100 with width 40 puts lUpdate at X = 143 on the same
      // Y.
      lUpdate.Location = new Point(lVersion.Location.X + lVersion.Width + 3, lVersion.Location.Y);

      // логин пользователя
      lLogin.Text = AppData.Email;

      // Регистрация событий
      HandleCreated += Main_HandleCreated;

      // Runs for the process lifetime on a pool thread. It opens the named event, and each signal
      // triggers a pipe read, a 1-second pause and a Reset. It never touches controls directly.
      Task.Run(() =>
      {
        while (true)
        {
          try
          {
            using (EventWaitHandle configEvent = EventWaitHandle.OpenExisting(EVENT_CHECK_LICENSE, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize))
            {
              while (true)
              {
                 // Blocks until another process signals the event; there is no timeout.
                 configEvent.WaitOne();
                 ForceLicenseCheck();

                 // даем время сервису на обработку
                 Thread.Sleep(1000);
                 // Returns the event to non-signalled so the next WaitOne blocks until a new
                 // signal instead of passing straight through.
                 configEvent.Reset();
              }
            }
          }
          catch
          {
            // Any exception lands here, including the one thrown when the event does not exist
            // yet. The outer loop then tries to open the event again after 5 seconds.
            Thread.Sleep(TRAY_TIP_TIME);
          }
        }
      });
    }

    // Читает информацию о лицензии из службы лицензирования
    static void ForceLicenseCheck()
    {
      try
      {
        // Connects with a 10 ms timeout. If the pipe is not ready, the timeout exception is
        // swallowed by the empty catch, and AppData keeps its previous license values.
        using (NamedPipeClientStream pipeClient = new NamedPipeClientStream("DRAROVIA_LICENSE_INFO"))
        {
          // Connect to the pipe or wait until the pipe is available.
          pipeClient.Connect(10);
          using (StreamReader sr = new StreamReader(pipeClient))
          {
            string input;
            while ((input = sr.ReadLine()) != null)
            {
              // Each line is expected as "status;trial;days". A line with any other number of
              // fields is ignored without changing AppData.
              string[] xx = input.Split(';');

              if (xx.Length == 3)
              {
                // The trial field is parsed as an integer and then as a boolean: "0" gives false
                // and any other integer gives true. A non-numeric field throws, and the outer
                // catch stops reading the rest of the stream.
                AppData.TrialVersion = Convert.ToBoolean(Convert.ToInt32(xx[1]));
                AppData.RestWorkDays = Convert.ToInt32(xx[2]);

                // Worked cases: "0;1;14" keeps the saved license with trial true and 14 days.
                // "4;0;0" clears SaveLicense. "7;1;5" clears SaveLicense and overrides the parsed
                // values with days -1 and trial false.
                switch (Convert.ToInt32(xx[0]))
                {
                  case 0:
                    break;

                  case 4: // Cycle end
                    LocalDB.SaveLicense = 0;

                    break;

                  default: // Unknown error status.
                    LocalDB.SaveLicense = 0;
                    
                    AppData.RestWorkDays = -1;
                    AppData.TrialVersion = false;
                    break;
                }

                // Runs after every well-formed line, so a stream of several lines applies each in
                // turn and the last one wins.
                AppData.UpdateLicenseStatus();
              }
            }
          }
        }
      }
      catch { }
    }
    #endregion

    #region Функции
    /// <summary>
    /// Открывает приветственное сообщение из трея
    /// </summary>
    public void OpenWelcomePopup()
    {
      // Picks the first visible tray popup in the order stop, run, open. If one is found it is
      // brought forward instead of opening another. The allow-resource popup is not part of this
      // check.
      Form form = null;

      if (_stopFilterPopup.Visible)
      {
        form = _stopFilterPopup;
      }
      else if (_runFilterPopup.Visible)
      {
        form = _runFilterPopup;
      }
      else if (_openPopup.Visible)
      {
        form = _openPopup;
      }

      if (form != null)
      {
        form.Activate();
        form.Focus();
        return;
      }

      // The popup is shown before it is positioned and focused, the same order used for the
      // left-click case in ni_MouseClick.
      _openPopup.Show();
      _openPopup.SetPositionNearTray();
      _openPopup.Focus();
    }

    /// <summary>
    /// Показывает уведомление о Readonly
    /// </summary>
    public void ProfileReadOnlyNotification()
    {
      MessageForm.Show(
        Resources.S600013,
        Resources.S200001,
        MessageFormIcon.Information,
        MessageFormButtons.OK
      );
    }

    /// <summary>
    /// Создает окно активации
    /// </summary>
    public void ShowActivationForm(Boolean showtrial)
    {
      // Если лицензия не активна и trial не истек, то показываем окно
      // активации
      if ((!AppData.LicenseValid && !AppData.LicenseNotChecked) | showtrial)
      {
        // The form appears when the license has been checked and is invalid, or whenever showtrial
        // is true. The | operator evaluates both sides. With showtrial false and the license not
        // yet checked, nothing is shown. An OK result re-reads the license through the pipe.
        using (ActivationForm activationForm = new ActivationForm())
        {
          if (activationForm.ShowDialog() == DialogResult.OK)
          {
            ForceLicenseCheck();
          }
        }
      }
    }

    /// <summary>
    /// Всплывающий балун
    /// </summary>
    public void ShowToast(Boolean reminder, String line1, String line2 = null, Int32 timeout = TRAY_TIP_TIME)
    {
      // Every balloon from this method uses the Error icon. line2 may be null and is passed
      // through as the balloon text.
      ni.ShowBalloonTip(timeout, line1, line2, ToolTipIcon.Error);
    }
    #endregion

    #region Служебные функции
    #region DrawTrayIcon
    /// <summary>
    /// Рисует иконку Drarovia в трее
    /// </summary>
    private void DrawTrayIcon()
    {
      // Лицензия не проверялась
      if (AppData.LicenseNotChecked)
      {
        // Показываем с иконкой ошибки
        ni.Visible = true;
        // Checks run in priority order: license not checked, license invalid, conceal mode, then
        // filter, server and internet state. Each of the first three returns early, so conceal
        // mode cannot hide an error icon caused by the license.
        ni.Icon = Resources.ICON_ERROR;
        ni.Text = AppData.FilterStatusText;
        ni.Tag = 0;

        return;
      }

      // Лицензия не активна и trial истек
      if (!AppData.LicenseValid)
      {
        // Показываем уведомление об этом
        ShowToast(false, Resources.S500002, Resources.S500001, TRAY_TIP_TIME);

        // An invalid license shows a balloon on every call, and this method runs on every status,
        // alarm, license and conceal-mode event.
        ni.Visible = true;
        ni.Icon = Resources.ICON_ERROR;
        ni.Text = AppData.FilterStatusText;
        ni.Tag = 0;

        return;
      }

      // Режим "Конспирации"
      if (AppData.ConcealMode)
      {
        // Скрываем значок из трея и выходим
        ni.Visible = false;
        return;
      }

      // Показываем иконку в трее и соответствующую подсказку
      ni.Visible = true;

      // ICON
      if (AppData.IsFilterActive)
      {
        // Worked cases: filter active with the server reachable gives the app icon. Filter active
        // with the server unreachable gives the error icon and Tag 0. Filter inactive gives the
        // unlock icon.
        ni.Icon = Resources.ICON_APP;

        // ICON
        if (!AppData.IsFilterServerAvailable)
        {
          ni.Icon = Resources.ICON_ERROR;
          ni.Tag = 0;
        }
      }
      else
      {
        ni.Icon = Resources.ICON_UNLOCK;
      }

      if (!(AppData.IsInternetAvailable))
      {
        // Lack of internet overrides whichever icon was chosen above. It sets its own tooltip and
        // returns before the status text is applied.
        ni.Icon = Resources.ICON_ERROR;
        ni.Tag = 0;
        ni.Text = Resources.S100317;
        return;
      }

      // TEXT
      ni.Text = AppData.FilterStatusText;
    }
    #endregion

    #region DrawSelectedTab
    /// <summary>
    /// Рисует выбранную вкладку
    /// </summary>
    private void DrawSelectedTab()
    {
      // Brings the border edge forward, then the checked tab button above it, so the selected
      // button draws over the border.
      bTop.BringToFront();
      cs.CheckedButton.BringToFront();
      // Controls.Clear removes the current tab without disposing it, so the instance held in its
      // field can be added again later.
      pContent.Controls.Clear();

      // Какая вкладка выбрана
      #region Фильтр
      // фильтр
      if (cs.CheckedButton == cbFilter)
      {
        // Создаем при первом обращении к ней
        if (_filterTab == null)
        {
          // Each branch creates its tab once with Fill docking, adds it and returns, so exactly
          // one tab ends up in the panel.
          _filterTab = new FilterTab();
          _filterTab.Dock = DockStyle.Fill;
        }

        pContent.Controls.Add(_filterTab);

        return;
      }
      #endregion

      #region Журнал
      // журнала
      if (cs.CheckedButton == cbJournal)
      {
        // Создаем при первом обращении к ней
        if (_journalTab == null)
        {
          _journalTab = new JournalTab();
          _journalTab.Dock = DockStyle.Fill;
        }

        pContent.Controls.Add(_journalTab);

        return;
      }
      #endregion

      #region Занавес
      // занавеса
      if (cs.CheckedButton == cbSettings)
      {
        // Создаем при первом обращении к ней
        if (_settingsTab == null)
        {
          _settingsTab = new SettingsTab();
          _settingsTab.Dock = DockStyle.Fill;
        }

        pContent.Controls.Add(_settingsTab);

        return;
      }
      #endregion

      #region Хосты
      // хостов
      if (cs.CheckedButton == cbHosts)
      {
        // Создаем при первом обращении
        if (_hostsTab == null)
        {
          _hostsTab = new HostsTab();
          _hostsTab.Dock = DockStyle.Fill;
        }

        pContent.Controls.Add(_hostsTab);

        return;
      }
      #endregion

      #region Пользователи
      // пользователей
      if (cs.CheckedButton == cbUsers)
      {
        // Создаем при первом обращении
        if (_usersTab == null)
        {
          _usersTab = new UsersTab();
          _usersTab.Dock = DockStyle.Fill;
        }

        pContent.Controls.Add(_usersTab);

        return;
      }
      #endregion
      
      #region Ограничения
      // ограничений
      if (cs.CheckedButton == cbSystem)
      {
        // Создаем при первом обращении к ней
        if (_systemTab == null)
        {
          _systemTab = new SystemConstraintsTab();
          _systemTab.Dock = DockStyle.Fill;
        }

        // This is the last branch. If the checked button matches none of the six, the panel stays
        // empty.
        pContent.Controls.Add(_systemTab);
      }
      #endregion
    }
    #endregion

    #region CheckUpdateState
    /// <summary>
    /// Check update state
    /// </summary>
    /// <param name="updateInfo"></param>
    /// <param name="updateState"></param>
    private void CheckUpdateState(UpdateInfo updateInfo, UpdateState updateState, Boolean onlyReshown)
    {
      // The first switch handles the states that need a decision: Confirmation and Downloaded. The
      // second switch only shows notices and is skipped when onlyReshown is true. MainShown uses
      // that to replay a pending decision without repeating old balloons.
      switch (updateState)
      {
        //create confirmation dialog
        case UpdateState.Confirmation:
          // When the form is visible the user is asked directly: No cancels the update and any
          // other answer starts the download. When the form is hidden, only a balloon with the
          // version appears.
          if (Visible)
          {
            if (MessageForm.ShowUpdate(updateInfo) == DialogResult.No)
            {
              try
              {
                Updater.CancelCurrentUpdate();
              }
              catch (LocalDBUnauthorizedAccessException)
              {
                // If LocalDB refuses the write, the method calls itself with the Error state and
                // onlyReshown false. The second switch then shows the error balloon and resets the
                // stored update. The outer call's second switch has no Confirmation case, so
                // nothing is shown twice.
                CheckUpdateState(updateInfo, UpdateState.Error, false);
                break;
              }
            }
            else
            {
              Updater.DownloadUpdate(updateInfo);
            }
          }
          else
          {
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S200500,
              String.Format(Resources.S200502, updateInfo.Version),
              ToolTipIcon.Info
            );
          }

          break;

        //do updates
        case UpdateState.Downloaded:
          //if update is critical — get started immediately
          if (updateInfo.IsCritical)
          {
            // A critical update starts without asking. The form is blocked only if it is visible,
            // while the balloon is shown either way.
            if (Visible)
            {
              App.Block(true);
            }

            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S200500,
              Resources.S200509,
              ToolTipIcon.Warning
            );

            try
            {
              Updater.RunUpdate(updateInfo);
            }
            catch (LocalDBUnauthorizedAccessException)
            {
              CheckUpdateState(updateInfo, UpdateState.Error, false);
              break;
            }
          }
          else
          {
            //show confirmation
            if (Visible)
            {
              // For a non-critical update, Yes runs it and then blocks the form, and No cancels
              // it. Write failures follow the same Error path as above.
              DialogResult dialogResult = MessageForm.Show(
                Resources.S200507,
                Resources.S200500,
                MessageFormIcon.Question,
                MessageFormButtons.YesNo
              );

              try
              {
                if (dialogResult == DialogResult.Yes)
                {
                  Updater.RunUpdate(updateInfo);
                  App.Block(true);
                }
                else
                {
                  Updater.CancelCurrentUpdate();
                }
              }
              catch (LocalDBUnauthorizedAccessException)
              {
                CheckUpdateState(updateInfo, UpdateState.Error, false);
                break;
              }
            }
            else
            {
              ni.ShowBalloonTip(
                TRAY_TIP_TIME,
                Resources.S200500,
                Resources.S200508,
                ToolTipIcon.Info
                );
            }
          }

          // Replaces the download-progress tooltip written by Updater_ProgressChanged with the
          // normal status text. The error paths that break early skip this line.
          ni.Text = AppData.FilterStatusText;
          break;
      }

      // Only here do Cancelled, Downloading, DownloadError and Error produce balloons. Downloading
      // picks its text by whether the update is critical.
      if (!onlyReshown)
      {
        switch (updateState)
        {
          case UpdateState.Cancelled:
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S200500,
              string.Format(Resources.S200503, updateInfo.Version),
              ToolTipIcon.Warning
            );
            break;

          case UpdateState.Downloading:
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S200500,
              string.Format(
                updateInfo.IsCritical ? Resources.S200511 : Resources.S200504,
                updateInfo.Version
              ),
              ToolTipIcon.Info
            );
            break;

          case UpdateState.DownloadError:
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S200500,
              Resources.S200505,
              ToolTipIcon.Error
            );
            try
            {
              // DownloadError and Error both store an empty update as Cancelled, so the next
              // replay has nothing to show. Write failures here are ignored.
              LocalDB.SetUpdateInfo(UpdateInfo.Empty, UpdateState.Cancelled);
            }
            catch (LocalDBUnauthorizedAccessException)
            { }
            break;

          case UpdateState.Error:
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S200500,
              Resources.S200506,
              ToolTipIcon.Error
            );
            try
            {
              LocalDB.SetUpdateInfo(UpdateInfo.Empty, UpdateState.Cancelled);
            }
            catch (LocalDBUnauthorizedAccessException)
            { }
            break;
        }
      }
    }
    #endregion

    #region AllowResourcePopup
    /// <summary>
    /// Открывает попап
    /// </summary>
    private Boolean AllowResourcePopup()
    {
      // Subscribe.
      FilterClass filter = new FilterClass();
      // Opens a driver connection for this call only. It is disconnected on both return paths.
      filter.Init();

      // Показывать окно только при закрытии других окон
      if (!_allowResourcePopup.Visible)
      {
        // Closes at most one tray popup, the first visible one in the order stop, run, open,
        // before the allow-resource popup may appear.
        if (_stopFilterPopup.Visible)
        {
          _stopFilterPopup.Close();
        }
        else if (_runFilterPopup.Visible)
        {
          _runFilterPopup.Close();
        }
        else if (_openPopup.Visible)
        {
          _openPopup.Close();
        }

        List<CategoryInfo> categories;
        string usid;
        // The filter returns the path of a resource waiting for permission, with its categories
        // and an identifier. A null path means nothing is pending.
        string path = filter.GetResourceToAllow(out categories, out usid);
        if (path != null)
        {
          // The popup is filled and positioned before it is shown and focused.
          _allowResourcePopup.FillForm(path, categories, usid);
          _allowResourcePopup.SetPositionNearTray();
          _allowResourcePopup.Show();
          _allowResourcePopup.Focus();

          // Выходим из функции разрешая показать окно в приложении
          filter.Disconnect();
          // True means a popup was shown. AppData_AllowResourceClick keeps calling this method
          // while it returns true. False is returned when the popup was already visible or nothing
          // was pending.
          return true;
        }
      }
      // Уничтожаем объект
      filter.Disconnect();
      return false;
    }
    #endregion

    #region MainShown
    /// <summary>
    /// Повторно показывает состояние обновления и запускает проверку обновлений
    /// </summary>
    private void MainShown()
    {
      // Replays the update state stored in LocalDB with onlyReshown true. A pending confirmation
      // or downloaded update is prompted again each time the form becomes visible.
      Invoke(
        (Action<UpdateInfo, UpdateState, Boolean>)delegate (UpdateInfo updateInfo, UpdateState updateState, Boolean onlyReshown)
        {
          CheckUpdateState(updateInfo, updateState, onlyReshown);
        },
        LocalDB.CurrentUpdate, LocalDB.UpdateState, true
      );

      // The Updater is initialised once, on the first show, and immediately checks with false. The
      // update link passes true instead.
      if (!Updater.Initialized)
      {
        Updater.Init();
        Updater.CheckForUpdates(false);
      }
    }
    #endregion
    #endregion

    #region Системные события
    /// <summary>
    /// The window's close button does not close the form; it calls App.Block(false), the same call
    /// FormClosing makes when nothing needs saving.
    /// </summary>
    protected override void ButtonCloseClick()
    {
      App.Block(false);
    }

    /// <summary>
    /// Fade-in driven by tStart, which Main_VisibleChanged starts at opacity 0.01. The last tick,
    /// with opacity at 1.0, stops the timer.
    /// </summary>
    protected override void tStart_Tick(object sender, EventArgs e)
    {
      // не видимое окно
      if (Opacity < 1.0)
      {
        // дес. появление, для сессии ноль, ниже 0.9 уже невидно сообщение
        try
        {
          // In session 0 the opacity rises by 0.1 per tick, from 0.01 to about 0.91, and the next
          // tick sets 1.0. In any other session, or if reading the session fails, the first tick
          // sets 1.0 at once.
          if (Process.GetCurrentProcess().SessionId == 0 && Opacity <= 0.9)
          {
            Opacity += 0.1;
          }
          else
          {
            Opacity = 1.0;
          }
        }
        catch
        {
          Opacity = 1.0;
        }
      }
      else
      {
        // остановка таймера, чтобы он больше не тикал
        tStart.Stop();
      }
    }

    #region Updater
    private void Updater_StateChanged(object sender, UpdateStateEventArgs e)
    {
      // Runs CheckUpdateState on the UI thread with onlyReshown false, so live state changes
      // always produce their balloons.
      Invoke(
        (Action<UpdateInfo, UpdateState, Boolean>)delegate (UpdateInfo updateInfo, UpdateState updateState, Boolean onlyReshown)
        {
          CheckUpdateState(updateInfo, updateState, onlyReshown);
        },
        e.Update, e.State, false
      );
    }

    private void Updater_ProgressChanged(object sender, UpdateStateEventArgs e)
    {
      Invoke(
        (Action<UpdateInfo, Int32, Int32>)delegate(UpdateInfo updateInfo, Int32 downloadedBytes, Int32 fileSize)
        {
          // Sizes are shown in whole kilobytes. For example, 512000 of 1024000 bytes shows 500 and
          // 1,000 with a percentage of about 50 %; the separators and percent layout depend on the
          // culture.
          if (fileSize != 0 && downloadedBytes <= fileSize)
          {
            ni.Text = String.Format(
              Resources.S200512,
              (downloadedBytes / 1024).ToString("N0"),
              (fileSize / 1024).ToString("N0"),
              ((Double)downloadedBytes / fileSize).ToString("P0")
            );
          }
          else
          {
            // An unknown size of 0, or more bytes than the reported size, falls back to the
            // downloaded kilobytes alone, formatted with "N".
            ni.Text = String.Format(Resources.S200513, (downloadedBytes / 1024).ToString("N"));
          }
        },
        e.Update, e.DownloadedBytes, e.FileSize
      );
    }

    private void Updater_UpdatesNotFound(Object sender, EventArgs e)
    {
      // The null, 0, 0 arguments only satisfy the delegate's signature; the body shows a fixed
      // message and reads none of them.
      Invoke((Action<UpdateInfo, Int32, Int32>)delegate(UpdateInfo updateInfo, Int32 downloadedBytes, Int32 fileSize)
      {
        MessageForm.Show(
          Resources.S200515,
          Resources.S200514,
          MessageFormIcon.Information,
          MessageFormButtons.OK
        );
      },null,0,0);
    }

    private void Main_HandleCreated(object sender, EventArgs e)
    {
      // Subscribing here rather than in the constructor ensures every handler that calls Invoke
      // has a window handle to marshal to.
      Updater.StateChanged += Updater_StateChanged;
      Updater.ProgressChanged += Updater_ProgressChanged;
      Updater.UpdatesNotFound += Updater_UpdatesNotFound;

      AppData.FilterStatusChanged += AppData_FilterStatusChanged;
      AppData.LicenseChanged += AppData_LicenseChanged;
      AppData.AllowResourceClick += AppData_AllowResourceClick;
      AppData.ServerMessageLoaded += AppData_ServerMessageLoaded;
      AppData.UIOpened += new EventHandler(AppData_UIOpened);
      AppData.ConcealModeChanged += new EventHandler(AppData_ConcealModeChanged);
      AppData.Alarm5 += AppData_Alarm5;
      AppData.UpdateTrayIcon += AppData_UpdateTrayIcon;

      App.RegisterApplicationRestart();

      // The first license read at startup happens only when internet is available. Otherwise it
      // waits for the event loop, or for the form to become visible.
      if (AppData.IsInternetAvailable)
      {
        ForceLicenseCheck();
      }
    }
    #endregion

    #region Main_FormClosing
    private void Main_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Unless App.AllowExit is set or Windows is shutting down, the close is cancelled. App.Block
      // then receives true only if there are unsaved policy changes and the user answers Yes.
      if (!App.AllowExit && e.CloseReason != CloseReason.WindowsShutDown)
      {
        e.Cancel = true;

        // Попытка выхода из приложения без подтверждения сохранения изменений
        if ((AppData.SelectedPolicyChanged || AppData.UserPoliciesChanged) &&
            MessageForm.Show(Resources.S500100, Resources.S200006, MessageFormIcon.Question, MessageFormButtons.YesNo) == DialogResult.Yes
        )
        {
          App.Block(true);
        }
        else
        {
          App.Block(false);
        }
      }
    }
    #endregion

    #region Main_Shown
    private void Main_VisibleChanged(object sender, EventArgs e)
    {
      if (Visible)
      {
        // The form becomes nearly transparent and tStart fades it in.
        Opacity = 0.01;

        tStart.Start();

        AutoScroll = false;

        // Each dimension is capped separately by the working area. For example, with MaximumSize
        // height 900, a 1040-pixel area gives 900, while a 768-pixel area gives 768 and turns
        // scrolling on. Either dimension alone can enable AutoScroll.
        if (Screen.PrimaryScreen.WorkingArea.Height <= MaximumSize.Height)
        {
          AutoScroll = true;
          Height = Screen.PrimaryScreen.WorkingArea.Height;
        }
        else
        {
          Height = MaximumSize.Height;
        }

        if (Screen.PrimaryScreen.WorkingArea.Width <= MaximumSize.Width)
        {
          AutoScroll = true;
          Width = Screen.PrimaryScreen.WorkingArea.Width;
        }
        else
        {
          Width = MaximumSize.Width;
        }

        // Automatic policy sync is turned off while the window is visible and turned back on when
        // it hides.
        AppData.IsAutoPolicySynchronizationAllowed = false;

        // Force check.
        if (AppData.IsInternetAvailable)
        {
          ForceLicenseCheck();
        }

        // Runs after sizing and the license read, so any replayed update prompt appears over the
        // sized form.
        MainShown();
      }
      else
      {
        AppData.IsAutoPolicySynchronizationAllowed = true;
      }
    }
    #endregion

    #region Main_HelpRequested
    private void Main_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // The help page is opened with the system's default handler. If that fails, the exception
      // message is shown in an error dialog.
      try
      {
        Process.Start(string.Format("http://help.filterapp.example/help/pro/help.htm"));
      }
      catch (Exception ex)
      {
        MessageForm.Show(
          string.Format(Resources.S700107, ex.Message),
          Resources.S200000,
          MessageFormIcon.Error,
          MessageFormButtons.OK
        );
      }
    }
    #endregion
    #endregion

    #region Тригерные и Нетригерные события
    #region cs_CheckedButtonChanged
    /// <summary>
    /// Изменился выбор вкладки
    /// </summary>
    private void cs_CheckedButtonChanged(object sender, EventArgs e)
    {
      // During construction bInit is true and no redraw happens here; the constructor draws the
      // tab itself.
      if (!bInit)
      {
        DrawSelectedTab();
      }
    }
    #endregion

    #region fsWork_OnCheckedChanged
    /// <summary>
    /// Включена или выключена работа
    /// </summary>
    private bool CheckLicensForfsWork()
    {
      // Активный файл
      if (AppData.LicenseValid)
      {
        return true;
      }

      return false;
    }
    /// <summary>
    /// Handles user changes to the switch. Its outcome reaches the tray icon and the switch through
    /// AppData's FilterStatusChanged.
    /// </summary>
    private void fsWork_OnCheckedChanged(object sender, EventArgs e)
    {
      // Обрабатывается при загрузке, что не нужно
      if (fsWork == null)
      {
        return;
      }

      // проверка для включения
      if (fsWork.State == SwitchState.Off)
      {
        // Turning the switch off with a valid license opens the stop dialog. With an invalid
        // license, Off is accepted without the dialog.
        if (CheckLicensForfsWork())
        {
          // Открываем окно удаления фильтра
          StopFilterVariant variant = StopFilterVariant.None;
          using (StopFilter StopFilterDialog = new StopFilter())
          {
            // The dialog's right edge is aligned with the switch's right edge. For example, form
            // Left 200, switch Right 600 and dialog width 300 give Left 500.
            StopFilterDialog.Left = (App.MainForm.Left + fsWork.Right) - StopFilterDialog.Width;
            StopFilterDialog.Top = App.MainForm.Top + pLogo.Top + fsWork.Bottom + STOPFILTER_POPUP_MARGIN;
            StopFilterDialog.ShowDialog();
            variant = StopFilterDialog.ChosenVariant;
            StopFilterDialog.Close();
          }

          // If no variant is chosen, the switch goes back to On and the method returns.
          if (variant == StopFilterVariant.None)
          {
            fsWork.SetState(SwitchState.On);
            return;
          }
        }
      }
      else
      {
        // Turning the switch on without a valid license forces it back to Off; AppData.RunFilter
        // is called in both cases.
        if (!CheckLicensForfsWork())
        {
          fsWork.State = SwitchState.Off;
        }

        AppData.RunFilter();
      }

      // Результат для отрисовки иконки в трее произойдет для всех клиентов
      // по событию FilterStatusChanged.
    }
    #endregion

    #region ni_MouseClick
    /// <summary>
    /// Клик по объекту из трея.
    /// </summary>
    private void ni_MouseClick(object sender, MouseEventArgs e)
    {
      // Проверяем нет ли открытых подобных всплывающих окон
      // Что-бы небыло такого, что по одной иконке открываются два попапа
      if (!Visible)
      {
        // Both single and double clicks arrive here. While the main form is hidden, any visible
        // tray popup, including the allow-resource popup, is reactivated instead of opening
        // another.
        Form form = null;

        if (_stopFilterPopup.Visible)
        {
          form = _stopFilterPopup;
        }
        else if (_runFilterPopup.Visible)
        {
          form = _runFilterPopup;
        }
        else if (_openPopup.Visible)
        {
          form = _openPopup;
        }
        else if (_allowResourcePopup.Visible)
        {
          form = _allowResourcePopup;
        }

        if (form != null)
        {
          form.Activate();
          form.Focus();
          return;
        }

        // Нажата правая кнопка мыши
        if (e.Button == MouseButtons.Right)
        {
          // Включенный фильтр
          if (AppData.IsFilterActive)
          {
            // A right click opens the stop popup when filtering is on and the run popup when it is
            // off. A middle click opens nothing.
            _stopFilterPopup.SetPositionNearTray();
            _stopFilterPopup.Show();
            _stopFilterPopup.Focus();
          }
          // Выключенный фильтр
          else
          {
            _runFilterPopup.SetPositionNearTray();
            _runFilterPopup.Show();
            _runFilterPopup.Focus();
          }
        }
        // Нажата левая кнопка мыши
        else if (e.Button == MouseButtons.Left)
        {
          // A left click opens the welcome popup, in the same show, position, focus order as
          // OpenWelcomePopup.
          _openPopup.Show();
          _openPopup.SetPositionNearTray();
          _openPopup.Focus();
        }
      }
      else
      {
        // With the main form visible, a click on the tray icon only brings the form forward.
        Activate();
        return;
      }
    }
    #endregion


    #region lSite_LinkClicked
    private void lSite_LinkClicked(object sender, EventArgs e)
    {
      try
      {
        // A failure to open the page is ignored without any message.
        Process.Start("http://account.filterapp.example/");
      }
      catch { }
    }
    #endregion

    #region lEmail_LinkClicked
    /// <summary>
    /// Открыть страничку обратной связи
    /// </summary>
    private void lEmail_LinkClicked(object sender, EventArgs e)
    {
      try
      {
        Process.Start("http://filterapp.example/support/technical/");
      }
      catch { }
    }
    #endregion

    #region lUpdate_LinkClicked
    /// <summary>
    /// Проверить обновления
    /// </summary>
    private void lUpdate_LinkClicked(object sender, EventArgs e)
    {
      // A user-started check. It passes true, unlike the startup check in MainShown.
      Updater.CheckForUpdates(true);
    }
    #endregion

    #region linkHelp_LinkClicked
    private void linkHelp_LinkClicked(Object sender, EventArgs e)
    {
      try
      {
        Process.Start(string.Format("http://help.filterapp.example/help/pro/help.htm"));
      }
      catch (Exception ex)
      {
        MessageForm.Show(
          string.Format(Resources.S700107, ex.Message),
          Resources.S200000,
          MessageFormIcon.Error,
          MessageFormButtons.OK
        );
      }
    }
    #endregion

    #region tRedrawTrayIcon_Tick
    /// <summary>
    /// Таймер перерисовки иконки в трее
    /// </summary>
    private void tRedrawTrayIcon_Tick(object sender, EventArgs e)
    {
      // Режим "Конспирации"; as in DrawTrayIcon, a licence that is not checked or not valid keeps
      // the error icon visible.
      if (AppData.ConcealMode && AppData.LicenseValid)
      {
        // Скрываем значок из трея и выходим
        ni.Visible = false;
        return;
      }

      // Every 5 seconds the icon is made visible again, outside the concealed case; its image and
      // tooltip stay as DrawTrayIcon left them.
      ni.Visible = true;
    }
    #endregion
    #endregion

    #region Служебные события
    #region AppData_UpdateTrayIcon
    void AppData_UpdateTrayIcon(object sender, EventArgs e)
    {
      // Invoke blocks the thread that raised the event until the redraw finishes on the UI thread.
      Invoke((Action)(() =>
      {
        DrawTrayIcon();
      }));
    }
    #endregion

    #region AppData_LicenseChanged
    private void AppData_LicenseChanged(object sender, EventArgs e)
    {
      // A named mutex is waited on for up to 5 minutes (5 × 60 × 1000 = 300000 ms); on timeout the
      // handler returns without doing anything.
      using (Mutex mutex = new Mutex(true, "AppData_LicenseChanged_Mutex"))
      {
        if (!mutex.WaitOne(5 * 60 * 1000))
        {
          return;
        }

        try
        {
          // On the UI thread, a valid license resets the driver filter and an invalid one disables
          // it. Then the tray icon is redrawn, and a visible form also updates its switch and may
          // show the activation form.
          Invoke((Action)(() =>
          {
            #region Subscribe.
            FilterClass driver = new FilterClass();
            driver.Init();
            #endregion

            if (AppData.LicenseValid)
            {
              driver.ResetFilter();
            }
            else
            {
              driver.DisableFilter();
            }

            DrawTrayIcon();

            if (Visible)
            {
              fsWork.SetState(AppData.IsFilterActive ? SwitchState.On : SwitchState.Off);

              #region ActivationForm

              // Активировать лицензию без показа trial.
              ShowActivationForm(false);

              #endregion
            }

            #region Unsubscribe.
            driver.Disconnect();
            #endregion
          }));
        }
        catch (Exception exception)
        {
          // Any exception from the Invoke, including one thrown inside the delegate, is written to
          // the event log and sent as an error report.
          AppData.EventLogNPP.WriteEntry(String.Format("[AppData_LicenseChanged] Error: {0}", App.GetErrorReportMessage(exception)), EventLogEntryType.Error);

          GateClient.SendErrorReport(
            AppData.FilterGuid,
            exception.Message,
            App.GetErrorReportMessage(exception),
            "[AppData_LicenseChanged] Отправка отчета без уведомления",
            AppData.FilterType,
            AppData.FilterVersion);
        }
      }
    }
    #endregion

    #region WorkingStatusChanged
    private void AppData_FilterStatusChanged(object sender, EventArgs e)
    {
      Invoke((Action)(() =>
      {
        // Worked case: DrawTrayIcon draws the error icon and sets Tag to 0, so this event shows no
        // balloon and clears Tag to null. The next change with a normal icon then shows a balloon
        // with the tooltip text.
        Boolean filterWorking = AppData.IsFilterActive;

        // Отрисовка иконки
        DrawTrayIcon();

        if (ni.Tag == null)
        {
          ni.ShowBalloonTip(
            TRAY_TIP_TIME,
            Resources.S100304,
            ni.Text,
            filterWorking ? ToolTipIcon.Info : ToolTipIcon.Warning
          );

        }
        else if (Convert.ToInt32(ni.Tag) == 0)
        {
          ni.Tag = null;
        }


        // Выключатель
        fsWork.SetState(filterWorking ? SwitchState.On : SwitchState.Off);
      }));
    }
    #endregion

    #region AppData_Alarm5
    /// <summary>
    /// Отображаем сообщение когда ДУ в тревожном состоянии
    /// </summary>
    private void AppData_Alarm5(object sender, EventArgs e)
    {
      // Follows the same Tag rule as AppData_FilterStatusChanged. The balloon title depends on
      // whether filtering is on, and in each branch the icon ternary gives Info when it is on and
      // Warning when it is off.
      Invoke((Action)(() =>
      {
        // Отрисовка иконки
        DrawTrayIcon();

        // Отображаем тревожные состояния
        if (ni.Tag == null)
        {
          if (AppData.IsFilterActive)
          {
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S100312,
              ni.Text,
              AppData.IsFilterActive ? ToolTipIcon.Info : ToolTipIcon.Warning
            );
          }
          else
          {
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S100314,
              ni.Text,
              AppData.IsFilterActive ? ToolTipIcon.Info : ToolTipIcon.Warning
            );
          }
        }
        else if (Convert.ToInt32(ni.Tag) == 0)
        {
          ni.Tag = null;
        }
      }));
    }
    #endregion

    #region AppData_Alarm30
    /// <summary>
    /// Отображаем сообщение когда ДУ в тревожном состоянии
    /// </summary>
    private void AppData_Alarm30(object sender, EventArgs e)
    {
      // Has the same structure and Tag rule as AppData_Alarm5, with its own pair of balloon
      // titles.
      Invoke((Action)(() =>
      {
        // Отрисовка иконки
        DrawTrayIcon();

        // Отображаем тревожные состояния
        if (ni.Tag == null)
        {
          if (AppData.IsFilterActive)
          {
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S100313,
              ni.Text,
              AppData.IsFilterActive ? ToolTipIcon.Info : ToolTipIcon.Warning
            );
          }
          else
          {
            ni.ShowBalloonTip(
              TRAY_TIP_TIME,
              Resources.S100315,
              ni.Text,
              AppData.IsFilterActive ? ToolTipIcon.Info : ToolTipIcon.Warning
            );
          }
        }
        else if (Convert.ToInt32(ni.Tag) == 0)
        {
          ni.Tag = null;
        }
      }));
    }
    #endregion

    #region AppData_AllowResourceClick
    /// <summary>
    /// Открытие попапа при запросе от драйвера
    /// </summary>
    private void AppData_AllowResourceClick(object sender, EventArgs e)
    {
      // The delegate runs AllowResourcePopup on the UI thread, and Invoke returns its boolean
      // result.
      Func<bool> call = () => AllowResourcePopup();

      // While a popup was shown, the thread waits on the named event and then tries again, so
      // pending resources appear one after another. OpenExisting throws if the event does not
      // exist.
      while ((bool)Invoke(call))
      {
        using (EventWaitHandle configEvent = EventWaitHandle.OpenExisting(
          @"Global\E05BA211-0A81-44d4-9883-8D919DBB57CF",
          EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize))
        {
          // Signals configEvent
          configEvent.WaitOne();
        }
      }
    }
    #endregion

    #region AppData_ServerMessageLoaded
    private void AppData_ServerMessageLoaded(object sender, ServerMessageEventArgs e)
    {
      // A new message is shown only if the popup is not already visible; otherwise it is dropped.
      Action<String, String> call = (h, m) =>
      {
        // Показываеми сообщение
        if (!_popupMessageForm.Visible)
        {
          _popupMessageForm.Header = h;
          _popupMessageForm.Message = m;
          _popupMessageForm.Show();
          _popupMessageForm.SetPositionNearTray();
          _popupMessageForm.Focus();
        }
      };

      // Invoke passes the header and message as the delegate's two arguments.
      Invoke(call, e.Header, e.Message);
      // After showing the message, the raising thread blocks on a session-local named event until
      // it is signalled.
      using (EventWaitHandle configEvent = EventWaitHandle.OpenExisting(
        @"Local\84AFCA7D-92B5-48cb-A5FC-024D2521FE83",
        EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize))
      {
        // Signals configEvent
        configEvent.WaitOne();
      }
    }
    #endregion

    #region AppData_UIOpened
    private void AppData_UIOpened(object sender, EventArgs e)
    {
      // Opens a short-lived driver connection. If the filter reports the app as registered, a
      // visible form is activated, otherwise the welcome popup opens. The connection is
      // disconnected either way.
      Invoke((Action)(() =>
       {
         // Subscribe.
         FilterClass filter = new FilterClass();
         filter.Init();

         // Показываем не раньше момента регистрации иначе может наблюдаться глюк
         // рисоваия формы, если AllowResourseForm отображалась до регистрации.
         if (filter.IsAppRegistered())
         {
           if (Visible)
           {
             Activate();
           }
           else
           {
             OpenWelcomePopup();
           }
         }

         // Unsubscribe.
         filter.Disconnect();

       }));
    }
    #endregion

    #region AppData_TermsUpdated
    private void AppData_TermsUpdated(object sender, EventArgs e)
    {
      // Shows one information balloon on the UI thread; the tray icon and the Tag flag are not
      // touched.
      Invoke((Action)(() =>
        {
          ni.ShowBalloonTip(
            TRAY_TIP_TIME,
            Resources.S200001,
            Resources.S102000,
            ToolTipIcon.Info
          );

        }));
    }
    #endregion

    #region AppData_ConcealModeChanged
    void AppData_ConcealModeChanged(object sender, EventArgs e)
    {
      // DrawTrayIcon applies the new conceal mode, but only after its license checks pass.
      Invoke((Action)(() =>
      {
        // Перерисовываем значок на лотке
        DrawTrayIcon();
      }));
    }
    #endregion

    #endregion

    #region Разметка формы
    /// <summary>
    /// Освобождение ресурсов
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
      // Disposing components also disposes the check set, tray icon, tooltip and timer, which were
      // created with that container.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Оформление фона кнопки вкладки
    /// </summary>
    private static void SetTabBack(PaletteBack back, Color color, Boolean withColor2)
    {
      // Color2 is set only when withColor2 is true; otherwise it keeps its current value.
      back.Color1 = color;
      if (withColor2)
      {
        back.Color2 = color;
      }
      back.ColorStyle = PaletteColorStyle.Dashed;
      back.ImageStyle = PaletteImageStyle.Inherit;
    }

    /// <summary>
    /// Оформление рамки кнопки вкладки
    /// </summary>
    private static void SetTabBorder(PaletteBorder border, Boolean withColor2, Boolean withRounding)
    {
      // Borders are drawn on the top, left and right only, leaving the bottom edge open. Rounding
      // of 5 is applied only when withRounding is true.
      border.Color1 = Color.Black;
      if (withColor2)
      {
        border.Color2 = Color.Black;
      }
      border.ColorStyle = PaletteColorStyle.Dashed;
      border.DrawBorders = PaletteDrawBorders.Top | PaletteDrawBorders.Left | PaletteDrawBorders.Right;
      border.ImageStyle = PaletteImageStyle.Inherit;
      if (withRounding)
      {
        border.Rounding = 5;
      }
    }

    /// <summary>
    /// Оформление кнопки вкладки
    /// </summary>
    private static void StyleTabButton(KryptonCheckButton button, Boolean commonBackColor2, Boolean normalBorderColor2)
    {
      // Styles every visual state of a tab button. The two flags are the only difference between
      // buttons: cbFilter passes false, false; cbJournal and cbUsers pass false, true; the other
      // three pass true, true.
      SetTabBack(button.OverrideDefault.Back, Color.White, true);
      SetTabBorder(button.OverrideDefault.Border, true, true);
      SetTabBorder(button.OverrideFocus.Border, true, true);
      button.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
      SetTabBorder(button.StateCheckedNormal.Border, true, true);
      SetTabBorder(button.StateCheckedPressed.Border, true, true);
      SetTabBorder(button.StateCheckedTracking.Border, true, true);
      SetTabBack(button.StateCommon.Back, Color.White, commonBackColor2);
      SetTabBorder(button.StateCommon.Border, true, false);
      button.StateCommon.Content.ShortText.Color1 = Color.Black;
      button.StateCommon.Content.ShortText.Color2 = Color.Black;
      button.StateCommon.Content.ShortText.ColorStyle = PaletteColorStyle.Dashed;
      button.StateCommon.Content.ShortText.Font = new Font("Tahoma", 11.25F);
      button.StateCommon.Content.ShortText.ImageStyle = PaletteImageStyle.Inherit;
      button.StateCommon.Content.ShortText.Trim = PaletteTextTrim.Inherit;
      SetTabBack(button.StateDisabled.Back, Color.FromArgb(224, 224, 224), true);
      SetTabBack(button.StateNormal.Back, Color.FromArgb(240, 240, 240), true);
      SetTabBorder(button.StateNormal.Border, normalBorderColor2, true);
      SetTabBorder(button.StatePressed.Border, true, true);
      SetTabBorder(button.StateTracking.Border, true, true);
    }

    /// <summary>
    /// Оформление надписи на логотипе
    /// </summary>
    private static void StyleLogoLabel(KryptonLabel label, Font font)
    {
      // Sets white text in the given font on the label's common state.
      label.StateCommon.ShortText.Color1 = Color.White;
      label.StateCommon.ShortText.Font = font;
      label.StateCommon.ShortText.ImageStyle = PaletteImageStyle.Inherit;
      label.StateCommon.ShortText.Trim = PaletteTextTrim.Inherit;
    }

    /// <summary>
    /// Оформление ссылки на логотипе
    /// </summary>
    private static void StyleLogoLink(KryptonLinkLabel link, Boolean withCommonColor)
    {
      // A link shows an underlined font while not visited and a regular font otherwise. White
      // common text is applied only when withCommonColor is true, which lUpdate does not request.
      link.OverrideNotVisited.ShortText.Color1 = Color.White;
      link.OverrideNotVisited.ShortText.Font = new Font("Tahoma", 11F, FontStyle.Underline, GraphicsUnit.Pixel, ((byte)(204)));
      link.OverrideNotVisited.ShortText.ImageStyle = PaletteImageStyle.Inherit;
      link.OverrideNotVisited.ShortText.Trim = PaletteTextTrim.Inherit;
      if (withCommonColor)
      {
        link.StateCommon.ShortText.Color1 = Color.White;
      }
      link.StateCommon.ShortText.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204)));
      link.StateCommon.ShortText.ImageStyle = PaletteImageStyle.Inherit;
      link.StateCommon.ShortText.Trim = PaletteTextTrim.Inherit;
    }

    /// <summary>
    /// Builds and wires the controls. cs is checked on cbFilter before its changed handler is
    /// attached, and the NotifyIcon routes single and double clicks to the same handler. BeginInit,
    /// SuspendLayout and the layout of pLogo and the form are all resumed at the end.
    /// DrawSelectedTab later changes the z-order of bTop and the checked button.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
      pContent = new DoubleBufferPanel();
      cs = new KryptonCheckSet(components);
      cbJournal = new KryptonCheckButton();
      cbSettings = new KryptonCheckButton();
      cbHosts = new KryptonCheckButton();
      cbUsers = new KryptonCheckButton();
      cbFilter = new KryptonCheckButton();
      cbSystem = new KryptonCheckButton();
      l1 = new KryptonLabel();
      l2 = new KryptonLabel();
      pLogo = new DoubleBufferPanel();
      bTop = new KryptonBorderEdge();
      lVersion = new KryptonLabel();
      lLogin = new KryptonLabel();
      l6 = new KryptonLabel();
      lUpdate = new KryptonLinkLabel();
      lSite = new KryptonLinkLabel();
      linkHelp = new KryptonLinkLabel();
      lEmail = new KryptonLinkLabel();
      l5 = new KryptonLabel();
      l4 = new KryptonLabel();
      fsWork = new FenceSwitch();
      ni = new NotifyIcon(components);
      tt1 = new System.Windows.Forms.ToolTip(components);
      tRedrawTrayIcon = new System.Windows.Forms.Timer(components);
      ((System.ComponentModel.ISupportInitialize)(cs)).BeginInit();
      pLogo.SuspendLayout();
      SuspendLayout();

      // tStart
      tStart.Enabled = true;

      // pContent
      pContent.BackColor = Color.White;
      resources.ApplyResources(pContent, "pContent");
      pContent.Name = "pContent";

      // cs
      cs.CheckButtons.Add(cbJournal);
      cs.CheckButtons.Add(cbSettings);
      cs.CheckButtons.Add(cbHosts);
      cs.CheckButtons.Add(cbUsers);
      cs.CheckButtons.Add(cbFilter);
      cs.CheckButtons.Add(cbSystem);
      cs.CheckedButton = cbFilter;
      cs.CheckedButtonChanged += cs_CheckedButtonChanged;

      // cbJournal
      cbJournal.Cursor = Cursors.Hand;
      resources.ApplyResources(cbJournal, "cbJournal");
      cbJournal.Name = "cbJournal";
      StyleTabButton(cbJournal, false, true);
      cbJournal.Values.Text = resources.GetString("cbJournal.Values.Text");

      // cbSettings
      cbSettings.Cursor = Cursors.Hand;
      resources.ApplyResources(cbSettings, "cbSettings");
      cbSettings.Name = "cbSettings";
      StyleTabButton(cbSettings, true, true);
      cbSettings.Values.Text = resources.GetString("cbSettings.Values.Text");

      // cbHosts
      cbHosts.Cursor = Cursors.Hand;
      resources.ApplyResources(cbHosts, "cbHosts");
      cbHosts.Name = "cbHosts";
      StyleTabButton(cbHosts, true, true);
      cbHosts.Values.Text = resources.GetString("cbHosts.Values.Text");

      // cbUsers
      cbUsers.Cursor = Cursors.Hand;
      resources.ApplyResources(cbUsers, "cbUsers");
      cbUsers.Name = "cbUsers";
      StyleTabButton(cbUsers, false, true);
      cbUsers.Values.Text = resources.GetString("cbUsers.Values.Text");

      // cbFilter
      cbFilter.Checked = true;
      cbFilter.Cursor = Cursors.Hand;
      resources.ApplyResources(cbFilter, "cbFilter");
      cbFilter.Name = "cbFilter";
      StyleTabButton(cbFilter, false, false);
      cbFilter.Values.Text = resources.GetString("cbFilter.Values.Text");

      // cbSystem
      cbSystem.Cursor = Cursors.Hand;
      resources.ApplyResources(cbSystem, "cbSystem");
      cbSystem.Name = "cbSystem";
      StyleTabButton(cbSystem, true, true);
      cbSystem.Values.Text = resources.GetString("cbSystem.Values.Text");

      // l1
      resources.ApplyResources(l1, "l1");
      l1.Name = "l1";
      StyleLogoLabel(l1, new Font("Tahoma", 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204))));
      l1.Values.Text = resources.GetString("l1.Values.Text");

      // l2
      resources.ApplyResources(l2, "l2");
      l2.Name = "l2";
      StyleLogoLabel(l2, new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))));
      l2.Values.Text = resources.GetString("l2.Values.Text");

      // pLogo
      resources.ApplyResources(pLogo, "pLogo");
      pLogo.BackgroundImage = Resources.I_LOGO;
      pLogo.Controls.Add(cbFilter);
      pLogo.Controls.Add(bTop);
      pLogo.Controls.Add(cbSystem);
      pLogo.Controls.Add(lVersion);
      pLogo.Controls.Add(lLogin);
      pLogo.Controls.Add(l6);
      pLogo.Controls.Add(lUpdate);
      pLogo.Controls.Add(lSite);
      pLogo.Controls.Add(linkHelp);
      pLogo.Controls.Add(lEmail);
      pLogo.Controls.Add(l5);
      pLogo.Controls.Add(l4);
      pLogo.Controls.Add(fsWork);
      pLogo.Controls.Add(cbUsers);
      pLogo.Controls.Add(cbHosts);
      pLogo.Controls.Add(cbSettings);
      pLogo.Controls.Add(cbJournal);
      pLogo.Controls.Add(l2);
      pLogo.Controls.Add(l1);
      pLogo.Name = "pLogo";

      // bTop
      resources.ApplyResources(bTop, "bTop");
      bTop.Name = "bTop";
      bTop.StateCommon.Color1 = Color.Black;
      bTop.StateCommon.ImageStyle = PaletteImageStyle.Inherit;

      // lVersion
      resources.ApplyResources(lVersion, "lVersion");
      lVersion.Name = "lVersion";
      StyleLogoLabel(lVersion, new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel));
      lVersion.Values.Text = resources.GetString("lVersion.Values.Text");

      // lLogin
      resources.ApplyResources(lLogin, "lLogin");
      lLogin.Name = "lLogin";
      StyleLogoLabel(lLogin, new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel));
      lLogin.Values.Text = resources.GetString("lLogin.Values.Text");

      // l6
      resources.ApplyResources(l6, "l6");
      l6.Name = "l6";
      StyleLogoLabel(l6, new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204))));
      l6.Values.Text = resources.GetString("l6.Values.Text");

      // lUpdate
      resources.ApplyResources(lUpdate, "lUpdate");
      lUpdate.Name = "lUpdate";
      StyleLogoLink(lUpdate, false);
      tt1.SetToolTip(lUpdate, resources.GetString("lUpdate.ToolTip"));
      lUpdate.Values.Text = resources.GetString("lUpdate.Values.Text");
      lUpdate.LinkClicked += lUpdate_LinkClicked;

      // lSite
      resources.ApplyResources(lSite, "lSite");
      lSite.Name = "lSite";
      StyleLogoLink(lSite, true);
      lSite.Values.Text = resources.GetString("lSite.Values.Text");
      lSite.LinkClicked += lSite_LinkClicked;

      // linkHelp
      resources.ApplyResources(linkHelp, "linkHelp");
      linkHelp.Name = "linkHelp";
      StyleLogoLink(linkHelp, true);
      linkHelp.Values.Text = resources.GetString("linkHelp.Values.Text");
      linkHelp.LinkClicked += linkHelp_LinkClicked;

      // lEmail
      resources.ApplyResources(lEmail, "lEmail");
      lEmail.Name = "lEmail";
      StyleLogoLink(lEmail, true);
      lEmail.Values.Text = resources.GetString("lEmail.Values.Text");
      lEmail.LinkClicked += lEmail_LinkClicked;

      // l5
      resources.ApplyResources(l5, "l5");
      l5.Name = "l5";
      StyleLogoLabel(l5, new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204))));
      l5.Values.Text = resources.GetString("l5.Values.Text");

      // l4
      resources.ApplyResources(l4, "l4");
      l4.Name = "l4";
      StyleLogoLabel(l4, new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204))));
      l4.Values.Text = resources.GetString("l4.Values.Text");

      // fsWork
      resources.ApplyResources(fsWork, "fsWork");
      fsWork.BackColor = Color.Transparent;
      fsWork.ButtonOffText = "Выкл.";
      fsWork.ButtonOnText = "Вкл.";
      fsWork.ButtonsNames = FenceSwitchButtonNames.OnOff;
      fsWork.ButtonsWidth = 55;
      fsWork.Name = "fsWork";
      fsWork.State = SwitchState.On;
      fsWork.CheckedChanged += new CheckedChangedEventHandler(fsWork_OnCheckedChanged);

      // ni
      resources.ApplyResources(ni, "ni");
      ni.MouseClick += ni_MouseClick;
      ni.MouseDoubleClick += ni_MouseClick;

      // tRedrawTrayIcon
      tRedrawTrayIcon.Enabled = true;
      tRedrawTrayIcon.Interval = 5000;
      tRedrawTrayIcon.Tick += tRedrawTrayIcon_Tick;

      // Main
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(pLogo);
      Controls.Add(pContent);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Main";
      FormClosing += Main_FormClosing;
      VisibleChanged += Main_VisibleChanged;
      HelpRequested += Main_HelpRequested;
      ((System.ComponentModel.ISupportInitialize)(cs)).EndInit();
      pLogo.ResumeLayout(false);
      pLogo.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
