// Stand-in for the Serilog.Ui packages (not served here): AddSerilogUi registers the log tables,
// UseSerilogUi answers under the route prefix (e.g. /logviewer) with a plain HTML page of the
// newest rows of each table: level filter (?level=), text search (?search=), page (?page=).
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;

namespace Serilog.Ui.Web
{
    public static class SerilogUiExtensions
    {
        private const int PageSize = 50;

        public static IServiceCollection AddSerilogUi(this IServiceCollection services, Action<SerilogUiOptionsBuilder> optionsBuilder)
        {
            services.AddSingleton(_ =>
            {
                var builder = new SerilogUiOptionsBuilder();
                optionsBuilder(builder);
                return builder;
            });
            return services;
        }

        public static IApplicationBuilder UseSerilogUi(this IApplicationBuilder applicationBuilder, Action<UiOptions> options = null)
        {
            var uiOptions = new UiOptions();
            options?.Invoke(uiOptions);
            var prefix = new PathString("/" + uiOptions.RoutePrefix.Trim('/'));

            // Unlike the Serilog.Ui package, which serves a script-driven dashboard that loads its
            // log rows from a JSON API, this stub answers every path under the prefix with one
            // HTML page rendered on the server.
            return applicationBuilder.Use(async (context, next) =>
            {
                if (!context.Request.Path.StartsWithSegments(prefix))
                {
                    await next(context);
                    return;
                }

                var sources = context.RequestServices.GetRequiredService<SerilogUiOptionsBuilder>().Sources
                    .GroupBy(s => s.Key).Select(g => g.First()).ToList();
                context.Response.ContentType = "text/html; charset=utf-8";
                await context.Response.WriteAsync(RenderPage(sources, context.Request.Query));
            });
        }

        private static string RenderPage(IList<LogTableSource> sources, IQueryCollection query)
        {
            var level = query["level"].ToString();
            var search = query["search"].ToString();
            _ = int.TryParse(query["page"], out var page);
            page = Math.Max(page, 1);

            var html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Log viewer</title></head><body>");
            html.Append("<h1>Log viewer</h1><form method=\"get\">Level <input name=\"level\" value=\"")
                .Append(WebUtility.HtmlEncode(level)).Append("\"> Search <input name=\"search\" value=\"")
                .Append(WebUtility.HtmlEncode(search)).Append("\"> <button type=\"submit\">Filter</button></form>");

            foreach (var source in sources)
            {
                html.Append("<h2>").Append(WebUtility.HtmlEncode(source.FullTableName)).Append(" <small>")
                    .Append(WebUtility.HtmlEncode(source.DatabaseFile)).Append("</small></h2>");
                try
                {
                    var rows = ReadRows(source, level, search, page);
                    html.Append("<table border=\"1\"><tr><th>Time</th><th>Level</th><th>Message</th><th>Exception</th></tr>");
                    foreach (var row in rows)
                    {
                        html.Append("<tr>");
                        foreach (var cell in row)
                        {
                            html.Append("<td>").Append(WebUtility.HtmlEncode(cell)).Append("</td>");
                        }

                        html.Append("</tr>");
                    }

                    html.Append("</table>");
                    if (rows.Count == 0)
                    {
                        html.Append("<p>No log entries.</p>");
                    }
                }
                catch (SqliteException e)
                {
                    html.Append("<p>The log table cannot be read: ").Append(WebUtility.HtmlEncode(e.Message)).Append("</p>");
                }
            }

            html.Append("<p><a href=\"?level=").Append(WebUtility.UrlEncode(level)).Append("&search=")
                .Append(WebUtility.UrlEncode(search)).Append("&page=").Append(page + 1).Append("\">Older entries</a></p>");
            html.Append("</body></html>");
            return html.ToString();
        }

        private static List<string[]> ReadRows(LogTableSource source, string level, string search, int page)
        {
            var rows = new List<string[]>();
            if (!File.Exists(source.DatabaseFile))
            {
                return rows;
            }

            // The stub reads each log table from a SQLite file opened read-only, where the
            // package's SQL Server provider queries SQL Server.
            using var connection = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = source.DatabaseFile,
                Mode = SqliteOpenMode.ReadOnly,
            }.ToString());
            connection.Open();

            using var command = connection.CreateCommand();
            var table = "\"" + source.FullTableName.Replace("\"", "\"\"") + "\"";
            command.CommandText = "SELECT \"TimeStamp\", \"Level\", \"Message\", \"Exception\" FROM " + table +
                                  " WHERE ($level = '' OR \"Level\" = $level) AND ($search = '' OR \"Message\" LIKE '%' || $search || '%')" +
                                  " ORDER BY \"Id\" DESC LIMIT $limit OFFSET $offset";
            command.Parameters.AddWithValue("$level", level);
            command.Parameters.AddWithValue("$search", search);
            command.Parameters.AddWithValue("$limit", PageSize);
            command.Parameters.AddWithValue("$offset", (page - 1) * PageSize);

            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                rows.Add(Enumerable.Range(0, 4).Select(i => reader.IsDBNull(i) ? string.Empty : reader.GetValue(i).ToString()).ToArray());
            }

            return rows;
        }
    }
}
