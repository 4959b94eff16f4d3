/*
 * Sets up the worker's web host in two phases that the runtime calls in order: ConfigureServices
 * registers everything, then Configure builds the request pipeline and runs startup checks.
 * Configuration flows from IConfiguration into a per-scope WorkerConfiguration, which is marked
 * with the UI test flag given to the constructor. Singletons such as the config manager and
 * license service take their values from the first scope that creates them. Requests are
 * authenticated three ways: an identity cookie, a JWT bearer token, and a fixed API key on hub and
 * token paths. Configure exits the process if any configured tenant database cannot be reached or
 * has an invalid schema.
 */
using Hangfire;
using Hangfire.Heartbeat;
using Hangfire.JobsLogger;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.ResponseCompression;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Net.Http.Headers;
using Microsoft.OpenApi.Models;
using Newtonsoft.Json.Linq;
using Serilog;
using Serilog.AspNetCore;
using Serilog.Ui.MsSqlServerProvider;
using Serilog.Ui.Web;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using IDbConnection = System.Data.IDbConnection;
using IDbTransaction = System.Data.IDbTransaction;
using IConfigurationMonitor = Torrador.IXROVO.Common.Service.Interfaces.IConfigurationMonitor;
using ConfigurationMonitor = Torrador.IXROVO.Common.Service.Configuration.ConfigurationMonitor<Torrador.FileTransfer.Service.Configuration.WorkerConfiguration>;
using WorkerConfiguration = Torrador.FileTransfer.Service.Configuration.WorkerConfiguration;
using IMbegQueueManager = Torrador.FileTransfer.Service.Common.Interfaces.IMbegQueueManager;
using MbegQueueManager = Torrador.FileTransfer.Service.Common.Manager.MbegQueueManager;
using IInkaQueueManager = Torrador.FileTransfer.Service.Common.Interfaces.IInkaQueueManager;
using InkaQueueManager = Torrador.FileTransfer.Service.Common.Manager.InkaQueueManager;
using MessageHelper301 = Torrador.FileTransfer.Service.Common.Manager.MessageHelper301;
using UploadService = Torrador.FileTransfer.Service.Common.ScopedServices.UploadService;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Common.Licensing;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.Common.ScopedServices;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Mapper;
using Torrador.FileTransfer.Service.Worker.Controller;
using Torrador.FileTransfer.Service.Worker.WatchDog;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Licensing;
using Torrador.IXROVO.Common.Service.Configuration;
using Torrador.IXROVO.Common.Service.Interfaces;
using Torrador.IXROVO.Common.Utils;
using System.Net;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Extensions;
using Torrador.IXROVO.Common.Service;
using Torrador.Wcf.Proxy.Hub;
using Torrador.FileTransfer.Service.Backend.Processor;
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Worker
{
    /// <summary>
    /// Takes the test-mode flag as an extra constructor argument, so this startup class is built by
    /// its caller with that flag rather than from configuration alone.
    /// </summary>
    public class Startup
    {
        #region Fields

        /// <summary>
        /// The CustomTokenScheme handler compares this value with the part of the Authorization
        /// header after the first space; a match yields a principal carrying the "token" claim that
        /// the Token policy requires.
        /// </summary>
        public const string ApiKey = "YOUR_API_KEY";
        /// <summary>
        /// Copied into every scoped WorkerConfiguration, so all code that reads the configuration
        /// sees the same test-mode value for the process lifetime.
        /// </summary>
        readonly bool _isUiTestMode;
        #endregion Fields

        #region Constructors

        public Startup(IConfiguration configuration, bool isUiTestMode)
        {
            Configuration = configuration;
            _isUiTestMode = isUiTestMode;
        }

        #endregion Constructors


        #region Properties

        public IConfiguration Configuration { get; }

        #endregion Properties

        #region Methods

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {

            // The models are written without nullable reference types: a plain string may be null,
            // as the build's nullable annotations would otherwise make MVC require it.
            services.AddMvc(options => { options.EnableEndpointRouting = false; options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true; });

            // Binds the whole configuration root, not one section, so top-level keys map straight
            // onto WorkerConfiguration properties.
            services
                .Configure<WorkerConfiguration>(Configuration)
                // The binder leaves a JObject empty: the Serilog section is taken as it stands, so Save keeps it.
                .PostConfigure<WorkerConfiguration>(config => config.Serilog = ToJson(Configuration.GetSection("Serilog")) as JObject);

            // Scoped: each scope gets the IOptionsSnapshot value, which is recomputed per scope,
            // and the test-mode flag is set on that instance.
            services.AddScoped(sp =>
            {
                var config = sp.GetService<IOptionsSnapshot<WorkerConfiguration>>().Value;
                config.IsUiTestMode = _isUiTestMode;
                return config;
            });

            //Register ConfigManager
            services.AddSingleton(sp =>
            {
                // The config manager is built once from the first scope's configuration, so later
                // changes to IXROVOAppPath do not reach this singleton.
                var workerConfig = sp.CreateScope().ServiceProvider.GetRequiredService<WorkerConfiguration>();
                return ConfigManager.InitStatic(workerConfig.IXROVOAppPath);
            });

            services.AddSingleton<MessageHelper301>();

            services.AddSingleton<IConfigurationMonitor, ConfigurationMonitor>();

            // Schema checking is turned off here; schema validity is checked separately in
            // Configure through CheckForValidDatabaseSchema.
            services
                .AddIXROVOAppDb(true, detailedErrors: false, sensitiveDataLogging: true, checkSchema: false)
                .AddImport301Mapper<IXROVOAppDbContext>();

            services.AddScoped<IUploadService, UploadService>();

            // Built by a factory because QuameraService also takes a fixed name string besides its
            // injected services.
            services.AddScoped<IQuameraService>(sp => new QuameraService(sp, sp.GetRequiredService<WorkerConfiguration>(),
                sp.GetRequiredService<ILogger<QuameraService>>(), "QUAMERAWorker"));
            services.AddHostedService<QuameraWorker>();

            // A singleton built from a scope's WorkerConfiguration, so it keeps the configuration
            // values that were current when it was first resolved.
            services.AddSingleton<IMdmCampusLicenseService, MdmCampusLicenseService>(sp =>
            {
                var scope = sp.CreateScope();
                return new MdmCampusLicenseService(
                    scope.ServiceProvider.GetRequiredService<WorkerConfiguration>(),
                    scope.ServiceProvider.GetRequiredService<ILogger<MdmCampusLicenseService>>());
            });

            // Resolved at the end of Configure, which creates the singleton at startup instead of
            // on first use.
            services.AddSingleton<TenantProcessor>();

            // Add session services
            services.AddSession(options =>
            {
                // With a 31-day idle timeout, session state survives long breaks between requests
                // as long as the data-protection keys below persist.
                options.IdleTimeout = TimeSpan.FromDays(31);
                options.Cookie.Name = "Identity.Application";
                options.Cookie.IsEssential = true;
            });

            services.AddControllers().AddNewtonsoftJson(options =>
            {
                // Null properties are left out of controller JSON responses, so clients must treat
                // a missing field as null.
                options.SerializerSettings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
            });

            // Register the Swagger generator, defining 1 or more Swagger documents
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo { Title = "PELDERIO FileTransfer Service", Version = "v1" });
            });

            // For session
            services.AddHttpContextAccessor();

            // https://stackoverflow.com/questions/40469923/asp-net-core-1-1-persisting-keys-to-file-system-as-a-different-user-under-iis
            var keysDir = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "dataprotection-keys"));
            // The keys folder sits beside the executing assembly and is created on first run, so
            // keys survive restarts and cookies stay readable.
            if (!keysDir.Exists)
                keysDir.Create();

            services.AddIXROVOAppDbIdentity();

            // The fixed application name isolates the data-protection keys from other apps that
            // might share the same key folder.
            services.AddDataProtection()
                .SetApplicationName("PELDERIO.FileTransfer.Service.Worker")
                .PersistKeysToFileSystem(keysDir);

            services.AddAuthentication(options =>
            {
                // Bearer is the default for authenticate and challenge, so endpoints without a
                // named scheme expect a JWT, while sign-in and sign-out go through the identity
                // cookie.
                options.DefaultAuthenticateScheme = "Bearer";
                options.DefaultChallengeScheme = "Bearer";
                options.DefaultSignInScheme = IdentityConstants.ApplicationScheme;
                options.DefaultSignOutScheme = IdentityConstants.ApplicationScheme;
            })
            // Cookie
            .AddCookie(IdentityConstants.ApplicationScheme)
                // JWT Service
            .AddJwtBearer(options =>
            {
                // Issuer and audience are both checked against the same Issuer value, and the
                // signing key is the UTF-8 bytes of Secret, so changing Secret invalidates every
                // token already issued.
                options.TokenValidationParameters = new Microsoft.IdentityModel.Tokens.TokenValidationParameters
                {
                    ValidateIssuer = true,
                    ValidateAudience = true,
                    ValidateLifetime = true,
                    ValidateIssuerSigningKey = true,
                    ValidIssuer = EasyStropsController.Issuer,
                    ValidAudience = EasyStropsController.Issuer,
                    IssuerSigningKey = new Microsoft.IdentityModel.Tokens.SymmetricSecurityKey(Encoding.UTF8.GetBytes(EasyStropsController.Secret))
                };

            })
            .AddJwtBearer("CustomTokenScheme", o =>
            {
                o.Events = new JwtBearerEvents
                {
                    OnMessageReceived = context =>
                    {
                        // The API-key shortcut applies only to paths under /hubs or /token; on
                        // other paths this scheme does no work of its own in this handler.
                        var path = context.HttpContext.Request.Path;
                        if (path.StartsWithSegments("/hubs") || path.StartsWithSegments("/token"))
                        {
                            var authValue = context.Request.Headers["Authorization"];
                            // For the header "Bearer YOUR_API_KEY", Split gives ["Bearer",
                            // "YOUR_API_KEY"], so element 1 is compared. The first word is not
                            // checked, and a double space makes element 1 empty.
                            var authParts = authValue.ToString().Split(" ");

                            if (!string.IsNullOrWhiteSpace(authValue)
                                && authParts.Length > 1 && authParts[1] == Startup.ApiKey)
                            {
                                // Create the Principal from the ApiKey
                                var claims = new[] { new Claim("token", "token_claim") };
                                var identity = new ClaimsIdentity(claims, "CustomTokenScheme");

                                // Setting the principal and calling Success ends this scheme's
                                // processing with an authenticated identity holding the "token"
                                // claim.
                                context.Principal = new ClaimsPrincipal(identity);

                                // Call this to skip the default authentication logic
                                context.Success();
                            }
                        }

                        // When the key does not match, no principal is set here and the rest of
                        // the JWT handler decides the outcome.
                        return Task.CompletedTask;
                    }
                };
            });



            services.Configure<CookiePolicyOptions>(o =>
            {
                // Strict SameSite keeps cookies off cross-site requests, including the identity
                // cookie used by the AdminApi policy.
                o.MinimumSameSitePolicy = Microsoft.AspNetCore.Http.SameSiteMode.Strict;
            });

            services.AddResponseCompression(options =>
            {
                options.MimeTypes = ResponseCompressionDefaults.MimeTypes;
                options.Providers.Add<GzipCompressionProvider>();
                options.Providers.Add<BrotliCompressionProvider>();
                // Compression is enabled for HTTPS too, using the default MIME type list with both
                // gzip and Brotli providers.
                options.EnableForHttps = true;
            });

            services.AddAuthorization(options =>
            {
                options.AddPolicy("AdminApi", policy =>
                {
                    policy.RequireAuthenticatedUser();
                    // AdminApi accepts only the identity cookie scheme, so a bearer token alone
                    // does not satisfy it.
                    policy.AuthenticationSchemes = new List<string> { IdentityConstants.ApplicationScheme };
                });
                options.AddPolicy("EasyStrops", policy =>
                {
                    // EasyStrops authenticates through the JWT Bearer scheme set up above with the
                    // Issuer and Secret values.
                    policy.AuthenticationSchemes.Add("Bearer");
                    policy.RequireAuthenticatedUser();
                });
                options.AddPolicy("Token", pb =>
                {
                    // Token needs both the custom scheme and the "token" claim, and only the
                    // API-key path in OnMessageReceived sets that claim.
                    pb
                        .AddAuthenticationSchemes("CustomTokenScheme")
                        .RequireClaim("token")
                        .RequireAuthenticatedUser();
                });
            });

            services.AddRazorPages().AddRazorRuntimeCompilation();

            services.AddHangfire(config =>
            {
                var hfConfig = config.SetDataCompatibilityLevel(CompatibilityLevel.Version_180)
                    .UseSimpleAssemblyNameTypeSerializer()
                    .UseRecommendedSerializerSettings();

                // The Hangfire connection is taken from the default connection. If that is missing
                // or gives null, the first listed connection is used instead.
                var defaultConnection = ConfigManager.Instance.DefaultConnection;
                var connectionString = defaultConnection == null ? null : DatabaseConnectionHelper.BuildConnectionString(defaultConnection);

                if (connectionString == null)
                {
                    var firstConnection = ConfigManager.Instance.GetConnectionsLst().FirstOrDefault();
                    connectionString = firstConnection == null ? null : DatabaseConnectionHelper.BuildConnectionString(firstConnection);
                }

                // With neither connection available, startup fails here rather than running
                // Hangfire without storage.
                if (connectionString == null)
                    throw new InvalidOperationException(
                        "No connection string found in configuration for hangfire - using default or first connection in EVRARAMgmt.config");

                var storageConfig = hfConfig.UseSqlServerStorage(connectionString, new global::Hangfire.SqlServer.SqlServerStorageOptions()
                {
                    // The schema named Hangfire is created if missing. A job whose worker stops
                    // renewing it becomes visible to other workers again after the five-minute
                    // sliding invisibility timeout.
                    PrepareSchemaIfNecessary = true,
                    SchemaName = "Hangfire",
                    QueuePollInterval = TimeSpan.Zero
                    , CommandBatchMaxTimeout = TimeSpan.FromMinutes(5)
                    , SlidingInvisibilityTimeout = TimeSpan.FromMinutes(5)
                    , UseRecommendedIsolationLevel = true
                    , DisableGlobalLocks = true
                });

                // Adds the heartbeat dashboard page, refreshed every second, and job-scoped
                // logging to the Hangfire storage.
                storageConfig.UseHeartbeatPage(TimeSpan.FromSeconds(1));
                storageConfig.UseJobsLogger();
            });

            services.AddTransient<IInkaQueueManager, InkaQueueManager>();
            services.AddTransient<IMbegQueueManager, MbegQueueManager>();
            services.AddTransient<MessageHelper301>();

            services.AddWcfProxyManager(config =>
            {
                // The proxy folder is WcfProxy beside the Program assembly.
                config.ProxyPath = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "WcfProxy");
                config.ProxyUrl = Configuration["urls"]?.Replace("*", "localhost") ?? throw new InvalidOperationException("urls not found in configuration");
            });

            services.AddSerilogUi(options =>
            {
                // Reads IXROVOAppPath into dbPwd and builds its own config manager from it,
                // reading the file again, separate from the singleton registered above.
                var dbPwd = Configuration["IXROVOAppPath"];
                var ixrovoConfig = ConfigManager.InitStatic(dbPwd);
                ixrovoConfig.ReadConfigFile();

                foreach (var connection in ixrovoConfig.GetConnectionsLst())
                {
                    // Each configured connection adds two log tables to the log viewer, one for
                    // the service and one for the backend, both in the Log schema.
                    options.UseSqlServer(DatabaseConnectionHelper.BuildConnectionString(connection), "TorradorFileTransferService", "Log")
                        .UseSqlServer(DatabaseConnectionHelper.BuildConnectionString(connection), "TorradorFileTransferBackend", "Log");

                }

            });

            services.AddSignalR(opts =>
            {
                opts.EnableDetailedErrors = true;
                // A 60-second keep-alive means hub clients need a server timeout above that, or
                // they drop idle connections.
                opts.KeepAliveInterval = TimeSpan.FromSeconds(60);
                opts.MaximumReceiveMessageSize = 268435456; // 256MB
            }).AddNewtonsoftJsonProtocol(opts =>
            {
                // Null values are left out of hub payloads, matching the controller JSON settings
                // above.
                opts.PayloadSerializerSettings.NullValueHandling = NullValueHandling.Ignore;
            });

            
            // The watchdog runs when the key is absent or parses to true. For example, "false" or
            // an unparsable "yes" leaves it off, and no key at all turns it on.
            if (Configuration["UseBackendProcessWatchDog"] == null || bool.TryParse(Configuration["UseBackendProcessWatchDog"], out var val) && val)
            {
                var useBackendSqlTracing = false;

                if (Configuration["UseBackendSqlTracing"] != null)
                {
                    // SQL tracing stays false when the key is missing or cannot be parsed, and the
                    // discard ignores whether parsing worked.
                    _ = bool.TryParse(Configuration["UseBackendSqlTracing"], out useBackendSqlTracing);
                }

                services.AddHostedService(sp =>
                    new BackendProcessWatchDog(sp.GetRequiredService<ILogger<BackendProcessWatchDog>>(), useBackendSqlTracing));
            }
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHostApplicationLifetime applicationLifetime, WorkerConfiguration configuration)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();

                app.UseSwagger();

                app.UseSwaggerUI(c =>
                {
                    c.SwaggerEndpoint("/swagger/v1/swagger.json", "PELDERIO FileTransfer Service v1");
                });

                // Resolving the proxy manager here creates the singleton right away, in
                // development only.
                app.ApplicationServices.GetRequiredService<WcfProxyManager>();

            }
            else
            {
                // Outside development, HSTS tells browsers to use HTTPS only for later requests.
                app.UseHsts();
            }

            // Request logging depends on a process-wide flag read from Program, not on this
            // class's configuration.
            if (Program.IsRequestLoggingEnabled)
            {
                app.UseSerilogRequestLogging();
            }

            // The session must come before routing and the endpoints so that controllers and pages
            // can read session state.
            app.UseSession();
            app.UseHttpsRedirection();
            app.UseResponseCaching();
            app.UseResponseCompression();
            app.UseStaticFiles(new StaticFileOptions
            {
                OnPrepareResponse = c =>
                {
                    // Static files are sent with a cache lifetime of 604800 seconds, seven days,
                    // so changed files may stay cached in browsers that long.
                    c.Context.Response.Headers[HeaderNames.CacheControl] = "public,max-age=604800";
                }
            });
            // The Hangfire dashboard is added as middleware here and also mapped as an endpoint
            // below.
            app.UseHangfireDashboard();
            app.UseRouting();
            // Authentication runs after routing and before authorization, so policies see the
            // selected endpoint and the resolved user.
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseSerilogUi(options =>
            {
                // The log viewer sits under /logviewer and runs after authentication in the
                // pipeline.
                options.RoutePrefix = "logviewer";
            });
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllerRoute(
                    name: "default",
                    pattern: "{controller=Home}/{action=Index}/{id?}");

                // Routes under api/ reach the EasyStrops area, defaulting to its VersionEasyStrops
                // action.
                endpoints.MapAreaControllerRoute(name: "easyStrops",
                    areaName: "EasyStrops",
                    pattern: "api/{controller=EasyStrops}/{action=VersionEasyStrops}");

                endpoints.MapAreaControllerRoute(name: "api",
                    areaName: "API",
                    pattern: "api/{controller=LePortal}");

                endpoints.MapHangfireDashboard();
                // Hub clients on this path can authenticate with the API key through
                // CustomTokenScheme.
                endpoints.MapHub<WcfProxyHub>("/hubs/WcfProxy");
            });
            // Conventional MVC routing works here only because EnableEndpointRouting was set to
            // false in AddMvc.
            app.UseMvcWithDefaultRoute();

            // The license manager is set up from the same IXROVOAppPath as the configuration
            // before the database checks run.
            LicenseManager.InitStatic(configuration.IXROVOAppPath, false);

            Log.Information("Start checking for valid database schema...");
            // Blocks startup until every tenant database is checked, and the check ends the
            // process on the first failure.
            CheckForValidDatabaseSchema(ConfigManager.Instance).GetAwaiter().GetResult();

            // The cleaner gets the scope factory so it can create its own scopes for scoped
            // services such as the database context.
            var scopeFactory = app.ApplicationServices.GetRequiredService<IServiceScopeFactory>();
            var logger = app.ApplicationServices.GetRequiredService<ILogger<DatabaseCleaner>>();
            var databaseCleaner = new DatabaseCleaner(scopeFactory, logger, configuration);

            // Start TenantProcessBackendWorker
            var tenantProcessor = app.ApplicationServices.GetRequiredService<TenantProcessor>();
        }
        #endregion Methods

        /// <summary>
        /// Checks each tenant connection in turn; an empty connection list passes without any
        /// check.
        /// </summary>
        static async Task CheckForValidDatabaseSchema(ConfigManager ixrovoConfig)
        {
            foreach (var connection in ixrovoConfig.GetConnectionsLst())
            {
                // A fresh context per tenant, disposed at the end of each loop pass, so no
                // connection state carries over between tenants.
                using var dbContext = new IXROVOAppDbContext();
                dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);

                Log.Information("Checking database schema for tenant '{Tenant}'...", connection.Name);
                // Each message goes to three loggers, the global Serilog logger and both
                // MDMSeriLog loggers, so startup logs show the same sequence.
                MDMSeriLog.Instance.Info("Checking database schema for tenant '{Tenant}'...", connection.Name);
                MDMSeriLog.StartUpLogger.Info("Checking database schema for tenant '{Tenant}'...", connection.Name);

                Log.Information("Checking database connection for tenant '{Tenant}'...", connection.Name);
                MDMSeriLog.Instance.Info("Checking database connection for tenant '{Tenant}'...", connection.Name);
                MDMSeriLog.StartUpLogger.Info("Checking database connection for tenant '{Tenant}'...", connection.Name);

                // Connectivity is tested before schema validation so that an unreachable database
                // and a bad schema give different exit codes.
                var dbCanConnect = await dbContext.Database.CanConnectAsync().ConfigureAwait(false);
                if (!dbCanConnect)
                {
                    Log.Fatal("Database connection failed for tenant '{Tenant}'! Please check your connection string!", connection.Name);
                    MDMSeriLog.Instance.Fatal("Database connection failed for tenant '{Tenant}'! Please check your connection string!", connection.Name);
                    MDMSeriLog.StartUpLogger.Fatal("Database connection failed for tenant '{Tenant}'! Please check your connection string!", connection.Name);
                    // Environment.Exit ends the whole process at once, so tenants later in the
                    // list are not checked.
                    Environment.Exit((int)ExitCodeEnum.DatabaseCantConnect);
                }

                // The schema check writes its findings to the global Serilog logger passed in.
                if (dbContext.EnsureDatabaseIsValid(Log.Logger))
                {
                    Log.Information("Database schema for tenant '{Tenant}' is valid!", connection.Name);
                    MDMSeriLog.Instance.Info("Database schema for tenant '{Tenant}' is valid!", connection.Name);
                    MDMSeriLog.StartUpLogger.Info("Database schema for tenant '{Tenant}' is valid!", connection.Name);
                }
                else
                {
                    Log.Fatal("Database schema for tenant '{Tenant}' is not valid! Please run MDM Database Updater!", connection.Name);
                    MDMSeriLog.Instance.Fatal("Database schema for tenant '{Tenant}' is not valid! Please run MDM Database Updater!", connection.Name);
                    MDMSeriLog.StartUpLogger.Fatal("Database schema for tenant '{Tenant}' is not valid! Please run MDM Database Updater!", connection.Name);
                    // An invalid schema stops the worker with its own exit code, and the message
                    // tells the operator to run the database updater.
                    Environment.Exit((int)ExitCodeEnum.DatabaseCorrupt);
                }
            }

        }

        /// <summary>
        /// A configuration section as JSON: its value, an array where its keys are 0, 1, ..., else an object.
        /// </summary>
        private static JToken ToJson(IConfigurationSection section)
        {
            // Leaf sections have no children and return their string value. A missing Serilog
            // section therefore produces no JObject, and the post-configure step sets Serilog to
            // null.
            var children = section.GetChildren().ToList();
            if (children.Count == 0)
            {
                return section.Value;
            }

            // Each child key must equal its position. Keys "0","1","2" become a JArray, while
            // "0","2" or "MinimumLevel" become a JObject. Children are converted recursively, so
            // WriteTo:0:Name becomes an array of objects.
            return children.Select((child, index) => child.Key == index.ToString()).All(isIndex => isIndex)
                ? new JArray(children.Select(ToJson))
                : new JObject(children.Select(child => new JProperty(child.Key, ToJson(child))));
        }
    }
}
