// Stand-in for the Hangfire.Heartbeat package (not served here), a plain one that lets the
// dashboard run: UseHeartbeatPage adds a "Heartbeat" page to the Hangfire dashboard that lists the
// Hangfire servers of the storage with their last heartbeat (no process or memory figures).
using System.Net;
using System.Text;
using Hangfire.Dashboard;

namespace Hangfire.Heartbeat
{
    public static class GlobalConfigurationExtensions
    {
        private static bool _pageAdded;

        public static IGlobalConfiguration UseHeartbeatPage(this IGlobalConfiguration config, TimeSpan checkInterval)
        {
            // The dashboard's routes and menu are global: the page is added once per process.
            if (_pageAdded)
            {
                return config;
            }

            _pageAdded = true;
            DashboardRoutes.Routes.Add("/heartbeat", new HeartbeatDispatcher(checkInterval));
            NavigationMenu.Items.Add(page => new MenuItem("Heartbeat", page.Url.To("/heartbeat"))
            {
                Active = page.RequestPath.StartsWith("/heartbeat"),
            });
            return config;
        }

        private sealed class HeartbeatDispatcher : IDashboardDispatcher
        {
            private readonly TimeSpan _checkInterval;

            public HeartbeatDispatcher(TimeSpan checkInterval)
            {
                _checkInterval = checkInterval;
            }

            public Task Dispatch(DashboardContext context)
            {
                var html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Heartbeat</title></head><body><h1>Heartbeat</h1>");
                html.Append("<p>Refresh every ").Append(_checkInterval.TotalSeconds).Append(" s</p><table border=\"1\"><tr><th>Server</th><th>Queues</th><th>Workers</th><th>Started</th><th>Heartbeat</th></tr>");
                foreach (var server in context.Storage.GetMonitoringApi().Servers())
                {
                    html.Append("<tr><td>").Append(WebUtility.HtmlEncode(server.Name))
                        .Append("</td><td>").Append(WebUtility.HtmlEncode(string.Join(", ", server.Queues)))
                        .Append("</td><td>").Append(server.WorkersCount)
                        .Append("</td><td>").Append(server.StartedAt.ToString("u"))
                        .Append("</td><td>").Append(server.Heartbeat?.ToString("u")).Append("</td></tr>");
                }

                html.Append("</table></body></html>");
                context.Response.ContentType = "text/html; charset=utf-8";
                return context.Response.WriteAsync(html.ToString());
            }
        }
    }
}
