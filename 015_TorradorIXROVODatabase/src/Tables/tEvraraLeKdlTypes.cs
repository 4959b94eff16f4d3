/*
 * Lists one entry per int Id with title, type, code and text strings, the flags Erweiterbar and
 * ErweiterungPflicht, Vorgangstyp and Ext_LE_ID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeKdlTypes
    {
        public string? Document_title {get; set; }
        /// <summary>
        /// Both flags are nullable bools, so each can be true, false or unset.
        /// </summary>
        public bool? Erweiterbar {get; set; }
        public bool? ErweiterungPflicht {get; set; }
        public string? Document_type {get; set; }
        public string? Class_code {get; set; }

        [Key]
        public int Id {get; set; }
        public string? Class_code_text {get; set; }
        public string? Type_code {get; set; }
        public string? Type_code_text {get; set; }
        public string? Event_code_list {get; set; }
        public string? Event_code_list_text {get; set; }
        public string? Vorgangstyp {get; set; }
        public string? Ext_LE_ID {get; set; }
    }
}
