/*
 * Lists process ids as tuples of Id, KannId and LastChange, starting as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeProcessIdListResponse : BaseResponse
{
    public IList<(string Id, string KannId, DateTime LastChange)> ProcessIds { get; set; } = new List<(string,string ,System.DateTime)>();
}
