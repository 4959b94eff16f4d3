namespace Torrador.CaldaVex.Elveria.Lib.API.v9
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Datei-Acknowledgement-Context.
    /// </summary>
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Context
    {

        [EnumMember(Value = @"FILE-ACKNOWLEDGEMENT")]
        FILEACKNOWLEDGEMENT = 0,

        [EnumMember(Value = @"JIT-PROCESS-ACKNOWLEDGEMENT")]
        JITPROCESSACKNOWLEDGEMENT = 1,
    }

    /// <summary>
    /// Gesamt-Health-Status des Systems
    /// </summary>
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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
    /// Konkreter FristStatus kodiert nach NB-0093
    /// </summary>
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LeistungserberingerSearchProcessDTOV9FristStatus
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
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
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

    /// <summary>
    /// Konkreter FristStatus kodiert nach NB-0091
    /// </summary>
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LeistungserbringerProcessResponseV8FristStatus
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
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LeistungserbringerSearchProcessDTOV8FristStatus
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
    [GeneratedCode("NJsonSchema", "14.0.3.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LeistungserbringerSearchProcessDTOV9FristStatus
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
