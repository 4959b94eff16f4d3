/*
 * Pages through a query by issuing it again with Skip and Take, and yields arrays of up to
 * chunkSize items until a page comes back empty. QueryInChunksOf flattens those pages into one
 * lazy sequence.
 */
namespace Torrador.IXROVO.Database.Extensions;

public static class IQueryableExtension
{
    public static IEnumerable<T[]> QueryChunksOfSize<T>(this IQueryable<T> queryable, int chunkSize)
    {
        int chunkNumber = 0;
        while (true)
        {
            var query = chunkNumber == 0
                ? queryable
                : queryable.Skip(chunkNumber * chunkSize);
            // Each pass runs a new query. With a chunkSize of 100, 250 rows give pages of 100, 100
            // and 50, and then an empty fourth query ends the loop.
            var fetchedData = query.Take(chunkSize)
                .ToArray();

            if (fetchedData.Length == 0)
                yield break;

            yield return fetchedData;

            chunkNumber++;
        }
    }

    public static IEnumerable<T> QueryInChunksOf<T>(this IQueryable<T> queryable, int chunkSize) =>
        queryable
            .QueryChunksOfSize(chunkSize)
            .SelectMany(chunk => chunk);
}
