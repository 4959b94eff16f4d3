namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Gesamt-Health-Status des Systems
    /// </summary>
    [GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum HealthDTOResponseStatus
    {

        [EnumMember(Value = @"ERROR")]
        ERROR = 0,

        [EnumMember(Value = @"SUCCESS")]
        SUCCESS = 1,
    }

    /// <summary>
    /// Konkreter FristStatus kodiert nach NB-0093
    /// </summary>
    [GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum LeistungserberingerSearchProcessDTOV5FristStatus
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
    /// Konkreter FristStatus kodiert nach NB-0093
    /// </summary>
    [GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum LeistungserberingerSearchProcessDTOV6FristStatus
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
    /// Konkreter FristStatus kodiert nach NB-0093
    /// </summary>
    [GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum LeistungserberingerSearchProcessDTOV7FristStatus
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
    [GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum LeistungserbringerProcessResponseV5FristStatus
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
    [GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum LeistungserbringerProcessResponseV6FristStatus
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
    [GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum LeistungserbringerProcessResponseV7FristStatus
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
}
