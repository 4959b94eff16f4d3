using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Columns shared by the outgoing message queues (tEvraraInkaQueue, tEvraraMbegQueue): one row per
/// message to transmit, with its target, credentials and transmission state.
/// </summary>
public abstract class tEvraraAbstractMessageQueue
{
    [Key]
    public int Id { get; set; }

    public string Tenant { get; set; }

    public string Institution { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public string Url { get; set; }

    public string Message { get; set; }

    public int MessageId { get; set; }

    public string OutputFolder { get; set; }

    public string FileName { get; set; }

    public int EnqueuedUserId { get; set; }

    public DateTime EnqueueTime { get; set; }

    public bool IsTransmitted { get; set; }

    public DateTime TransmitTime { get; set; }

    public int RepetitionCount { get; set; }

    public string ErrorMessage { get; set; }
}
