namespace Torrador.CaldaVex.Elveria.Lib.API.v6
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Gesamt-Health-Status des Systems
    /// </summary>
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum HealthDTOResponseStatus
    {

        [EnumMember(Value = @"SUCCESS")]
        SUCCESS = 0,

        [EnumMember(Value = @"ERROR")]
        ERROR = 1,
    }

    /// <summary>
    /// Konkreter FristStatus kodiert nach NB-0091
    /// </summary>
    [GeneratedCode("NJsonSchema", "13.15.5.0 (NJsonSchema v10.6.6.0 (Newtonsoft.Json v12.0.0.0))")]
    public enum LeistungserbringerProcessResponseFristStatus
    {

        [EnumMember(Value = @"DELETED")]
        DELETED = 0,

        [EnumMember(Value = @"ERLEDIGT")]
        ERLEDIGT = 1,

        [EnumMember(Value = @"FRIST_UEBERSCHRITTEN")]
        FRIST_UEBERSCHRITTEN = 2,

        [EnumMember(Value = @"GEFAEHRDET")]
        GEFAEHRDET = 3,

        [EnumMember(Value = @"OFFEN")]
        OFFEN = 4,
    }

    /// <summary>
    /// Konkreter FristStatus kodiert nach NB-0091
    /// </summary>
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum ProcessResponseFristStatus
    {

        [EnumMember(Value = @"OFFEN")]
        OFFEN = 0,

        [EnumMember(Value = @"GEFAEHRDET")]
        GEFAEHRDET = 1,

        [EnumMember(Value = @"ERLEDIGT")]
        ERLEDIGT = 2,

        [EnumMember(Value = @"FRIST_UEBERSCHRITTEN")]
        FRIST_UEBERSCHRITTEN = 3,

        [EnumMember(Value = @"DELETED")]
        DELETED = 4,
    }

    /// <summary>
    /// Konkreter FristStatus kodiert nach NB-0091
    /// </summary>
    [GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum SearchLeProcessDTOFristStatus
    {

        [EnumMember(Value = @"OFFEN")]
        OFFEN = 0,

        [EnumMember(Value = @"GEFAEHRDET")]
        GEFAEHRDET = 1,

        [EnumMember(Value = @"ERLEDIGT")]
        ERLEDIGT = 2,

        [EnumMember(Value = @"FRIST_UEBERSCHRITTEN")]
        FRIST_UEBERSCHRITTEN = 3,

        [EnumMember(Value = @"DELETED")]
        DELETED = 4,
    }
}
