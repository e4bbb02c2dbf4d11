// Stand-in for the app's web backend and its sign-in service: an ASP.NET Core program on the address of
// data/config.json. Its state lives in memory, seeded from the JSON files in data/; every answer is
// worked out from the request and that state. Tests start it in their own process with Server.Start()
// and bring it back to the seed with Server.Reset().
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Backend
{
    public static class Server
    {
        #region Fields

        private static readonly object _startLock = new object();
        private static readonly string _dataFolder = Path.Combine(AppContext.BaseDirectory, "data");

        /// <summary>
        /// One request at a time works on the state, and a reset waits for the request under way.
        /// </summary>
        private static readonly SemaphoreSlim _gate = new SemaphoreSlim(1, 1);
        private static WebApplication _app;

        #endregion

        #region Properties

        /// <summary>
        /// The backend's data; a test may change it (for instance make the user restricted) before the
        /// app calls.
        /// </summary>
        public static State State { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the backend in the calling process; a second call finds it running and does nothing.
        /// </summary>
        public static void Start()
        {
            lock (_startLock)
            {
                if (_app != null)
                    return;

                State = State.Load(_dataFolder);

                var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
                builder.Logging.SetMinimumLevel(LogLevel.Warning);
                builder.WebHost.UseUrls(State.Config.Address);

                var app = builder.Build();
                app.Use(OneAtATime);
                SignIn.Map(app);
                Users.Map(app);
                Assets.Map(app);
                ProfServices.Map(app);
                app.Start();

                _app = app;
            }
        }

        /// <summary>
        /// Reloads the seed, so sessions, tokens and every change made since are gone.
        /// </summary>
        public static void Reset()
        {
            _gate.Wait();
            try
            {
                State = State.Load(_dataFolder);
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>
        /// Blocks until the program is asked to stop (Ctrl+C).
        /// </summary>
        public static void WaitForShutdown()
        {
            _app.WaitForShutdown();
        }

        /// <summary>
        /// Answers the model as JSON written the app's way (Newtonsoft, its JsonProperty names).
        /// </summary>
        internal static IResult Json(object model)
        {
            return Results.Content(JsonConvert.SerializeObject(model), "application/json");
        }

        internal static async Task<T> Read<T>(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
            {
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
            }
        }

        /// <summary>
        /// Endpoint filter of the gateway routes: 401 unless the request carries a valid bearer token.
        /// </summary>
        internal static async ValueTask<object> RequireToken(EndpointFilterInvocationContext context, EndpointFilterDelegate next)
        {
            if (!State.IsValidAccessToken(context.HttpContext.Request.Headers.Authorization.ToString()))
                return Results.Unauthorized();

            return await next(context);
        }

        private static async Task OneAtATime(HttpContext context, RequestDelegate next)
        {
            await _gate.WaitAsync();
            try
            {
                await next(context);
            }
            finally
            {
                _gate.Release();
            }
        }

        #endregion
    }
}
