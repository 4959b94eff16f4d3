/*
 * Builds an LeStrpruefungResponse from a StrpruefungProcessGetResponse. It fills locations,
 * Ansprechpartner and process data, and records success or an error message. OpsData is not filled
 * by Map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torrador.CaldaVex.Elveria.Models;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeStrpruefungResponse{
    [JsonIgnore]
    public string Id { get; set; }
    public bool Success { get; set; }
    public string ErrorMessage { get; set; }
    public LeProcessResponse LeistungbringerData { get; set; }
    public LeOpsResponse OpsData { get; set; }
    public LeAnsprechpartnerResponse Ansprechpartner { get; set; }
    public ICollection<LeLokationDTO> LocationListe { get; set; }

    public static LeStrpruefungResponse Map(StrpruefungProcessGetResponse response)
    {
        var returnValue = new LeStrpruefungResponse();
        // A null response does not return early. The try block still runs with null-conditional
        // reads and leaves Success false. This message stays unless an exception replaces it.
        if (response == null)
        {
            returnValue.Success = false;
            returnValue.ErrorMessage = "Response is null";
        }
        try
        {
            // ToList forces the lazy LeLokationDTO.Map to run inside the try, so errors while
            // enumerating land in the catch; a missing list gives an empty list.
            returnValue.LocationListe = LeLokationDTO.Map(response?.LokationData?.LokationListe).ToList();
            returnValue.Ansprechpartner = LeAnsprechpartnerResponse.Map(response?.AnsprechpartnerData);
            returnValue.LeistungbringerData = LeProcessResponse.Map(response?.LeistungserbringerProcessData);
            returnValue.Success = response != null;
        }
        catch (Exception exception)
        {
            returnValue.Success = false;
            returnValue.ErrorMessage = exception.Message;
        }
        return returnValue;
    }
}
