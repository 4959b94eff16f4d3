/*
 * Returns the list of KDL types. Each KdlType carries the document title and type, the class, type
 * and event codes with their texts, a Vorgangstyp, an Id and two nullable extension flags.
 */
using System.Collections.Generic;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

/// <summary>
/// KdlTypes starts as an empty list, so it is never null unless a caller assigns null.
/// </summary>
public class LeKdlTypesResponse: BaseResponse{
    /// <summary> the KDL-Types </summary>
    public IList<KdlType> KdlTypes { get; set; } = new List<KdlType>();
}

public class KdlType
{
    public string Document_title { get; set; }
    public string Document_type { get; set; }
    public string Class_code { get; set; }
    public string Class_code_text { get; set; }
    public string Type_code { get; set; }
    public string Type_code_text { get; set; }
    public string Event_code_list { get; set; }
    public string Event_code_list_text { get; set; }
    public string Vorgangstyp { get; set; }
    public int Id { get; set; }
    public bool? Erweiterbar { get; set; }
    public bool? ErweiterungPflicht { get; set; }
    public string Ext_LE_ID { get; set; }
}
