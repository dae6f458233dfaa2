/*
 * Holds the app's shared services, API clients, login state and settings-backed flags behind one
 * static instance, reached through Current once Init has run the constructor. Startup calls
 * NavigateToFirstScreen, which checks the access token, loads premises, refreshes Edge roles and
 * preloads view models before picking the first page. Logout clears the tokens, owner id and
 * database, then either ends the identity session or returns to the pre-login page. The auth token
 * and location subdomain are cached in fields in front of the secure store. Premises, roles and
 * draft contents live in the DataAccess cache, and the flags live in SettingsHelper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Maui.Devices;
using Splat;
using StudentEngage.Models.Constants;
using StudentEngage.Models.Dtos.Authentication;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Interfaces;
using CaldaTia.Core.Common;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Network;
using CaldaTia.Core.Network.Microservices;
using CaldaTia.Core.Services;
using CaldaTia.Core.Services.AnalyticsService;
using CaldaTia.Core.Services.Authentication;
using CaldaTia.Core.Services.Thumbnail;
using CaldaTia.Core.Settings;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.SignalR;

namespace CaldaTia.Core.Environment;

public class AppEnvironment
{
    /// <summary>
    /// Every construction replaces this, so the most recent instance wins.
    /// </summary>
    public static AppEnvironment Current { get; protected set; }
    private readonly Stopwatch _appRunStopwatch = new Stopwatch();

    protected AppEnvironment(ITorrarelApiProvider apiProvider, IDialogService dialogService, IKeyValueStore secureStore, Settings.Settings settings, IErrorDialogService errorDialogService, IDispatcherInvoker runOnUiThread, 
        IApplicationContext appContext, INavigationService navigationService, Func<ITorrarelApiClient> torrarelApiClientProvider, Action logoutAction)
    {
        // Assigned before the rest of the setup, so Current already points to the new instance
        // while that setup runs.
        Current = this;
        _appRunStopwatch.Start();
        // Attachment DTOs map one way only. Chat lines and instant messages map in both
        // directions.
        var config = new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<InstantMessageAttachmentDTO, ChatAttachmentDto>();
            cfg.CreateMap<ChatLineDto, InstantMessageDTO>();
            cfg.CreateMap<InstantMessageDTO, ChatLineDto>();

        });
        Mapper = new Mapper(config);

        // A new Logger is registered as a constant under ILogger on each construction.
        Splat.Locator.CurrentMutable.RegisterConstant(new Logger(), typeof(ILogger));

        _runOnUiThread = runOnUiThread;
        DialogService = dialogService;
        ErrorDialogService = errorDialogService;
        TorrarelApiClientProvider = torrarelApiClientProvider;
        _logoutAction = logoutAction;

        ApplicationContext = appContext;
        NavigationService = navigationService;

        OpenGraphLoader = new OpenGraphLoader();
        Settings = settings;

        SecureStore = secureStore;
        ExceptionHandler = new GlobalErrorHandler();
        TorrarelApiClient = apiProvider;
        TorrarelApi = apiProvider.TorrarelApi;
        TorrarelApiV2 = apiProvider.TorrarelApiV2;

        ViewModelLocator = new ViewModelLocator();

        EdgeDataService = new EdgeDataService();
        EngageMicroservice = new EngageMicroservice();
        TimetableMicroservice = new TimetableMicroservice();
        StudentSupportMicroservice = new StudentSupportMicroservice();

        // This has to run after SecureStore is assigned, because IsLoggedIn reads the token
        // through it. A stored token with no owner id is dropped, so the app starts logged out
        // instead of failing later where OwnerUserId.Value is read.
        if (IsLoggedIn && !OwnerUserId.HasValue)
        {
            // Security check or cookies problem
            DeleteAuthToken();
        }
    }

    /// <summary>
    /// Static and shared by all instances. It stays null until RetrieveEdgeRoleInfoHourly creates
    /// it.
    /// </summary>
    private static System.Timers.Timer timer;
    /// <summary>
    /// The new instance is not returned. Callers reach it through Current.
    /// </summary>
    public static void Init(ITorrarelApiProvider apiProvider, IDialogService dialogService, IKeyValueStore secureStore, Settings.Settings settings, IErrorDialogService errorDialogService, IDispatcherInvoker runOnUiThread,
        IApplicationContext appContext, INavigationService navigationService, Func<ITorrarelApiClient> torrarelApiClientProvider, Action logoutAction)
    {
        new AppEnvironment(apiProvider, dialogService, secureStore, settings, errorDialogService, runOnUiThread, appContext, navigationService, torrarelApiClientProvider, logoutAction);
    }

    /// <summary>
    /// Null until LoadLanguageSetting runs or LanguageCode is set.
    /// </summary>
    private static string _language;

    private string _authToken;

    /// <summary>
    /// Read from the secure store once and cached. StoreAuthToken and DeleteAuthToken clear the
    /// cache so the next read goes back to the store.
    /// </summary>
    public string AuthToken => _authToken ?? (_authToken = SecureStore.Restore<string>("AuthTokenStoreKey"));

    /// <summary>
    /// Cleared by StoreLocationSubdomain only when it stores a non-empty value.
    /// </summary>
    private string _locationSubdomain;

    public string LocationSubdomain => _locationSubdomain ?? (_locationSubdomain = SecureStore.Restore<string>("LocationSubdomainStoreKey"));

    public Settings.Settings Settings { get; set; }

    public static int LastFeedPostId { get; set; }

    private const string PreviousMessageContentKey = "PreviousMessageContentKey";

    private const string PreviousChatContentKey = "PreviousChatContentKey";

    /// <summary>
    /// Holds at most 100 entries after each QueueDiagnosticData call.
    /// </summary>
    private SortedDictionary<string, string> _diagnosticDataInternal = new ();
    public void QueueDiagnosticData(string data)
    {
        // Keys are UTC tick counts as strings. Current tick values all have the same number of
        // digits, so string order matches time order and Min() is the oldest entry. A call in the
        // same tick as the one before takes the next free tick, so no entry is lost.
        var ticks = DateTime.UtcNow.Ticks;
        while (_diagnosticDataInternal.ContainsKey(ticks.ToString()))
            ticks++;
        _diagnosticDataInternal.Add(ticks.ToString(), $"{DateTime.UtcNow.ToTimeWithMilliseconds()}\n{data}");
        // Trims the oldest entries. With 100 entries already stored, adding one makes 101, and the
        // smallest tick key is removed to get back to 100.
        while (_diagnosticDataInternal.Count > 100)
        {
            _diagnosticDataInternal.Remove(_diagnosticDataInternal.Keys.Min());
        }
    }

    /// <summary>
    /// Returns a new dictionary on each read, so callers cannot change the queue through it.
    /// </summary>
    public Dictionary<string, string> DiagnosticData => _diagnosticDataInternal.ToDictionary(x => x.Key, x => x.Value);
    public IOpenGraphLoader OpenGraphLoader { get; set; }
    public IPhotoService PhotoService { get; set; } = new Services.PhotoServices.PhotoService();
    public IKeyValueStore SecureStore { get; set; }
    public INetworkConnectivity NetworkConnectivity { get; set; } = new NetworkConnectivity();
    public IDialogService DialogService { get; set; }

    /// <summary>
    /// Creates a new service on every read.
    /// </summary>
    public IDialogService LangDialogService => new LangGetDialogService();
    public IObserver<Exception> ExceptionHandler { get; set; }
    public IErrorDialogService ErrorDialogService { get; }
    public Func<ITorrarelApiClient> TorrarelApiClientProvider { get; }
    public ITorrarelApiProvider TorrarelApiClient { get; }
    public TorrarelApi TorrarelApi { get; }
    public ITorrarelApiV2 TorrarelApiV2 { get; set; }
    public EdgeDataService EdgeDataService { get; set; }
    public EngageMicroservice EngageMicroservice { get; set; }

    public TimetableMicroservice TimetableMicroservice { get; set; }
    public StudentSupportMicroservice StudentSupportMicroservice { get; set; }
    public IApplicationContext ApplicationContext { get; }
    public INavigationService NavigationService { get; }
    public IApiNotificationHandler NotificationHandler { get; protected set; }
    /// <summary>
    /// Both properties hand back shared singleton instances rather than anything this class holds.
    /// </summary>
    public IAnalyticsService AnalyticsService => ApplicationInsightsService.Instance;
    public IAccessTokenService AccessTokenService => Services.Authentication.AccessTokenService.Instance;

    public bool IsLoggedIn => !string.IsNullOrEmpty(AuthToken);

    /// <summary>
    /// Seconds since construction or since the last RestartElapsedTimer call.
    /// </summary>
    public double GetElapsedSeconds => _appRunStopwatch.Elapsed.TotalSeconds;

    /// <summary>
    /// The stored code passes through DomainConstants.ValidateLanguageCode before it becomes the
    /// resource culture. GetCultureInfo throws for a name it does not recognise.
    /// </summary>
    public static void LoadLanguageSetting()
    {      
        _language = SettingsHelper.Get(SettingKey.LanguageCode);
        _language = DomainConstants.ValidateLanguageCode(_language);
        AppResources.Culture = System.Globalization.CultureInfo.GetCultureInfo(_language);
    }

    /// <summary>
    /// The getter only returns the static field. The setter also persists the code and switches the
    /// resource culture.
    /// </summary>
    public static string LanguageCode
    {
        get
        {
            return _language;
        }
        set
        {
            _language = value;
            SettingsHelper.Set(SettingKey.LanguageCode, value);
            AppResources.Culture = System.Globalization.CultureInfo.GetCultureInfo(value);
        }
    }

    /// <summary>
    /// The base class reports no device info. Subclasses may override this.
    /// </summary>
    public virtual string GetDeviceInfo()
    {
        return null;
    }

    /// <summary>
    /// Each get reads the DataAccess cache again, and each set writes through to it. The same
    /// applies to the two draft-content dictionaries below.
    /// </summary>
    public List<InstitutionDTO> Premises { get => DataAccess.ReadCache<List<InstitutionDTO>>(); set => DataAccess.PutInCache(value); }

    public Dictionary<int, string> PreviousMessageContents { get => DataAccess.ReadCache<Dictionary<int, string>>(PreviousMessageContentKey); set => DataAccess.PutInCache(PreviousMessageContentKey, value); }

    public Dictionary<string, string> PreviousChatContents { get => DataAccess.ReadCache<Dictionary<string, string>>(PreviousChatContentKey); set => DataAccess.PutInCache(PreviousChatContentKey, value); }

    private bool _isCheckingTerms;

    private DateTime? _lastTermsCheckDate;

    /// <summary>
    /// A flag blocks re-entry while a check is running. The fetch happens only when the user is
    /// logged in and no check has been recorded in the last day. For example, after a check at
    /// 9:00, a call at 8:59 the next day is skipped and one at 9:01 runs. UpdateTermsChecked runs
    /// only after a successful fetch, so a failed fetch is retried on the next call.
    /// </summary>
    public async Task CheckTerms(Action logoutAction)
    {
        if (_isCheckingTerms)
            return;
        _isCheckingTerms = true;

        TermsAndConditionsDTO terms = null;
        try
        {
            if (this.IsLoggedIn && (!_lastTermsCheckDate.HasValue || _lastTermsCheckDate.Value.AddDays(1) < DateTime.Now))
            {
                SuspendBackgroundCalls = true;
                terms = await TorrarelApiV2.GetLatestTermsAndConditions();
                UpdateTermsChecked();
                // A prompt appears only when the latest terms id is higher than the one the user
                // has accepted. A dialog result of 0 is the Accept button.
                if (terms != null && UserContext.Instance.TsandcsId < terms.TsandcsId)
                {
                    var result = await DialogService.ShowImportant(AppResources.TermsAndConditionTitle, terms.TermsText, AppResources.Accept, AppResources.Decline);
                    if (result == 0)
                    {
                        await TorrarelApi.AcceptTermsAndConditionsWhileLoggedIn(terms.TsandcsId).ConfigureAwait(false);
                    }
                    else
                    {
                        Declined(logoutAction);
                    }
                }
                terms = null;
            }
        }
        finally
        {
            // A failed fetch or acceptance also ends the check, so the next one runs and
            // background calls resume.
            SuspendBackgroundCalls = false;
            _isCheckingTerms = false;
        }
    }

    /// <summary>
    /// On Android the caller's action runs. On iOS the full Logout runs on Current. Other platforms
    /// do nothing.
    /// </summary>
    public void Declined(Action logoutAction)
    {
        if (DeviceInfo.Platform == DevicePlatform.Android)
        {
            logoutAction?.Invoke();
        }
        else if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            Current.Logout();
        }
    }

    public void UpdateTermsChecked()
    {
        _lastTermsCheckDate = DateTime.Now;
    }

    /// <summary>
    /// CheckTerms sets this to true from the start of its fetch until it finishes, including while
    /// the terms dialog waits.
    /// </summary>
    public bool SuspendBackgroundCalls { get; set; }

    public UserEdgeRoleDto EdgeRoles 
    {
         get => DataAccess.ReadCache<UserEdgeRoleDto>();
         set => DataAccess.PutInCache(value);
    }

    public string SelectedPremise
    {
        get { return SettingsHelper.Get(SettingKey.SelectedPremise); }
        set { SettingsHelper.Set(SettingKey.SelectedPremise, value); }
    }

    /// <summary>
    /// Stored as text. A missing value reads as null, and int.Parse throws on text that is not a
    /// number.
    /// </summary>
    public int? OwnerUserId    {
        get { 
            var val = SettingsHelper.Get(SettingKey.OwnerProfileID);
            return val == null ? null : int.Parse(val); 
        }
        set { SettingsHelper.Set(SettingKey.OwnerProfileID, value.ToString()); }
    }

    /// <summary>
    /// Edge authentication is chosen by the premise value "EDGE".
    /// </summary>
    public bool IsEdgeAuth => SelectedPremise == "EDGE";
    public string EndSessionUrl 
    {
        get { 
            var val = SettingsHelper.Get(SettingKey.OpenIdAuthorityServer);
            // The path is appended directly to the stored authority, so the authority must end
            // with a slash. For example, with language "en" the result is the authority followed
            // by "connect/endsession?ui_locales=en". The result is null unless the EDGE premise is
            // selected and an authority is stored.
            return (val != null && SelectedPremise == "EDGE") ? (val + "connect/endsession" + $"?ui_locales={LanguageCode}") : null;
        }
    }

    public ViewModelLocator ViewModelLocator { get; private set; }

    public Mapper Mapper { get; private set; }

    private readonly IDispatcherInvoker _runOnUiThread;
    private readonly Action _logoutAction;

    /// <summary>
    /// OwnerUserId.Value throws when no owner id is stored. NavigateToFirstScreen calls this only
    /// while logged in, and the constructor drops any token that has no owner id.
    /// </summary>
    public async Task<bool> PreloadViewModels()
    {
        return await ViewModelLocator?.PreloadViewModels(OwnerUserId.Value);
    }

    public double PrintAppElapsedTime(string s)
    {
        var elapsed = _appRunStopwatch.Elapsed.TotalSeconds;
        Dbg.Write($"Elapsed: {s}: {GetElapsedSeconds:0.000}");
        return elapsed;
    }

    public void RestartElapsedTimer()
    {
        _appRunStopwatch.Restart();
    }

    private bool _isUpdatingRoleInfo;
    /// <summary>
    /// Runs only for Edge logins, and then replaces the cached EdgeRoles with freshly fetched ones.
    /// </summary>
    public async Task UpdateUserRoleInfo(IApiUserIdentification loginResult)
    {
        if (CanGetEdgeRoleInfo(loginResult))
        {
            EdgeRoles = await this.UpdateUserRoleInfo();
        }
    }

    /// <summary>
    /// The flag stops overlapping refreshes, such as the hourly timer firing while the startup
    /// refresh is still running. The roles are written after the flag is cleared.
    /// </summary>
    private async Task UpdateUserRoleInfoInBackground()
    {
        if (!_isUpdatingRoleInfo)
        {
            _isUpdatingRoleInfo = true;
            var roles = await this.UpdateUserRoleInfo();
            _isUpdatingRoleInfo = false;
            EdgeRoles = roles;
        }
    }

    /// <summary>
    /// Starts from the cached roles, so a failed request returns those roles unchanged. A
    /// successful non-null result is stamped with the current time. A null result from the API
    /// replaces the cache with null when the caller stores it.
    /// </summary>
    public async Task<UserEdgeRoleDto> UpdateUserRoleInfo()
    {
        var edgeRoleInfo = DataAccess.ReadCache<UserEdgeRoleDto>();
        try
        {
            edgeRoleInfo = await this.TorrarelApi.GetEdgeRoleInfo();
            if (edgeRoleInfo != null)
            {
                edgeRoleInfo.Updated = DateTime.Now;
            }
        }
        catch (Exception ex)
        {
            Current.AnalyticsService.TrackException(ex);
        }

        return edgeRoleInfo;
    }

    private bool CanGetEdgeRoleInfo(IApiUserIdentification loginResult)
    {
        return (loginResult.AuthenticationProviderCode == "EDGE");
    }

    public void RunOnUiThread(Action a)
    {
        _runOnUiThread.Invoke(a);
    }

    /// <summary>
    /// The cache is cleared first, so the next AuthToken read goes back to the store. A null or
    /// empty token removes the key, which makes IsLoggedIn false.
    /// </summary>
    public void StoreAuthToken(string token)
    {
        _authToken = null;
        if (!string.IsNullOrEmpty(token))
        {
            SecureStore.Backup("AuthTokenStoreKey", token);
        }
        else
        {
            SecureStore.RemoveKey("AuthTokenStoreKey");
        }
    }

    public void StoreLocationSubdomain(string subdomain)
    {
        if (!string.IsNullOrEmpty(subdomain))
        {
            _locationSubdomain = null;
            SecureStore.Backup("LocationSubdomainStoreKey", subdomain);
        }
        else
        {
            SecureStore.RemoveKey("LocationSubdomainStoreKey");
        }
    }

    /// <summary>
    /// EndSessionUrl is read before anything is cleared, so it reflects the session being ended.
    /// When that URL exists, the app navigates to the identity server instead of the login page,
    /// whatever navigateToLoggedOutScreen says.
    /// </summary>
    public void Logout(bool navigateToLoggedOutScreen = true)
    {
        var endSessionUrl = EndSessionUrl;
        DeleteAuthToken();
        AccessTokenService.DeleteEdgeAuthToken();
        AnalyticsService.RemoveUserInformation();
        OwnerUserId = null;
        _logoutAction();
        DataAccess.DeleteDatabase();
        if (endSessionUrl != null)
        {
            NavigationService.NavigateToEndSessionUrl(endSessionUrl);
        }
        else if (navigateToLoggedOutScreen)
        {
            CompleteLogout();
        }
    }


    /// <summary>
    /// The intro screen is used when the settings enable a pre-login screen. Otherwise the login
    /// page is used.
    /// </summary>
    public void CompleteLogout()
    {
        NavigationService.NavigateTo(Settings.PreLoginScreenAvailable ? AppPage.IntroScreen : AppPage.Login);
    }

    /// <summary>
    /// Setting LanguageCode first persists the choice and switches the culture before the page
    /// opens.
    /// </summary>
    public void CompleteLogout(string languageCode)
    {
        AppEnvironment.LanguageCode = languageCode;
        NavigationService.NavigateTo(Settings.PreLoginScreenAvailable ? AppPage.IntroScreen : AppPage.Login);
    }

    /// <summary>
    /// Role names reach analytics only for a logged-in Edge user with roles in the cache.
    /// </summary>
    public void AddEdgeRolesToAnalyticsMetaData()
    {
        if (Current.IsLoggedIn && IsEdgeAuth && EdgeRoles != null)
        {
            AnalyticsService.AddCoreMetaDataItem(AppConstants.EdgeRoles, EdgeRoles.RoleNames);
        }
    }

    /// <summary>
    /// For a logged-in Edge user with no access token, this returns without navigating anywhere.
    /// The role refresh is awaited before the analytics metadata is added, so the metadata sees the
    /// new roles. Home opens only when preloading reports success. A logged-out user sees the
    /// language choice page first when that option is on.
    /// </summary>
    public async Task NavigateToFirstScreen()
    {
        if (Current.IsLoggedIn && IsEdgeAuth)
        {
            var token = await AccessTokenService.GetAccessTokenAsync();
            if (token == null)
                return;
        }

        await SetPremisesandSubDomainAsync();

        if (Current.IsLoggedIn)
        {
            await Current.AnalyticsService.AddUserInformationAsync();
            await UpdateUserRoleInfoInBackground();
            AddEdgeRolesToAnalyticsMetaData();

            ViewModelLocator.Initialise();
            var preloadResult = await PreloadViewModels();
            if (preloadResult)
            {
                NavigationService.NavigateTo(AppPage.Home);
            }
        }
        else if (Current.Settings.LanguageChoiceAvailable)
        {
            NavigationService.NavigateTo(AppPage.LanguageChoiceLogin);
        }
        else
        {
            NavigationService.NavigateTo(Current.Settings.PreLoginScreenAvailable ? AppPage.IntroScreen : AppPage.Login);
        }
    }

    /// <summary>
    /// Premises are fetched only when the cache is empty. When exactly one premise comes back, its
    /// subdomain becomes the location subdomain without asking the user.
    /// </summary>
    public async Task SetPremisesandSubDomainAsync()
    {
        if (Premises == null)
        {
            Premises = await TorrarelApi.GetPremises(Settings.AppName, "%");
            if (Premises?.Count == 1)
            {
                Current.StoreLocationSubdomain(Premises.First().Subdomain);
            }
        }
    }

    /// <summary>
    /// 1000 * 60 * 60 ms is 3,600,000 ms, which is one hour. Each call creates a new timer and
    /// stores it in the static field.
    /// </summary>
    public void RetrieveEdgeRoleInfoHourly()
    {
        timer = new System.Timers.Timer(1000 * 60 * 60);
        timer.Elapsed += Hour_Elapsed;
        timer.Enabled = true;
    }

    async void Hour_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
       await UpdateUserRoleInfoInBackground();
    }

    /// <summary>
    /// Removing the key and clearing the cache makes IsLoggedIn false on the next read.
    /// </summary>
    public void DeleteAuthToken()
    {
        SecureStore.RemoveKey("AuthTokenStoreKey");
        _authToken = null;
    }

    /// <summary>
    /// Builds "&lt;subdomain&gt;_&lt;user&gt;". For example, subdomain "abc" and user "123" give
    /// "abc_123". Edge users are identified by the edgePersonGUID claim read from the access token
    /// JWT, and First throws if that claim is absent. Other users are identified by the auth token
    /// itself.
    /// </summary>
    public async Task<string> GetSignalRUserStringAsync()
    {
        var uniqueUser = string.Empty;

        if (Current.IsEdgeAuth)
        {
            var token = await Current.AccessTokenService.GetAccessTokenAsync();
            uniqueUser = new JwtSecurityTokenHandler()
                .ReadJwtToken(token.AccessToken)
                .Claims
                .First(claim => claim.Type == "edgePersonGUID").Value;
        }
        else
        {
            uniqueUser = Current.AuthToken;
        }

        return $"{LocationSubdomain}_{uniqueUser}";
    }

        /// <summary>
        /// A missing or unparsable stored value reads as false. The setter writes "True" or
        /// "False", which Boolean.TryParse reads back.
        /// </summary>
        public bool ApplicationProgressEnabled
        {
            get 
            { 
                return Boolean.TryParse(SettingsHelper.Get(SettingKey.ApplicationProgressEnabled), out var value) ? 
                value : 
                false; 
            }
            set { SettingsHelper.Set(SettingKey.ApplicationProgressEnabled, value.ToString()); }
        }

        /// <summary>
        /// Follows the same parse-or-false rule as ApplicationProgressEnabled, and so does
        /// KeyDatesEnabled.
        /// </summary>
        public bool TasksEnabled
        {
            get 
            { 
                return Boolean.TryParse(SettingsHelper.Get(SettingKey.TasksEnabled), out var value) ? 
                value : 
                false; 
            }
            set { SettingsHelper.Set(SettingKey.TasksEnabled, value.ToString()); }
        }

        public bool KeyDatesEnabled
        {
            get 
            { 
                return Boolean.TryParse(SettingsHelper.Get(SettingKey.KeyDatesEnabled), out var value) ? 
                value : 
                false; 
            }
            set { SettingsHelper.Set(SettingKey.KeyDatesEnabled, value.ToString()); }
        }
}
