// Stand-in for the tracking web API the app talks to (the real server can't be had here): an
// ASP.NET Core minimal API on 127.0.0.1 whose data comes from seed.json and lives in memory. Every
// call but the token one needs the bearer token it issued.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Helper;

namespace TrackingServer;

public class SeedUser
{
    public string Password { get; set; } = string.Empty;
    /// <summary>Login of the reseller or admin above this user; null at the top.</summary>
    public string? Parent { get; set; }
    public CustomerDetail Profile { get; set; } = new();
    public List<BridaliaUserRole> Roles { get; set; } = new();
    public BridaliaBillingUserProfile Billing { get; set; } = new();
    public SeedBalance Balance { get; set; } = new();
}

/// <summary>A billing account's month: the balance it started with, its purchases or earned credits and its usage.</summary>
public class SeedBalance
{
    public decimal LastMonthBalance { get; set; }
    public decimal UsageTillDate { get; set; }
    public List<KeyValuePair<string, decimal>> Purchases { get; set; } = new();
}

/// <summary>An asset of one user, with its terminal when tracking has been added.</summary>
public class SeedAsset
{
    public string Owner { get; set; } = string.Empty;
    public AssetDetail Asset { get; set; } = new();
    public AssetTerminal? Terminal { get; set; }
}

/// <summary>A position a terminal reported, with the weather at that place and time.</summary>
public class SeedPosition : AssetPositionMessage
{
    public string Weather { get; set; } = string.Empty;
    public string TemperatureString { get; set; } = string.Empty;
    public string WindSpeedInMilesPerHour { get; set; } = string.Empty;
}

/// <summary>A notification the server has for one user.</summary>
public class SeedNotification
{
    public string User { get; set; } = string.Empty;
    public MobileBridaliaNotification Notification { get; set; } = new();
}

public class SeedData
{
    public List<SeedUser> Users { get; set; } = new();
    public List<SeedAsset> Assets { get; set; } = new();
    public List<NotificationReportTypeEntity> ReportTypes { get; set; } = new();
    /// <summary>The report formats of each sending method, numbered from 1 within the method.</summary>
    public List<NotificationReportFormatEntity> ReportFormats { get; set; } = new();
    public List<NotificationSettingModel> NotificationSettings { get; set; } = new();
    public List<SeedPosition> Positions { get; set; } = new();
    public List<SeedNotification> Notifications { get; set; } = new();
    public List<BridaliaInternetVmailSettingEntity> Vmails { get; set; } = new();
    /// <summary>The app version the store page offers.</summary>
    public string StoreVersion { get; set; } = string.Empty;
}

/// <summary>An e-mail the server would send.</summary>
public record SentMail(string To, string Subject, string Body);

public class TrackingData
{
    readonly ConcurrentDictionary<string, SeedUser> tokens = new();

    public TrackingData(SeedData seed)
    {
        Seed = seed;
        seed.NotificationSettings.ForEach(Complete);
    }

    public SeedData Seed { get; }
    public ConcurrentQueue<SentMail> SentMails { get; } = new();
    /// <summary>Commands sent to terminals by forward-message id: the command and the asset.</summary>
    public ConcurrentDictionary<int, (string Command, Guid AssetGuid)> Commands { get; } = new();
    /// <summary>The comment given with each change of a recipient's status.</summary>
    public ConcurrentQueue<string> StatusComments { get; } = new();
    /// <summary>The server's request log: method and path of each call.</summary>
    public ConcurrentQueue<string> Requests { get; } = new();

    public static TrackingData Load(string path)
        => new(JsonSerializer.Deserialize<SeedData>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } })!);

    public SeedUser? SignIn(string userName, string password)
        => Seed.Users.FirstOrDefault(u => string.Equals(u.Profile.LoginID, userName, StringComparison.OrdinalIgnoreCase) && u.Password == password);

    public string IssueToken(SeedUser user)
    {
        var token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()) + Convert.ToBase64String(Guid.NewGuid().ToByteArray());
        tokens[token] = user;
        return token;
    }

    /// <summary>The user and every user below them (their resellers' and their own customers).</summary>
    public IEnumerable<SeedUser> UsersUnder(SeedUser user)
        => Seed.Users.Where(u => u.Parent == user.Profile.LoginID).SelectMany(UsersUnder).Prepend(user);

    public IEnumerable<SeedAsset> AssetsOf(SeedUser user)
    {
        var logins = UsersUnder(user).Select(u => u.Profile.LoginID).ToHashSet();
        return Seed.Assets.Where(a => logins.Contains(a.Owner));
    }

    /// <summary>The user, or one below them, with that guid.</summary>
    public SeedUser? UserUnder(SeedUser user, Guid userGuid) => UsersUnder(user).FirstOrDefault(u => u.Profile.UserGuid == userGuid);

    public SeedAsset? AssetOf(SeedUser user, Guid assetGuid) => AssetsOf(user).FirstOrDefault(a => a.Asset.AssetGuid == assetGuid);

    /// <summary>The asset's positions, newest first.</summary>
    public IEnumerable<SeedPosition> PositionsOf(SeedUser user, Guid assetGuid)
        => AssetOf(user, assetGuid) is null ? Enumerable.Empty<SeedPosition>()
            : Seed.Positions.Where(p => p.AssetGuid == assetGuid).OrderByDescending(p => p.MessageUTC);

    /// <summary>Records a command for the asset's terminal and gives it the next forward-message id.</summary>
    public int SendCommand(string command, Guid assetGuid)
    {
        int id = 5001 + Commands.Count;
        Commands[id] = (command, assetGuid);
        return id;
    }

    /// <summary>A notification recipient of one of the user's assets.</summary>
    public NotificationSettingModel? RecipientOf(SeedUser user, Guid assetGuid, int index)
        => AssetOf(user, assetGuid) is null ? null
            : Seed.NotificationSettings.FirstOrDefault(n => n.AssetGuid == assetGuid && n.NotificationSettingIndex == index);

    static readonly Dictionary<short, string> SendingMethodNames = new() { [1] = "SMS", [2] = "Email", [3] = "WhatsApp" };

    /// <summary>Fills a recipient's names and choices from its indexes: method, format, the report types it gets.</summary>
    public void Complete(NotificationSettingModel setting)
    {
        var enabled = (setting.ListOfReportTypes ?? new()).Where(r => r.IsEnabled).Select(r => r.NotificationReportIndex).ToHashSet();
        setting.ListOfReportTypes = Seed.ReportTypes.Select(r => new NotificationReportTypeEntity
        {
            NotificationReportIndex = r.NotificationReportIndex,
            NotificationReportDisplayName = r.NotificationReportDisplayName,
            NotificationReportShortName = r.NotificationReportShortName,
            Title = r.Title,
            IsEnabled = enabled.Contains(r.NotificationReportIndex),
        }).ToList();
        setting.NotificationsRerportforSms = Seed.ReportFormats.Where(f => f.SendingMethodType == 1).ToList();
        setting.NotificationsRerportForEmail = Seed.ReportFormats.Where(f => f.SendingMethodType == 2).ToList();
        setting.NotificationsRerportforWhatsApp = Seed.ReportFormats.Where(f => f.SendingMethodType == 3).ToList();
        setting.NotificationSendingMethod = SendingMethodNames.GetValueOrDefault(setting.NotificationSendingMethodIndex);
        setting.ReportFormatDisplayName = Seed.ReportFormats.FirstOrDefault(f => f.SendingMethodType == setting.NotificationSendingMethodIndex
            && f.NotificationFormatIndex == setting.ReportFormatIndex)?.NotificationFormatDispalyName;
        setting.ReportTypesDisplayNames = string.Join(", ", setting.ListOfReportTypes.Where(r => r.IsEnabled).Select(r => r.NotificationReportDisplayName));
    }

    /// <summary>The month of a billing account so far: the balance is last month's plus what was bought or earned, less usage.</summary>
    public ClosingMonthBalanceDetail ClosingMonth(SeedUser user)
    {
        var month = user.Balance;
        decimal bought = month.Purchases.Sum(p => p.Value), current = month.LastMonthBalance + bought - month.UsageTillDate;
        return new ClosingMonthBalanceDetail
        {
            BillingUserProfile = user.Billing,
            CompanyName = user.Billing.CompanyName,
            IsAccountHavingBillableAssets = AssetsOf(user).Any(a => a.Terminal != null),
            LastMonthBalance = month.LastMonthBalance,
            ThisMonthPurchaseOrCreditEarned = month.Purchases,
            TotalCreditPurchasedOrEarned = bought,
            UsageTillDate = month.UsageTillDate,
            CurrentBalance = current,
            FinalBalance = current,
            CriticalLimit = user.Billing.CriticalLimit,
            CriticalLimitPerAsset = user.Billing.PerAssetCriticalLimit ?? 0,
            SumaryMessage = current < user.Billing.CriticalLimit
                ? $"Warning: the balance of {current} units is below the critical limit of {user.Billing.CriticalLimit} units. Please buy more units."
                : $"The balance of {current} units is above the critical limit of {user.Billing.CriticalLimit} units.",
        };
    }

    public SeedUser? UserOf(HttpContext http)
    {
        var header = http.Request.Headers.Authorization.ToString();
        return header.StartsWith("Bearer ") && tokens.TryGetValue(header["Bearer ".Length..].Trim(), out var user) ? user : null;
    }
}

public static class TrackingServerHost
{
    public const string OwinErrorHeader = "X-BRIDALIA-Owin-Error";

    /// <summary>Builds the server on the given address (port 0 picks a free one).</summary>
    public static WebApplication Create(string url = "http://127.0.0.1:0", string? seedPath = null)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls(url);
        builder.Logging.ClearProviders().AddSimpleConsole(o => o.SingleLine = true)
            .AddFilter("Microsoft", LogLevel.Warning).AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
        var data = TrackingData.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
        builder.Services.AddSingleton(data);
        var app = builder.Build();

        // Every call but the token one needs the bearer token issued here.
        app.Use(async (http, next) =>
        {
            data.Requests.Enqueue($"{http.Request.Method} {http.Request.Path}");
            if (!http.Request.Path.StartsWithSegments("/api/oAuth/Token") && !http.Request.Path.StartsWithSegments("/store") && data.UserOf(http) is null)
            {
                http.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            await next(http);
        });

        app.MapPost("/api/oAuth/Token", async (HttpContext http) =>
        {
            var form = await http.Request.ReadFormAsync();
            var user = form["grant_type"] == "password" ? data.SignIn(form["username"].ToString(), form["password"].ToString()) : null;
            if (user is null)
            {
                http.Response.Headers[OwinErrorHeader] = "The user name or password is incorrect.";
                return Results.BadRequest(new Dictionary<string, string> { ["error"] = "invalid_grant" });
            }
            // The 30-minute lifetime below is only reported. UserOf accepts a token however old it
            // is, and nothing removes tokens while the server runs.
            var issued = DateTime.UtcNow;
            return Results.Json(new Dictionary<string, object>
            {
                ["access_token"] = data.IssueToken(user),
                ["token_type"] = "bearer",
                ["expires_in"] = 1800,
                ["username"] = user.Profile.LoginID,
                [".issued"] = issued,
                [".expires"] = issued.AddMinutes(30),
            });
        });

        var users = app.MapGroup("/api/mobile/v2/usermobappv2");
        users.MapGet("/getbillablecompanyprofile/", (HttpContext http) => data.UserOf(http)!.Profile);
        users.MapGet("/getloggedinuserroles/", (HttpContext http) => data.UserOf(http)!.Roles);
        // The users below the signed-in one, by list type: 5 customers, 6 resellers, 7 all that can be sold units.
        users.MapGet("/getbillableusers/{listType}/", (HttpContext http, BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp listType) =>
            data.UsersUnder(data.UserOf(http)!).Skip(1).Where(u => listType switch
            {
                BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.CustomersOrAccountManagerTeam => u.Roles.Contains(BridaliaUserRole.Customer),
                BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.ResellerOrOperatorTeam => u.Roles.Contains(BridaliaUserRole.Reseller),
                BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.AssetOwnerAndPoolManager => true,
                _ => false,
            }).Select(u => new BridaliaBillingUserProfileBase
            {
                UserGuid = u.Profile.UserGuid, UserName = u.Profile.LoginID, CompanyName = u.Billing.CompanyName,
                CustomerNameAndCompany = $"{u.Profile.FirstName} {u.Profile.LastName} ({u.Billing.CompanyName})",
                BillingAccountTypeIndex = u.Billing.BridaliaBillingAccountTypeIndex,
            }).ToList());
        users.MapGet("/getbillableuserdetail/{userGuid}", (HttpContext http, Guid userGuid) =>
            data.UserUnder(data.UserOf(http)!, userGuid) is { } user ? Results.Json(user.Profile) : Results.NotFound());
        users.MapGet("/getuserbillingprofile/{userGuid}", (HttpContext http, Guid userGuid) =>
            data.UserUnder(data.UserOf(http)!, userGuid) is { } user ? Results.Json<BillingProfile>(user.Billing) : Results.NotFound());
        users.MapGet("/sendloggedinconfirmationemail/{user}/{platform}/{version}/", (HttpContext http, string user, string platform, string version, ILogger<TrackingData> log) =>
        {
            var profile = data.UserOf(http)!.Profile;
            var mail = new SentMail(profile.Email, "Signed in to BRIDALIA", $"{user} signed in on {platform} with {version} at {DateTime.UtcNow:u}.");
            // No mail leaves the server. It is only queued in SentMails and written to the log.
            data.SentMails.Enqueue(mail);
            log.LogInformation("mail to {To}: {Subject}. {Body}", mail.To, mail.Subject, mail.Body);
            return true;
        });

        // The signed-in user's terminals by activation status (1 is activated).
        app.MapGet("/api/CommonOperation/getAllTerminalsByStatus/", (HttpContext http) =>
        {
            var terminals = data.AssetsOf(data.UserOf(http)!).Where(a => a.Terminal != null).ToList();
            int online = terminals.Count(a => a.Terminal!.BridaliaActivationCode == 1);
            return new Dictionary<string, int> { ["Online"] = online, ["Deactivated"] = terminals.Count - online };
        });

        var assets = app.MapGroup("/api/mobile/v2/assetmobappv2");
        assets.MapGet("/getassetshavingassociatedserviceasync/{listType}", (HttpContext http, BridaliaAssetsListTypeAssociatedWithServiceMobApp listType) =>
            data.AssetsOf(data.UserOf(http)!).Select(a => a.Asset).Where(a =>
            {
                var tracking = a.AssetsAssociatedServices.FirstOrDefault(s => s.BridaliaServiceIndex == (int)BridaliaAssetAssociatedService.Tracking);
                return listType switch
                {
                    BridaliaAssetsListTypeAssociatedWithServiceMobApp.EnabledTrackingService => tracking?.IsServiceEnabled == true,
                    BridaliaAssetsListTypeAssociatedWithServiceMobApp.DisabledTrackingService => tracking is { IsServiceEnabled: not true },
                    BridaliaAssetsListTypeAssociatedWithServiceMobApp.AisAndTrackingService => tracking?.IsServiceEnabled == true
                        || a.AssetsAssociatedServices.Any(s => s.BridaliaServiceIndex == (int)BridaliaAssetAssociatedService.AIS),
                    _ => true,
                };
            }).ToList());
        assets.MapGet("/getassetbyassetguidasync/{assetGuid}", (HttpContext http, Guid assetGuid) =>
            data.AssetOf(data.UserOf(http)!, assetGuid) is { } asset ? Results.Json(asset.Asset) : Results.NotFound());
        assets.MapGet("/getassetterminalbyassetguidasync/{assetGuid}", (HttpContext http, Guid assetGuid) =>
            data.AssetOf(data.UserOf(http)!, assetGuid)?.Terminal is { } terminal ? Results.Json(terminal) : Results.NotFound());

        app.MapGet("/api/mobile/v1/aprintervalsettingsmobapp/getpositionreportfrequencydetails/{assetGuid}/", (HttpContext http, Guid assetGuid) =>
            data.AssetOf(data.UserOf(http)!, assetGuid)?.Terminal is { } terminal
                ? Results.Json(new PositionReportFrequencyAndPowerAlerts
                {
                    AssetGuid = assetGuid,
                    AssetName = terminal.AssetName,
                    BridaliaModel = terminal.BridaliaModelDisplayName,
                    BillingPlanName = terminal.BillingPlanName,
                    PositionInternalInMinutes = terminal.PositionReportIntervalInMinutes ?? 0,
                    EnableAprDistanceControl = terminal.AprDistance > 0,
                    NuticalMilesTrackByDistance = terminal.AprDistance ?? 0,
                    LastModifiedBy = $"{terminal.PositionIntervalModifiedBy} on {terminal.PositionIntervalModifiedOnFormated}",
                    ShowPowerAlertsOptions = true,
                    EnablePowerAlerts = terminal.EnablePowerAlerts,
                    RepeatPowerFailureAlerts = terminal.RepeatPowerFailureAlerts,
                    RepeatPowerFailureAlertInMinutes = terminal.RepeatPowerFailureAlertInMinutes,
                })
                : Results.NotFound());

        // Notification recipients of an asset. A change answers ForwardMessageID 1 when done.
        var recipients = app.MapGroup("/api/mobile/v1/fmtnotificationsettingsmobapp");
        recipients.MapGet("/getnotificationdettingsbyassetguid/{assetGuid}", (HttpContext http, Guid assetGuid) =>
            data.AssetOf(data.UserOf(http)!, assetGuid) is { } asset
                ? Results.Json(new AssetNotificationSettingsModel
                {
                    AssetIndex = asset.Asset.AssetID,
                    AssetName = asset.Asset.AssetName,
                    AssetGuid = assetGuid,
                    ServiceProviderID = asset.Terminal?.TerminalServiceProvider ?? 0,
                    NotificationSettings = data.Seed.NotificationSettings.Where(n => n.AssetGuid == assetGuid).ToList(),
                })
                : Results.NotFound());
        recipients.MapGet("/addnewnotificationsettingsgetbyassetguid/{assetGuid}", (HttpContext http, Guid assetGuid) =>
        {
            if (data.AssetOf(data.UserOf(http)!, assetGuid) is null)
                return Results.NotFound();
            // No sending method is chosen yet (-1); every report type is off.
            var blank = new NotificationSettingModel { AssetGuid = assetGuid, NotificationSendingMethodIndex = -1, IsActive = true };
            data.Complete(blank);
            blank.ReportTypesDisplayNames = blank.NotificationSendingMethod = null;
            return Results.Json(blank);
        });
        recipients.MapGet("/deleteterminalnotificationbyid/{assetGuid}/{notificationId}", (HttpContext http, Guid assetGuid, int notificationId) =>
        {
            var setting = data.RecipientOf(data.UserOf(http)!, assetGuid, notificationId);
            if (setting is null)
                return new ForwardMessageActionResult { ErrorMessage = "Notification setting not found." };
            data.Seed.NotificationSettings.Remove(setting);
            return new ForwardMessageActionResult { ForwardMessageID = 1, AssetGuid = assetGuid, OperationResult = $"Notification to {setting.ToUserName} deleted." };
        });
        recipients.MapPut("/addandupdateterminalnotificationsetting", (HttpContext http, NotificationSettingModel setting) =>
        {
            var user = data.UserOf(http)!;
            var old = data.RecipientOf(user, setting.AssetGuid, setting.NotificationSettingIndex);
            if (data.AssetOf(user, setting.AssetGuid) is null || (setting.NotificationSettingIndex > 0 && old is null))
                return Results.BadRequest(new ForwardMessageActionResult { ErrorMessage = "Notification setting not found." });
            if (old is null)
            {
                setting.NotificationSettingIndex = data.Seed.NotificationSettings.Select(n => n.NotificationSettingIndex).DefaultIfEmpty().Max() + 1;
                (setting.CreatedBy, setting.CreatedOn) = (user.Profile.LoginID, DateTime.UtcNow);
            }
            else
                data.Seed.NotificationSettings.Remove(old);
            (setting.ModifiedBy, setting.ModifiedOn) = (user.Profile.LoginID, DateTime.UtcNow);
            data.Complete(setting);
            data.Seed.NotificationSettings.Add(setting);
            return Results.Json(new ForwardMessageActionResult { ForwardMessageID = 1, AssetGuid = setting.AssetGuid, OperationResult = $"Notification to {setting.ToUserName} saved." });
        });
        recipients.MapPut("/changefmtnotificationstatus", (HttpContext http, ChangeNotificationStatusEntity change) =>
        {
            var user = data.UserOf(http)!;
            var setting = data.RecipientOf(user, change.AssetGuid, change.NotificationIndex);
            if (setting is null)
                return Results.BadRequest(new ForwardMessageActionResult { ErrorMessage = "Notification setting not found." });
            (setting.IsActive, setting.ModifiedBy, setting.ModifiedOn) = (change.IsActive, user.Profile.LoginID, DateTime.UtcNow);
            data.StatusComments.Enqueue($"{setting.NotificationSettingIndex} {setting.EmailSendingStatus}: {change.Comment}");
            return Results.Json(new ForwardMessageActionResult { ForwardMessageID = setting.NotificationSettingIndex, AssetGuid = change.AssetGuid, OperationResult = $"Notification to {setting.ToUserName} is now {setting.EmailSendingStatus}." });
        });

        var tracking = app.MapGroup("/api/mobile/v1/assettrackingmobapp");
        tracking.MapGet("/getassetPositions/{assetGuid}/{numberOfRows}", (HttpContext http, Guid assetGuid, int numberOfRows) =>
            data.PositionsOf(data.UserOf(http)!, assetGuid).Take(numberOfRows).Cast<AssetPositionMessage>().ToList());
        tracking.MapGet("/getassetpositionsbydateinterval/{assetGuid}/{from}/{to}", (HttpContext http, Guid assetGuid, string from, string to) =>
        {
            var (first, last) = (DateTime.Parse(from, CultureInfo.InvariantCulture), DateTime.Parse(to, CultureInfo.InvariantCulture).AddDays(1));
            return data.PositionsOf(data.UserOf(http)!, assetGuid).Where(p => p.MessageUTC >= first && p.MessageUTC < last).Cast<AssetPositionMessage>().ToList();
        });
        // The last position of every asset of the user.
        tracking.MapGet("/getallassetposition", (HttpContext http) =>
        {
            var user = data.UserOf(http)!;
            return data.AssetsOf(user).Select(a => data.PositionsOf(user, a.Asset.AssetGuid).FirstOrDefault()).OfType<SeedPosition>()
                .Select(p => new AssetPositionMessageWithProximity
                {
                    AssetGuid = p.AssetGuid, AssetName = p.AssetName, ReturnMessageIndex = p.ReturnMessageIndex, MessageUTC = p.MessageUTC,
                    Latitude = p.Latitude, Longitude = p.Longitude, CourseOverGround = p.CourseOverGround, Speed = p.Speed,
                    PositionMessageType = p.PositionMessageType, PositionMessageTypeName = p.PositionMessageTypeName,
                    NetworkType = p.NetworkType, NetworkTypeDisplayName = p.NetworkTypeDisplayName,
                }).ToList();
        });
        tracking.MapGet("/getmarkerweatherdetailsbyreturnmessageindex/{index}/{routeStatistics}", (HttpContext http, int index, bool routeStatistics) =>
        {
            var user = data.UserOf(http)!;
            var p = data.Seed.Positions.FirstOrDefault(p => p.ReturnMessageIndex == index && data.AssetOf(user, p.AssetGuid) != null);
            return p is null ? Results.NotFound() : Results.Json(new MarkerWeatherDetails
            {
                ReturnMessageIndex = index, AssetName = p.AssetName, AssetGuid = p.AssetGuid,
                Latitude = p.Latitude.ToString(CultureInfo.InvariantCulture), Longitude = p.Longitude.ToString(CultureInfo.InvariantCulture),
                LatitudeInDegree = CoordinateHelper.DDtoDMS(p.Latitude, CoordinatePointType.Latitude),
                LongitudeInDegree = CoordinateHelper.DDtoDMS(p.Longitude, CoordinatePointType.Longitude),
                ReceiveUTCString = p.ReceiveUTCString, PositionMessageType = p.PositionMessageType, PositionMessageTypeName = p.PositionMessageTypeName,
                NetworkType = p.NetworkType, NetworkTypeDisplayName = p.NetworkTypeDisplayName,
                Weather = p.Weather, TemperatureString = p.TemperatureString, WindSpeedInMilesPerHour = p.WindSpeedInMilesPerHour,
                ShouldShowRouteStatistics = routeStatistics,
                CourseOverGround = routeStatistics ? $"{p.CourseOverGround}" : null,
                Speed = routeStatistics ? $"{p.Speed} kn" : null,
            });
        });

        // Terminal commands: a plain stand-in for the terminals, which have received each recorded command.
        var commands = app.MapGroup("/api/tracking");
        // A reset of a terminal that isn't Inmarsat or Thuraya (providers 2 and 6) is answered with its text only.
        IResult Command(HttpContext http, string command, Guid assetGuid, bool isReset = false)
        {
            var terminal = data.AssetOf(data.UserOf(http)!, assetGuid)?.Terminal;
            if (terminal?.BridaliaActivationCode != 1)
                return Results.BadRequest(new PollForwardMessageActionResult { AssetGuid = assetGuid, ErrorMessage = "Selected Asset is not Active.", Message = "Selected Asset is not Active." });
            int id = data.SendCommand(command, assetGuid);
            return !isReset || terminal.TerminalServiceProvider is 2 or 6
                ? Results.Json(new PollForwardMessageActionResult { OperationResult = "Successfull", ForwardMessageID = id, AssetGuid = assetGuid, ModileID = terminal.MobileID, TerminalServiceProvider = terminal.TerminalServiceProvider, Message = $"{command} sent to {terminal.MobileID}." })
                : Results.Json("Successfull");
        }
        commands.MapGet("/pollcurrentpositionrequesttobackendservice/{assetGuid}", (HttpContext http, Guid assetGuid) => Command(http, "Poll position", assetGuid));
        commands.MapGet("/Pollcurrentpowertestrequesttobackendservice/{assetGuid}", (HttpContext http, Guid assetGuid) => Command(http, "Poll power", assetGuid));
        commands.MapGet("/resetSecurityAlert/{assetGuid}", (HttpContext http, Guid assetGuid) => Command(http, "Reset SSAS", assetGuid, isReset: true));
        commands.MapGet("/getForwardMessageStatus/{assetGuid}/{forwardMessageId}", (int forwardMessageId, Guid assetGuid) =>
            data.Commands.TryGetValue(forwardMessageId, out var sent) && sent.AssetGuid == assetGuid ? Results.Json("RECEIVED") : Results.NotFound());

        // The signed-in user's notifications after the given index, oldest first.
        app.MapGet("/api/mobile/v1/mobilenotification/GetLastedBridaliaNotifications/{userName}/{after}/", (HttpContext http, string userName, int after) =>
            string.Equals(data.UserOf(http)!.Profile.LoginID, userName, StringComparison.OrdinalIgnoreCase)
                ? Results.Json(data.Seed.Notifications.Where(n => n.User == userName && n.Notification.MobileAppNotificationIndex > after)
                    .Select(n => n.Notification).OrderBy(n => n.MobileAppNotificationIndex).ToList())
                : Results.StatusCode(StatusCodes.Status403Forbidden));

        // The app's page in the store, as the update check reads it: the version sits in [["x.y.z"]].
        app.MapGet("/store/apps/details", () => Results.Content(
            $"<html><body><script>var version = [[\"{data.Seed.StoreVersion}\"]];</script></body></html>", "text/html"));

        // The V-mail addresses of the user's assets.
        var vmails = app.MapGroup("/api/mobile/v1/internetvmailmobapp");
        IEnumerable<BridaliaInternetVmailSettingEntity> VmailsOf(HttpContext http)
            => data.Seed.Vmails.Where(v => data.AssetOf(data.UserOf(http)!, v.AssetGuid ?? Guid.Empty) != null);
        vmails.MapGet("/getAllInternetVmailAddresses/", (HttpContext http) => VmailsOf(http).Select(v => new BridaliaInternetVmailAddress
        {
            AssetName = v.AssetName, AssetIndex = v.AssetIndex, InternetEmailAddress = v.InternetEmailAddress, VesselInternetEMailAddressIndex = v.VesselInternetEMailAddressIndex,
        }).ToList());
        vmails.MapGet("/internetvmailaddresssettings/{assetIndex}/{vmailIndex}/", (HttpContext http, int assetIndex, int vmailIndex) =>
            VmailsOf(http).FirstOrDefault(v => v.AssetIndex == assetIndex && v.VesselInternetEMailAddressIndex == vmailIndex) is { } vmail ? Results.Json(vmail) : Results.NotFound());

        var billing = app.MapGroup("/api/mobile/v1/billingmobapp");
        // An empty guid asks for the signed-in user's own month.
        billing.MapGet("/getclosingmonthbalancedetails/{userGuid}", (HttpContext http, Guid userGuid) =>
        {
            var me = data.UserOf(http)!;
            var user = userGuid == Guid.Empty ? me : data.UserUnder(me, userGuid);
            return user is null ? Results.NotFound() : Results.Json(data.ClosingMonth(user));
        });
        billing.MapGet("/getbillalbeusercurrentfmtunitsbalance/{userGuid}", (HttpContext http, Guid userGuid) =>
            data.UserUnder(data.UserOf(http)!, userGuid) is { } user ? Results.Json(data.ClosingMonth(user).CurrentBalance) : Results.NotFound());
        // Moves units from the signed-in user's balance to the user's: the buyer's purchase, the seller's units sold.
        billing.MapGet("/sellfmtairtimeunits/{userGuid}/{units}", (HttpContext http, Guid userGuid, int units) =>
        {
            var me = data.UserOf(http)!;
            var buyer = data.UsersUnder(me).Skip(1).FirstOrDefault(u => u.Profile.UserGuid == userGuid);
            decimal balance = data.ClosingMonth(me).CurrentBalance;
            string? refusal = buyer is null ? "Selected user not found."
                : units <= 0 ? "The number of units must be above zero."
                : units > balance ? $"Not enough units: your balance is {balance} units." : null;
            if (refusal is not null)
                return Results.BadRequest(new ForwardMessageActionResult { ErrorMessage = refusal });
            buyer!.Balance.Purchases.Add(new($"Units purchased from {me.Profile.LoginID}", units));
            me.Balance.UsageTillDate += units;
            return Results.Json(new ForwardMessageActionResult { ForwardMessageID = 1, OperationResult = $"{units} units sold to {buyer.Profile.LoginID}." });
        });

        return app;
    }
}
