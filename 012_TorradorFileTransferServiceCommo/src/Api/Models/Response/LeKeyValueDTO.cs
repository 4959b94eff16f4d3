/*
 * Holds a key-value entry with its Id; Map copies all three fields into a new KeyValueDTO.
 */
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeKeyValueDTO
{
    public string Id { get; set; }
    public string Key { get; set; }
    public string Value { get; set; }

    public KeyValueDTO Map()
    {
        var key = new KeyValueDTO
        {
            Id = Id,
            Key = Key,
            Value = Value
        };

        return key;
    }
}
